/*
 * Scrolls a material's texture offset each LateUpdate by uvAnimationRate times frame time, and
 * keeps adding to the offset even while the renderer is hidden.
 */
using UnityEngine;

public class animatedUVs : MonoBehaviour
{
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";

	Vector2 uvOffSet = Vector2.zero;

	void LateUpdate()
	{
		 uvOffSet += ( uvAnimationRate * Time.deltaTime );
		if( renderer.enabled )
		{
			renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffSet );
		}
	}
}

/*
 * Play directions; Reverse and Forward are signed opposites, Toggle is zero.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}

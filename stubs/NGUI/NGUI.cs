// Stand-in for the NGUI interface library: the widgets' state that the game's scripts read and set,
// with no drawing. Compiled into the game's assembly, as the engine compiles NGUI's scripts.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
	public int depth;

	public override string Describe() { return GetType().Name + (enabled ? "" : " off") + " alpha " + alpha.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " depth " + depth; }
}

public class UISprite : UIWidget { }

public class UILabel : UIWidget
{
	public string text = "";

	public override string Describe() { return base.Describe() + " \"" + text + "\""; }
}

public class UIPanel : MonoBehaviour
{
	public int depth;

	public override string Describe() { return "UIPanel depth " + depth; }
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;

	public override string Describe() { return "UIButton " + (isEnabled ? "enabled" : "disabled"); }
}

public class UIToggle : MonoBehaviour
{
	public bool value;

	public override string Describe() { return "UIToggle " + (value ? "on" : "off"); }
}

public class UISlider : MonoBehaviour
{
	public float value = 1f;

	public override string Describe() { return "UISlider " + value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture); }
}

/// <summary>Plays a panel's animation: it records the direction last played on that object.</summary>
public class ActiveAnimation : MonoBehaviour
{
	public AnimationOrTween.Direction direction;

	public static ActiveAnimation Play(Animation anim, AnimationOrTween.Direction playDirection)
	{
		ActiveAnimation played = anim.GetComponent<ActiveAnimation>() ?? anim.gameObject.AddComponent<ActiveAnimation>();
		played.direction = playDirection;
		return played;
	}

	public override string Describe() { return "played " + direction; }
}

/// <summary>Added to a UILabel, it types the label's text out a few characters a frame; when it has
/// typed it all it is done and removes itself.</summary>
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerFrame = 3;
	UILabel label;
	string fullText;
	int shown;

	void Start()
	{
		label = GetComponent<UILabel>();
		fullText = label.text;
		label.text = string.Empty;
	}

	void Update()
	{
		shown = System.Math.Min(shown + charsPerFrame, fullText.Length);
		label.text = fullText.Substring(0, shown);
		if (shown == fullText.Length)
			Destroy(this);
	}

	public override string Describe() { return "TypewriterEffect typing"; }
}

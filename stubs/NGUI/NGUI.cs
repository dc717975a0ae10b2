// Stand-in for NGUI, the asset-store interface package: the widgets and members the game's scripts use.
// Labels measure their text with a fixed glyph width in place of font metrics.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget
{
	public const int glyphWidth = 20;

	public enum Crispness
	{
		Never,
		OnDesktop,
		Always
	}

	public string text = "";
	public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;

	public int width { get { return text.Length * glyphWidth; } }
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public int width = 100;
	public UIAtlas atlas = new UIAtlas();
}

public class UIAtlas : Object
{
	public List<string> spriteList = new List<string>();

	public List<string> GetListOfSprites()
	{
		return new List<string>(spriteList);
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIGrid : MonoBehaviour
{
	public bool keepWithinPanel;
	/// <summary>
	/// Setting this does nothing in this stub, whereas NGUI repositions the grid's children on its
	/// next update.
	/// </summary>
	public bool repositionNow;
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition()
	{
		transform.localPosition = Vector3.zero;
	}
}

public class UIPopupList : MonoBehaviour
{
	public string value = "";
}

public class UIButton : MonoBehaviour
{
	/// <summary>As in NGUI, the normal sprite is shown by the button's Background sprite.</summary>
	public string normalSprite
	{
		get { return transform.FindChild("Background").GetComponent<UISprite>().spriteName; }
		set { transform.FindChild("Background").GetComponent<UISprite>().spriteName = value; }
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value;

	public void Set(bool state)
	{
		value = state;
	}
}

public class UIInput : MonoBehaviour
{
	string current = "";

	/// <summary>As in NGUI, the value is shown by the input's Label.</summary>
	public string value
	{
		get { return current; }
		set
		{
			current = value;
			transform.FindChild("Label").GetComponent<UILabel>().text = value;
		}
	}
}

public class UIProgressBar : UIWidget
{
	public float value = 1;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		// Returns null if the listener is missing, unlike NGUI, which adds one.
		return go.GetComponent<UIEventListener>();
	}
}

public class TweenScale : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration;
	float elapsed;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		// A missing TweenScale gives a null reference here, unlike NGUI, which adds the component.
		TweenScale tween = go.GetComponent<TweenScale>();
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float f = duration <= 0 ? 1 : System.Math.Min(1, elapsed / duration);
		transform.localScale = from + (to - from) * f;
		if (f >= 1)
			enabled = false;
	}
}

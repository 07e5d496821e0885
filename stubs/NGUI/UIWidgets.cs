// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UISlider, UIPanel, UIStretch, UIViewport):
// they keep the values the scripts set and read back; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);

	public float alpha
	{
		get { return color.a; }
		set { color = new Color(color.r, color.g, color.b, value); }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;
	// Told of a change made by the player: functionName is sent to eventReceiver.
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";

	// The slider's fill, 0..1.
	public float sliderValue
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UIPanel : MonoBehaviour
{
	// Clipping rectangle: center x, center y, width, height.
	public Vector4 clipRange;
}

public class UIStretch : MonoBehaviour
{
	public Camera uiCamera;
}

public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
}

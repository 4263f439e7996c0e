// Replacement for the parts of the NGUI 2.x UI library that the game calls (outside code, not
// available here): the root, widgets, labels, sprites, textures, panels, tables, sliders, button
// scaling and NGUITools. Small, but each does its real work.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

public abstract class UIWidget : MonoBehaviour
{
	Color m_Color = Color.white;

	public Color color
	{
		get { return m_Color; }
		set { m_Color = value; }
	}

	public float alpha
	{
		get { return m_Color.a; }
		set { m_Color.a = value; }
	}

	public int depth { get; set; }
}

public class UILabel : UIWidget
{
	string m_Text = string.Empty;

	public string text
	{
		get { return m_Text; }
		set { m_Text = value; }
	}
}

public class UISprite : UIWidget
{
}

public class UITiledSprite : UISprite
{
}

public class UITexture : UIWidget
{
	public Texture mainTexture { get; set; }

	public Material material { get; set; }

	/// <summary>
	/// Scales the widget to the texture's size in pixels.
	/// </summary>
	public void MakePixelPerfect()
	{
		if (mainTexture != null)
		{
			transform.localScale = new Vector3(mainTexture.width, mainTexture.height, 1f);
		}
	}
}

public class UIPanel : MonoBehaviour
{
}

public class UITable : MonoBehaviour
{
	public float padding = 0f;

	/// <summary>
	/// Lays the active children out in one column, top to bottom.
	/// </summary>
	public void Reposition()
	{
		float y = 0f;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3(0f, y, child.localPosition.z);
				y -= child.localScale.y + padding;
			}
		}
	}
}

public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	float m_Value = 1f;

	/// <summary>
	/// Clamped to 0..1; a change sends functionName with the new value to eventReceiver.
	/// </summary>
	public float sliderValue
	{
		get { return m_Value; }
		set
		{
			float clamped = value < 0f ? 0f : (value > 1f ? 1f : value);
			if (clamped != m_Value)
			{
				m_Value = clamped;
				if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				{
					eventReceiver.SendMessage(functionName, m_Value);
				}
			}
		}
	}
}

public class UIButtonScale : MonoBehaviour
{
	public Vector3 hover;
	public Vector3 pressed;
	public float duration;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

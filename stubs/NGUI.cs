// Stand-in for the NGUI user-interface plug-in (no registry serves it): NGUITools.SetActive and GetActive, both safe
// on null, and the widgets the scripts read and set, UILabel, UISprite and UIScrollBar, which only hold their values.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float fillAmount = 1;
	public Color color = Color.white;
}

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

using UnityEngine;

/// <summary>
/// Scales artwork made for a 1280-wide screen to the current screen width.
/// </summary>
public class ScaleController
{
	public static float yDivValue;
	public static float yValue;

	/// <summary>
	/// Afterwards Screen.width / yDivValue and Screen.width / yValue are w and h scaled from
	/// refWidth to the screen width, keeping the aspect.
	/// </summary>
	public static void scaledRected (float w, float h, float refWidth, float refHeight)
	{
		yDivValue = refWidth / w;
		yValue = refWidth / h;
	}

	public static Rect scaledRect (float x, float y, float w, float h)
	{
		float scale = Screen.width / 1280f;
		return new Rect (x * scale, y * scale, w * scale, h * scale);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the gear lever's texture. A tap on it flips swipegear (reverse chosen) and shows the
/// chosen gear's texture. Each level starts in forward.
/// </summary>
public class changetexture : MonoBehaviour {
	public static bool swipegear;
	public static bool park;

	public Texture2D forwardTexture;
	public Texture2D reverseTexture;

	void Awake () {
		swipegear = false;
		GetComponent<GUITexture> ().texture = forwardTexture;
	}

	void Update () {
		GUITexture lever = GetComponent<GUITexture> ();
		if (Input.GetMouseButtonDown (0) && lever.GetScreenRect ().Contains (Input.mousePosition)) {
			swipegear = !swipegear;
			lever.texture = swipegear ? reverseTexture : forwardTexture;
		}
	}
}

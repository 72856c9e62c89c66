using UnityEngine;
using System.Collections;

/// <summary>
/// Reads the pedals. accelG and deAccelG are true while a touch is held on the accelerator or
/// brake. controls, the on-screen controls with the pedals, steering wheel and gear lever as
/// children, is hidden here until the start button shows it.
/// </summary>
public class multitouch : MonoBehaviour {
	public static bool accelG;
	public static bool deAccelG;
	public static GameObject controls;

	public GameObject controlsObject;
	public GUITexture accelerator;
	public GUITexture brake;

	void Awake () {
		controls = controlsObject;
		controls.SetActive (false);
	}

	void Update () {
		accelG = false;
		deAccelG = false;
		// Hidden pedals cannot be touched.
		if (!controls.activeInHierarchy) {
			return;
		}
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) {
				if (accelerator.GetScreenRect ().Contains (touch.position)) {
					accelG = true;
				}
				if (brake.GetScreenRect ().Contains (touch.position)) {
					deAccelG = true;
				}
			}
		}
	}
}

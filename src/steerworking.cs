using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the steering-wheel texture. wheelAngle is a held touch's horizontal offset from the
/// wheel's centre, -100 at the left edge and 100 at the right, and 0 while no touch holds it.
/// </summary>
public class steerworking : MonoBehaviour {
	public static float wheelAngle;

	void Update () {
		wheelAngle = 0;
		Rect rect = GetComponent<GUITexture> ().GetScreenRect ();
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if ((touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) && rect.Contains (touch.position)) {
				wheelAngle = Mathf.Clamp ((touch.position.x - rect.center.x) / (rect.width / 2) * 100, -100, 100);
				break;
			}
		}
	}

	// A hidden wheel holds no touch.
	void OnDisable () {
		wheelAngle = 0;
	}
}

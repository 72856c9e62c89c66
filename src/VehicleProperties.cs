using UnityEngine;
using System.Collections;

public class VehicleProperties : MonoBehaviour {
	public static VehicleProperties Instance;

	// The camera views, one shown at a time.
	public GameObject[] views;

	void Awake () {
		Instance = this;
	}

	public void RequestToChangeView (int index) {
		for (int i = 0; i < views.Length; i++) {
			views [i].SetActive (i == index);
		}
	}
}

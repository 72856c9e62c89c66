using UnityEngine;
using System.Collections;

public class newsmoothfollow : MonoBehaviour {
	public static int roundedRestSeconds;

	/// <summary>
	/// Waits a few seconds, then hides the level-1 help that the start button showed. The help
	/// exists only on level 1.
	/// </summary>
	public static IEnumerator waitToRemoveALLHelp () {
		yield return new WaitForSeconds (5);
		if (JControlledCar.currentlevel == 1) {
			JControlledCar.AcceleratorHelp.SetActive (false);
			JControlledCar.BrakeHelp.SetActive (false);
			JControlledCar.GearHelp.SetActive (false);
			JControlledCar.SteeringHelp.SetActive (false);
		}
	}
}

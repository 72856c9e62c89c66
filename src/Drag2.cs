using UnityEngine;
using System.Collections;

public class Drag2 : MonoBehaviour {
	// Set when the truck hits an obstacle; JControlledCar then blows the truck apart.
	public static bool truckblast;
}

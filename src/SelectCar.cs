/*
 * On Awake, it publishes itself as Instance. The host may set TruckCount before the first scene is
 * built.
 */
using UnityEngine;

public class SelectCar : MonoBehaviour
{
	public static SelectCar Instance;
	// The chosen truck, 1 to 5.
	public static int TruckCount = 1;
	public GUIText totalCost;

	void Awake ()
	{
		Instance = this;
	}
}

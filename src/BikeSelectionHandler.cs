/*
 * On Awake, it publishes itself in mee and loads the saved score into totalCoins.
 */
using UnityEngine;

public class BikeSelectionHandler : MonoBehaviour
{
	public static BikeSelectionHandler mee;
	public int totalCoins;

	void Awake ()
	{
		mee = this;
		totalCoins = PlayerPrefs.GetInt (gameEnum.Score);
	}
}

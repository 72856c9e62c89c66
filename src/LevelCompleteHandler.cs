using UnityEngine;

public class LevelCompleteHandler : MonoBehaviour
{
	// The level just cleared, named in the share messages.
	public static int unlocklevel;

	void Start ()
	{
		unlocklevel = selectlevel.currentLevel;
	}
}

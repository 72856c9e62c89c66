using UnityEngine;

public class OBMENOInApps : MonoBehaviour
{
	public static OBMENOInApps Instance;
	// In the store buttons' order: no ads, unlock all trucks, unlock all levels, unlock all.
	public string[] allSkus = { "noads", "unlockalltrucks", "unlockalllevels", "unlockall" };

	void Awake ()
	{
		Instance = this;
	}
}

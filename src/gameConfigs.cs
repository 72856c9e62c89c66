using UnityEngine;
using System.Xml;

/// <summary>
/// Reads Resources/gameconfigs.xml once and lives across scene loads, so other scenes reach it
/// through mee.
/// </summary>
public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	// The share bonus, paid once a run when more than 10 levels are unlocked; 0 turns it off.
	public static int isFBShareCoinsGive;
	public static bool IsFBLoggedIn;
	// The page number the in-game screen is tracked under.
	public static int INGAME_page = 3;
	public XmlDocument xmlDoc;
	// The last page the player reached.
	public int currentPage;

	void Awake ()
	{
		mee = this;
		DontDestroyOnLoad (gameObject);
		xmlDoc = LoadConfig ();
		isFBShareCoinsGive = int.Parse (xmlDoc.SelectSingleNode ("gameconfigs/fbShareCoins").Attributes.GetNamedItem ("value").Value);
	}

	static XmlDocument LoadConfig ()
	{
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml ((Resources.Load ("gameconfigs") as TextAsset).text);
		return doc;
	}

	/// <summary>
	/// The tracking call made as each screen opens; n is the number of times it is counted.
	/// </summary>
	public void runActions (int page, int n)
	{
		currentPage = page;
	}

	public void jarToast (string text)
	{
		// This needs the named Java class in the Android build.
		using (AndroidJavaClass toast = new AndroidJavaClass ("com.example.plugin.Toast")) {
			toast.CallStatic ("showToast", text);
		}
	}

	public static void moreGames ()
	{
		Application.OpenURL (LoadConfig ().SelectSingleNode ("gameconfigs/moreGames").Attributes.GetNamedItem ("url").Value);
	}
}

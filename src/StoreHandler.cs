/*
 * Runs a store screen. On start it reads the saved coin count, rescales every GUITexture through
 * ScaleController and starts staggered fade-in tweens so the elements appear one after another.
 * Each frame it refreshes the coin label, and on a left click it hit-tests the click position
 * against the button rects. Back plays a short button animation and then loads the scene named in
 * the static previuosScene. Each buy button starts a Google IAB purchase of the SKU at a fixed
 * index in OBMENOInApps.Instance.allSkus.
 */
using UnityEngine;
using System.Collections;

public class StoreHandler : MonoBehaviour 
{
	/// <summary>
	/// Static, so it keeps its value across Application.LoadLevel; if it is empty when Back is
	/// pressed, it is set to "Menu".
	/// </summary>
	public static string previuosScene = string.Empty;
	
	[SerializeField]
	GUITexture Title;
	
	[SerializeField]
	GUITexture BackBtn;

	[SerializeField]
	GUITexture NoAds_Buy;

	[SerializeField]
	GUITexture UnlockAllLevel_Buy;

	[SerializeField]
	GUITexture UnlockAllTruck_Buy;

	[SerializeField]
	GUITexture UnlockAll_Buy;

	[SerializeField]
	GUITexture FadeBG;

	[SerializeField]
	GUITexture S_Upper;

	[SerializeField]
	GUITexture S_Lower;

	[SerializeField]
	GUITexture NoAds;

	[SerializeField]
	GUITexture UnlockAll;

	[SerializeField]
	GUITexture UnlockAllLevel;

	[SerializeField]
	GUITexture UnlockAllTruck;

	[SerializeField]
	GUITexture Store_BG;

	[SerializeField]
	GUITexture ScoreBgBtn;

	[SerializeField]
	GUITexture moregames;

	public GUIText totalCost;

	/// <summary>
	/// Read once in Start, so Update keeps showing this copy even if the saved score changes while
	/// the store is open.
	/// </summary>
	private int totalCoins;

	private float delay = 1;


	// Use this for initialization
	void Start () 
	{
		// PlayerPrefs.GetInt returns 0 when the key has never been saved.
		totalCoins = PlayerPrefs.GetInt(gameEnum.Score);

		// Each call replaces the inset with a ScaleController rect at origin 0,0, sized from the
		// texture's current inset width and height.
		SetToScaleController(Title);
		SetToScaleController(BackBtn);
		SetToScaleController(NoAds_Buy);
		SetToScaleController(UnlockAllLevel_Buy);
		SetToScaleController(UnlockAllTruck_Buy);
		SetToScaleController(UnlockAll_Buy);
		SetToScaleController(FadeBG);
		SetToScaleController(S_Upper);
		SetToScaleController(S_Lower);
		SetToScaleController(NoAds);
		SetToScaleController(UnlockAll);
		SetToScaleController(UnlockAllLevel);
		SetToScaleController(UnlockAllTruck);
		SetToScaleController(Store_BG);
		
		SetToScaleController(moregames);
		SetToScaleController(ScoreBgBtn);
		
		// Font size follows screen width with integer division, e.g. 1280 / 45 gives 28.
		totalCost.fontSize = Screen.width/45;
		
		EntryAnimation();
	}
	
	// ENTRY
	void EntryAnimation()
	{
		// The delays set the reveal order: BackBtn at 0.1s, Title at 0.5s, the coin box at 0.6s,
		// then NoAds, trucks, levels and unlock-all, and moregames last at 1.5s.
		iTween.FadeTo(Title.gameObject, iTween.Hash("a",0.5, "time",0.7f, "delay",0.5f, "easetype",iTween.EaseType.linear));
		iTween.FadeTo(BackBtn.gameObject, iTween.Hash("a",0.5, "time",0.7f, "delay",0.1f, "easetype",iTween.EaseType.linear));
		// With a time of 0 the background snaps to its alpha at once instead of fading.
		iTween.FadeTo(Store_BG.gameObject, iTween.Hash("a",0.5, "time",0f, "delay",0f, "easetype",iTween.EaseType.linear));
		
		iTween.FadeTo(moregames.gameObject, iTween.Hash("a",0.5, "time",1f, "delay",1.5f, "easetype",iTween.EaseType.linear));

		iTween.FadeTo(ScoreBgBtn.gameObject, iTween.Hash("a",0.5, "time",0.7f, "delay",0.6f, "easetype",iTween.EaseType.linear));
		// GUIText positions are in viewport units (0 to 1), so this puts the label near the
		// top-right corner.
		iTween.MoveTo(totalCost.gameObject, iTween.Hash("position",new Vector3(0.91f, 0.9825f, 5f), "time",0.35f, "delay",0.6f, "easetype",iTween.EaseType.linear));
		
		iTween.FadeTo(NoAds.gameObject, iTween.Hash("a",0.5, "time",1f, "delay",0.8f, "easetype",iTween.EaseType.linear));
		iTween.FadeTo(NoAds_Buy.gameObject, iTween.Hash("a",0.5, "time",1f, "delay",0.8f, "easetype",iTween.EaseType.linear));

		iTween.FadeTo(UnlockAllTruck.gameObject, iTween.Hash("a",0.5, "time",1f, "delay",1f, "easetype",iTween.EaseType.linear));
		iTween.FadeTo(UnlockAllTruck_Buy.gameObject, iTween.Hash("a",0.5, "time",1f, "delay",1f, "easetype",iTween.EaseType.linear));

		iTween.FadeTo(UnlockAllLevel.gameObject, iTween.Hash("a",0.5, "time",1f, "delay",1.1f, "easetype",iTween.EaseType.linear));
		iTween.FadeTo(UnlockAllLevel_Buy.gameObject, iTween.Hash("a",0.5, "time",1f, "delay",1.1f, "easetype",iTween.EaseType.linear));

		iTween.FadeTo(UnlockAll.gameObject, iTween.Hash("a",0.5, "time",1f, "delay",1.4f, "easetype",iTween.EaseType.linear));
		iTween.FadeTo(UnlockAll_Buy.gameObject, iTween.Hash("a",0.5, "time",1f, "delay",1.4f, "easetype",iTween.EaseType.linear));
	}



	// FUNCTION
	#region FUNCTION
	/// <summary>
	/// Set the BTN effect
	/// </summary>
	/// <param name="btnEffect"> The button to play animation </param>
	void OnButtonClick (GameObject btnEffect)
	{
		// The click sound only plays if an object with this exact name exists in the scene.
		if(GameObject.Find("ButtonclickSound") != null)
		{
			 GameObject.Find("ButtonclickSound").GetComponent<AudioSource>().Play();
		}
		// For a GUITexture the transform scale adds a fraction of the screen to the inset size, so
		// these two tweens pulse the button slightly larger and then back; z is kept unchanged.
		iTween.ScaleTo(btnEffect,iTween.Hash("scale",new Vector3(0.02f, 0.02f, btnEffect.transform.localScale.z), "time",0.1f,"easetype",iTween.EaseType.easeOutBack));
		iTween.ScaleTo(btnEffect,iTween.Hash("scale",new Vector3(0f, 0f, btnEffect.transform.localScale.z), "time",0.1f, "delay", 0.05f,"easetype",iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Loading the Level
	/// </summary>
	/// <returns>The level</returns>
	/// <param name="levelName">Level name.</param>
	/// <param name="btnEffect">Button effect.</param>
	IEnumerator RequestToLoad(string levelName, GameObject btnEffect)
	{
		OnButtonClick(btnEffect);
		// The 0.3s wait lets the click sound and pulse play before the scene is unloaded.
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel(levelName);
	}
	
	
	
	/// <summary>
	/// Sets to scaled rected.
	/// </summary>
	/// <param name="guiObject">Gui object.</param>
    void SetToScaledRected(GUITexture guiObject)
    {
        // Uses a 1280x480 reference size, then builds an inset at 0,0 by dividing Screen.width by
        // yDivValue for the width and by yValue for the height.
        ScaleController.scaledRected(guiObject.gameObject.GetComponent<GUITexture>().pixelInset.width,guiObject.GetComponent<GUITexture>().pixelInset.height, 1280f, 480f);
        guiObject.pixelInset = new Rect( 0f, 0f, Screen.width / ScaleController.yDivValue, Screen.width / ScaleController.yValue);   
    }
	
	/// <summary>
	/// Sets to scale controller.
	/// </summary>
	/// <param name="gObject">G object.</param>
	void SetToScaleController(GUITexture gObject)
    {
       gObject.pixelInset = ScaleController.scaledRect(0, 0, gObject.gameObject.GetComponent<GUITexture>().pixelInset.width, gObject.gameObject.GetComponent<GUITexture>().pixelInset.height);
    }
	#endregion




	// Update is called once per frame
	void Update () 
	{
		totalCost.text = string.Empty + totalCoins;
		
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	
	/// <summary>
	/// Each check is a separate if, so a position inside several overlapping rects triggers all of
	/// them; Input.mousePosition and GetScreenRect both use screen pixels.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if(BackBtn.GetScreenRect().Contains(position))
		{
			if(string.IsNullOrEmpty(previuosScene))
			{
				previuosScene = "Menu";
			}
			StartCoroutine(RequestToLoad(previuosScene, BackBtn.gameObject));
		}
		
		// Unlike the buy buttons, this one does not check activeInHierarchy.
		if (moregames.GetScreenRect().Contains(position)) 
		{
			OnButtonClick (moregames.gameObject);
			Debug.Log ("store Mgames");
			gameConfigs.moreGames ();
			if (AdsManager.Instance)
			{
			}
		}
		
		// Inactive buy buttons ignore clicks. The SKU index is fixed per button (0 no ads, 1
		// trucks, 2 levels, 3 all), so the order of allSkus must match.
		if(NoAds_Buy.GetScreenRect().Contains(position) && NoAds_Buy.gameObject.activeInHierarchy)
		{
			OnButtonClick(NoAds_Buy.gameObject);
			Debug.Log ("NoAds_Buy");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus [0]);
		}
		
		if(UnlockAllTruck_Buy.GetScreenRect().Contains(position) && UnlockAllTruck_Buy.gameObject.activeInHierarchy)
		{
			OnButtonClick(UnlockAllTruck_Buy.gameObject);
			Debug.Log ("UnlockAllTruck_Buy");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus [1]);
		}
		
		if(UnlockAllLevel_Buy.GetScreenRect().Contains(position) && UnlockAllLevel_Buy.gameObject.activeInHierarchy)
		{
			OnButtonClick(UnlockAllLevel_Buy.gameObject);
			Debug.Log ("UnlockAllLevel_Buy");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus [2]);
		}
		
		if(UnlockAll_Buy.GetScreenRect().Contains(position) && UnlockAll_Buy.gameObject.activeInHierarchy)
		{
			OnButtonClick(UnlockAll_Buy.gameObject);
			Debug.Log ("UnlockAll_Buy");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus [3]);
		}
	}
}

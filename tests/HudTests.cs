/*
 * Checks the Levels scene's HUD. Each test loads the scene through the host and feeds frames as
 * short text commands: tap, hold, button and send. It then reads which named objects are active
 * and what their components hold. Screens are also switched directly through
 * GameHandler.mee.SetToCurrentScreen. In these tests, index 0 resumes play, 2 shows the fail
 * screen, and 3 to 5 are the level-complete cases.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	/// <summary>
	/// Uses activeSelf, so a child counts as shown even when its parent is hidden.
	/// </summary>
	static bool On (string name) => Find (name).activeSelf;

	/// <summary>
	/// Keeps the order of the names given, so each assertion compares an exact, ordered list of
	/// what is shown.
	/// </summary>
	static string[] Shown (params string[] names) => names.Where (On).ToArray ();

	static void To (int i) => GameHandler.mee.SetToCurrentScreen (i);

	[Fact]
	public void LevelStartSetsTruckGoodsTimeAndTutorial ()
	{
		SelectCar.TruckCount = 2;
		Load ("Levels", "");
		Assert.Equal (new[] { "Truck2" }, Shown ("Truck1", "Truck2", "Truck3", "Truck4", "Truck5"));
		Assert.True (On ("Goods1") && On ("TEX_TUTORIAL"));
		Assert.Equal (55, GoodsHandler.Instance.mTime);
		Assert.Equal (Find ("Truckposs1").transform.position.ToString (), Find ("Truck2").transform.position.ToString ());
		Assert.Equal ("Goods: 3/4", Get<GUIText> ("NoOfGoods").text);
	}

	[Fact] // each level's goods target is the one the truck's finish checks; one goods group; the chosen truck at the level's start
	public void LevelTableMatchesFinishRule ()
	{
		for (int l = 1; l <= 10; l++) {
			selectlevel.currentLevel = l;
			// Cycles through the five trucks twice over ten levels. For example, level 1 gives
			// truck 1, level 5 gives truck 5, level 6 gives truck 1 again, and level 10 gives
			// truck 5.
			SelectCar.TruckCount = (l - 1) % 5 + 1;
			Load ("Levels", "");
			string truck = "Truck" + SelectCar.TruckCount;
			Assert.Equal (selectlevel.mingoods [l - 1], GoodsHandler.Instance.minGoods);
			Assert.Equal (new[] { "Goods" + l }, Shown (Enumerable.Range (1, 10).Select (i => "Goods" + i).ToArray ()));
			Assert.Equal (new[] { truck }, Shown ("Truck1", "Truck2", "Truck3", "Truck4", "Truck5"));
			Assert.Equal (Find ("Truckposs" + l).transform.position.ToString (), Find (truck).transform.position.ToString ());
			Assert.Equal (l == 1, On ("TEX_TUTORIAL"));
		}
	}

	[Fact]
	public void PauseTapStopsAndResumeRestarts ()
	{
		Load ("Levels", "", "tap BTN_Pause");
		Assert.False (On ("UI"));
		Assert.True (On ("pauseScreen"));
		Assert.Equal (0, Time.timeScale);
		To (0);
		Assert.True (On ("UI") && !On ("pauseScreen") && Time.timeScale == 1);
	}

	[Fact]
	public void FailScreenShows ()
	{
		// Reaches the same screen change through a message to the GameHandler object, rather than
		// through the static instance that To uses.
		Load ("Levels", "", "send GameHandler SetToCurrentScreen 2");
		Assert.True (On ("LevelFailScreen"));
		Assert.False (On ("UI"));
	}

	[Theory] // rate-me popup per complete case and level, or the complete screen
	[InlineData (3, 3, 0, "RateMeScreen")]
	[InlineData (6, 4, 0, "RateMeScreen2")]
	[InlineData (9, 5, 0, "RateMeScreen3")]
	[InlineData (9, 3, 0, "LevelCompleteScreen")]
	[InlineData (3, 4, 0, "LevelCompleteScreen")]
	[InlineData (6, 5, 0, "LevelCompleteScreen")]
	[InlineData (3, 3, 1, "LevelCompleteScreen")]
	[InlineData (6, 4, 1, "LevelCompleteScreen")]
	[InlineData (9, 5, 1, "LevelCompleteScreen")]
	public void CompleteScreens (int level, int screen, int rated, string expected)
	{
		selectlevel.currentLevel = level;
		// A stored 1 means already rated, so every pairing falls back to the plain complete
		// screen. A matching unrated pair shows a popup: level 3 with screen 3, level 6 with 4, or
		// level 9 with 5. A mismatched pair, such as level 9 with screen 3, shows
		// LevelCompleteScreen.
		PlayerPrefs.SetInt ("RateMeShow", rated);
		Load ("Levels", "");
		To (screen);
		Assert.Equal (new[] { expected }, Shown ("LevelCompleteScreen", "RateMeScreen", "RateMeScreen2", "RateMeScreen3", "UI"));
	}

	[Fact] // after an end screen no other screen and no control input
	public void EndScreenBlocksOthersAndInput ()
	{
		Load ("Levels", "");
		To (2);
		To (3);
		To (4);
		To (5);
		Frames ("tap BTN_Pause", "hold CarAccelerator");
		// The tutorial stays up because the blocked presses never count as a first press.
		Assert.Equal (new[] { "LevelFailScreen", "TEX_TUTORIAL" }, Shown ("LevelFailScreen", "LevelCompleteScreen", "pauseScreen", "TEX_TUTORIAL"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("AcceleratorUp", Get<GUITexture> ("CarAccelerator").texture.name);
		// Reloading lifts the lock. Completing first (3) and then failing (2) leaves the fail
		// screen off, so the lock holds in that order too.
		Load ("Levels", "");
		To (3);
		To (2);
		Assert.False (On ("LevelFailScreen"));
	}

	[Fact]
	public void GearCameraPedalsAndTutorial ()
	{
		Load ("Levels", "", "tap _gear");
		Assert.True (GameHandler.mee.mb_IsReverse);
		Assert.False (On ("TEX_TUTORIAL"));
		Frames ("tap _gear", "tap CarCamera");
		Assert.False (GameHandler.mee.mb_IsReverse);
		Assert.Equal (new[] { "DriverCamara" }, Shown ("CubeCamara", "DriverCamara", "topviewcamera"));
		// The camera cycles cube, driver, top view, then cube. The first tap gave DriverCamara,
		// and these two taps pass top view and come back to CubeCamara.
		Frames ("tap CarCamera", "tap CarCamera");
		Assert.Equal (new[] { "CubeCamara" }, Shown ("CubeCamara", "DriverCamara", "topviewcamera"));
		Frames ("hold CarAccelerator");
		Assert.Equal ("AcceleratorDown", Get<GUITexture> ("CarAccelerator").texture.name);
		// Only the brake is held in this frame, so the accelerator goes back to its up texture.
		Frames ("hold CarBrakePedal");
		Assert.Equal ("BrakeDown", Get<GUITexture> ("CarBrakePedal").texture.name);
		Assert.Equal ("AcceleratorUp", Get<GUITexture> ("CarAccelerator").texture.name);
	}

	[Fact] // any press ends the tutorial for good; it does not show on the next play
	public void TutorialOnlyUntilFirstPress ()
	{
		Load ("Levels", "", "tap 1200 700");
		Assert.False (On ("TEX_TUTORIAL"));
		// PlayerPrefs is not reset by Load, only when the next test starts, so the first press is
		// still remembered here.
		Load ("Levels", "");
		Assert.False (On ("TEX_TUTORIAL"));
	}

	[Fact]
	public void NextCameraCyclesObjects ()
	{
		// Starting from Object1, one press shows Object2. Two more presses go through Object3 and
		// wrap back to Object1.
		Load ("Levels", "button NextCamera");
		Assert.Equal (new[] { "Object2" }, Shown ("Object1", "Object2", "Object3"));
		Frames ("button NextCamera", "button NextCamera");
		Assert.Equal (new[] { "Object1" }, Shown ("Object1", "Object2", "Object3"));
	}
}

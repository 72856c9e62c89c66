/*
 * Drives the truck level scenes through GameTest input steps such as tap, hold, key, hit, enter
 * and goods, and checks what JControlledCar does. The areas covered are level setup from the scene
 * name, pedals, steering, gears and drive modes, finish and fail rules, the crash, the tool hinge,
 * falling rocks and pausing. JControlledCar keeps state such as currentlevel, camview and ispaused
 * in static fields, so each test reloads a scene before reading them.
 */
using UnityEngine;
using Xunit;

public class TruckTests : GameTest
{
	static JControlledCar Car => Get<JControlledCar> ("Truck");

	static WheelCollider W (string n) => Get<WheelCollider> ("Wheel" + n);

	/// <summary>
	/// Wheel torques in a fixed order: front left, front right, back left, back right.
	/// </summary>
	static float[] Torques () => new[] { W ("FL").motorTorque, W ("FR").motorTorque, W ("BL").motorTorque, W ("BR").motorTorque };

	/// <summary>
	/// Checks the object's own active flag, whatever the state of its parents.
	/// </summary>
	static bool On (string name) => Find (name).activeSelf;

	[Fact]
	public void AwakeSetsUpLevel ()
	{
		// At a screen width of 640, the pause icon is sized to 50 pixels. On level 1 the help and
		// light objects start hidden, and the truck stays kinematic until start.
		Screen.width = 640;
		Load ("Level1", "");
		Assert.Equal (1, JControlledCar.currentlevel);
		Assert.Equal (50, Get<GUITexture> ("pause").pixelInset.width);
		Assert.Same (Find ("AcceleratorHelp"), JControlledCar.AcceleratorHelp);
		Assert.False (On ("AcceleratorHelp") || On ("SteeringHelp") || On ("Light"));
		Assert.True (Get<Rigidbody> ("Truck").isKinematic);
	}

	[Fact] // level number from the scene name, light on 4, 6, 8 only, help hidden on level 1 only
	public void LevelNumberAndLight ()
	{
		// Each pass loads a fresh scene, and the level number is taken from the scene name.
		for (int l = 2; l <= 10; l++) {
			Load ("Level" + l, "");
			Assert.Equal (l, JControlledCar.currentlevel);
			Assert.Equal (l == 4 || l == 6 || l == 8, On ("Light"));
			Assert.True (On ("AcceleratorHelp"));
		}
	}

	[Fact]
	public void StartShowsControlsAndCameraCycles ()
	{
		Load ("Level1", "tap StartButton");
		Assert.True (On ("controlsObject") && On ("pause"));
		Assert.False (On ("AcceleratorHelp"));
		Assert.False (Get<Rigidbody> ("Truck").isKinematic);
		// The camera button cycles the view 1, 2, 3 and back to 1.
		Frames ("tap CameraButton");
		Assert.Equal (2, JControlledCar.camview);
		Frames ("tap CameraButton");
		Assert.Equal (3, JControlledCar.camview);
		Frames ("tap CameraButton");
		Assert.Equal (1, JControlledCar.camview);
	}

	[Fact]
	public void PedalsSteeringGearAndKeys ()
	{
		Load ("Level1", "tap StartButton", "hold accelerator");
		// The default drive is the back wheels. In gear 0 the accelerator gives -5600 on each rear
		// wheel.
		Assert.Equal (new float[] { 0, 0, -5600, -5600 }, Torques ());
		Rect r = Get<GUITexture> ("SteeringWheel").GetScreenRect ();
		// Holding at three quarters of the wheel's width steers the front wheels to -10 degrees,
		// within 3 decimals, and leaves the back wheels straight.
		Frames ("hold " + (r.x + r.width * 0.75f) + " " + r.center.y);
		Assert.Equal (-10, W ("FL").steerAngle, 3);
		Assert.Equal (0, W ("BL").steerAngle);
		Frames ("hold brake");
		Assert.Equal (1.5f, Get<Rigidbody> ("Truck").drag);
		Frames ("tap GearLever");
		Assert.True (changetexture.swipegear);
		// The g key turns the automatic gearbox off. Two page-up presses then give gear 2, one
		// page down gives 1, and t switches the drive from Back to Front.
		Frames ("key g", "key page up", "key page up");
		Assert.False (Car.automatic);
		Assert.Equal (2, Car.CurrentGear);
		Frames ("key page down", "key t");
		Assert.Equal (1, Car.CurrentGear);
		Assert.Equal (JCar.JWheelType.Front, Car.wheelDrive);
	}

	[Fact] // automatic gearbox: reverse press, forward press, shift up over shiftUpRPM, down under shiftDownRPM
	public void AutomaticGearbox ()
	{
		Load ("Level1", "tap StartButton", "hold accelerator");
		Assert.Equal (0, Car.CurrentGear);
		Frames ("tap GearLever", "hold accelerator");
		Assert.Equal (1, Car.CurrentGear);
		// In gear 1 the back-left torque is positive, 3920 to 2 decimals.
		Assert.Equal (3920, W ("BL").motorTorque, 2);
		// A rear rpm of 1000 shifts up on the next accelerator frame, and an rpm of 0 shifts back
		// down on an empty frame.
		W ("BL").rpm = W ("BR").rpm = 1000;
		Frames ("hold accelerator");
		Assert.Equal (2, Car.CurrentGear);
		W ("BL").rpm = W ("BR").rpm = 0;
		Frames ("");
		Assert.Equal (1, Car.CurrentGear);
	}

	[Fact] // T key cycles Back → Front → All → Back, clears the wheels, drives only the named wheels
	public void DriveCycle ()
	{
		Load ("Level1", "tap StartButton", "hold accelerator");
		// A brake torque left on a wheel is cleared when the drive mode changes.
		W ("BL").brakeTorque = 9;
		Frames ("key t", "hold accelerator");
		Assert.Equal (0, W ("BL").brakeTorque);
		Assert.Equal (new float[] { -5600, -5600, 0, 0 }, Torques ());
		Frames ("key t", "hold accelerator");
		Assert.Equal (new float[] { -5600, -5600, -5600, -5600 }, Torques ());
		Frames ("key t", "hold accelerator");
		Assert.Equal (new float[] { 0, 0, -5600, -5600 }, Torques ());
	}

	[Fact]
	public void DestinationWithGoodsCompletes ()
	{
		// Level 1 completes with 3 goods and loads the levelcomplete scene.
		Load ("Level1", "tap StartButton", "goods 3", "hit Destination");
		Assert.Equal ("levelcomplete", Application.loadedLevelName);
		Assert.NotNull (Find ("levelcomplete"));
	}

	[Fact] // too few goods fail, level 10 wins the game, the dead point fails
	public void FinishRules ()
	{
		Load ("Level10", "goods 7", "hit Destination");
		Assert.True (JControlledCar.levelfail && JControlledCar.finshpointnogoods);
		// Too few goods fail the level and keep the Level10 scene loaded.
		Assert.Equal ("Level10", Application.loadedLevelName);
		Frames ("goods 8", "hit Destination");
		Assert.NotNull (Find ("Gamewin"));
		Load ("Level2", "hit road_DeadPoint");
		Assert.True (JControlledCar.levelfail);
	}

	[Fact]
	public void ObstacleBlowsTruckApart ()
	{
		// Hitting the obstacle leaves one child, truck, under Truck. The wheels are unparented and
		// thrown upward at 1000, and the controls are hidden.
		Load ("Level1", "tap StartButton", "hit obstacle", "");
		Transform truck = Find ("Truck").transform;
		Assert.Equal (1, truck.childCount);
		Assert.Same (truck, Find ("truck").transform.parent);
		Vector3 v = Get<Rigidbody> ("cabin").velocity;
		Assert.Null (Find ("WheelFL").transform.parent);
		Assert.Equal (1000, Get<Rigidbody> ("WheelFL").velocity.y);
		Assert.True (On ("blastsound"));
		Assert.False (On ("controlsObject") || On ("standby"));
		Frames ("");
		// The cabin velocity is compared as text, at Vector3's rounding, to show the next frame
		// leaves it unchanged.
		Assert.Equal (v.ToString (), Get<Rigidbody> ("cabin").velocity.ToString ());
		// A fresh level shows no blast sound and has no cabin rigidbody.
		Load ("Level2", "tap StartButton", "");
		Assert.False (On ("blastsound"));
		Assert.Null (Get<Rigidbody> ("cabin"));
	}

	[Fact]
	public void ToolTriggerHingesTool ()
	{
		Load ("Level1", "tap StartButton", "enter ToolTrigger");
		Transform truck = Find ("Truck").transform;
		Assert.Same (Get<Rigidbody> ("Tool"), Get<HingeJoint> ("Truck").connectedBody);
		// The tool is hinged to the truck and placed 4 units behind it in the truck's local space,
		// and the trigger turns itself off.
		Assert.Equal ("(0, 0, -4)", truck.InverseTransformPoint (Find ("Tool").transform.position).ToString ());
		Assert.Equal (eGAME_STATE.GamePlay, GlobalVariables.mGameState);
		Assert.False (Get<Rigidbody> ("Truck").isKinematic || Get<Rigidbody> ("Tool").isKinematic);
		Assert.False (On ("ToolTrigger"));
	}

	[Fact] // each stone hitter sets its own rocks off and is destroyed
	public void StoneHitters ()
	{
		Load ("Level1", "tap StartButton");
		// The empty suffix covers the first hitter and rocks, named without a number.
		foreach (string s in new[] { "", "1", "2" }) {
			Frames ("enter stonehitter" + s);
			Assert.True (On ("fallingston" + s));
			Assert.Null (Find ("stonehitter" + s));
		}
	}

	[Fact]
	public void PauseIconPauses ()
	{
		// Two camera taps move to view 3, and pausing resets it to 1 while stopping time and
		// sound.
		Load ("Level1", "tap StartButton", "tap CameraButton", "tap CameraButton", "tap pause");
		Assert.True (On ("pausescreen"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (1, JControlledCar.camview);
	}

	[Fact] // pause icon before start does nothing; view 2 kept on pause; camera button ignored while paused
	public void PauseRules ()
	{
		Load ("Level1", "tap pause");
		Assert.False (On ("pausescreen"));
		Assert.Equal (1, Time.timeScale);
		Frames ("tap StartButton", "tap CameraButton", "tap pause", "tap CameraButton");
		Assert.True (JControlledCar.ispaused);
		Assert.Equal (2, JControlledCar.camview);
	}
}

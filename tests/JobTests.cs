/*
 * Drives the game through Host's text commands, one test per job, and checks what was printed and
 * the state of named objects. Run restarts the host with Host.Start and then works like Then: it
 * splits a command string on semicolons and passes each trimmed command to Host.Run. Call captures
 * everything written to the console meanwhile. Level, Board and Tutorial are reusable prefixes:
 * Level reaches level 4 through the loading scene, Board seats the player in the truck, and
 * Tutorial clicks through the tutorial hints. The engine's state is static, so tests run one at a
 * time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, each through the start's scenes and commands.
public class JobTests
{
	// The loading scene loads level 4 with the player's truck and trailer.
	public const string Level = "pref level 4; load 3; wait 0.1; ";
	/// <summary>
	/// Max is moved to (1, 0, 0), beside the truck at the origin, and one step passes before Sit is
	/// clicked, since Sit starts hidden.
	/// </summary>
	public const string Board = "set Max Transform.position 1,0,0; wait; click Sit; ";
	/// <summary>
	/// The hints must be clicked in this order; the closing 2-second wait lets the last hint,
	/// SteerHelp, close and sets Help.helped.
	/// </summary>
	public const string Tutorial = "click RaceHelp; click BrakeHelp; click ClutchHelp; click GearHelp; click IndicatorHelp; wait 2; ";

	// A fresh start, then the commands; returns what they printed.
	public static string Run(string commands)
	{
		Host.Start();
		return Then(commands);
	}

	public static string Then(string commands)
	{
		return Call(() =>
		{
			// Splitting on ';' means no command can contain one; a trailing "; ", as at the end of
			// Level, passes an empty string to Host.Run.
			foreach (string command in commands.Split(';'))
				Host.Run(command.Trim());
		});
	}

	// What the call printed.
	public static string Call(Action call)
	{
		StringWriter output = new StringWriter();
		// The writer is never restored, so output between calls lands in the last StringWriter;
		// each Run or Then installs a fresh one.
		Console.SetOut(output);
		call();
		return output.ToString();
	}

	public static GameObject Get(string name) { return Host.Get(name); }
	/// <summary>
	/// activeSelf ignores the parents, so a child of a hidden object still counts as shown.
	/// </summary>
	public static bool Shown(string name) { return Get(name).activeSelf; }
	public static WheelCollider Wheel(int n) { return Get("Truck/Wheel" + n).GetComponent<WheelCollider>(); }
	/// <summary>
	/// line is a regular expression, so special characters would need escaping; the strings used
	/// here have none.
	/// </summary>
	public static int Count(string output, string line) { return Regex.Matches(output, line).Count; }

	[Fact]
	public void PlayLoadsLevelSelection()
	{
		// The click sound is printed on the line just before the change to scene 2.
		Assert.Contains("PlayOneShot click\nLoadLevel 2", Run("click Play"));
	}

	[Fact]
	public void ExitDialogOpensClosesAndQuits()
	{
		Run("click Exit");
		Assert.True(Shown("ExitDialog"));
		Then("click No");
		Assert.False(Shown("ExitDialog"));
		Assert.EndsWith("Quit\n", Then("click Exit; click Yes"));
		Assert.True(Application.quit);
	}

	[Fact]
	public void RateAndMoreOpenTheStore()
	{
		Assert.Contains("OpenURL market://details?id=", Run("click Rate"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Then("click More"));
	}

	[Fact]
	public void MainMenuSetsUpAdsAndAlternatesVideos()
	{
		// Splitting on the echoed "> load 1" gives three parts: index 0 is the output before the
		// first load, 1 is the first load and 2 is the second.
		string[] loads = Run("pref togle_Admob 1; platform Android; load 1; wait 0.1; load 1; wait 0.1").Split("> load 1");
		foreach (string ad in new[] { "AdMob banner loaded", "AdMob banner shown", "AdMob interstitial shown", "Unity Ads initialised", "AdColony configured", "Chartboost interstitial cached" })
			Assert.Contains(ad, loads[1]);
		Assert.Contains("Unity Ads video shown", loads[1]);
		Assert.DoesNotContain("AdColony video shown", loads[1]);
		Assert.Contains("AdColony video shown", loads[2]);
		Assert.DoesNotContain("Unity Ads video shown", loads[2]);
		// After its first load with togle_Admob at 1, the menu sets it back to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("togle_Admob"));
		// On WindowsEditor the menu prints no ad lines, only the echoed commands and LoadLevel 1.
		Assert.Equal("> platform WindowsEditor\n> load 1\nLoadLevel 1\n> wait 0.1\n", Then("platform WindowsEditor; load 1; wait 0.1"));
	}

	[Fact]
	public void ToggleAdsShowsBySceneParityOnce()
	{
		Run("platform Android; load 2");
		AdsTest.ResetToggles();
		// After scene 2 the toggle loads an AdMob interstitial; a second call in the same scene
		// prints nothing.
		Assert.Contains("AdMob interstitial loaded", Call(AdsTest.Toggle_ads));
		Assert.Equal("", Call(AdsTest.Toggle_ads));
		Then("load 3");
		// After scene 3 it shows a Leadbolt ad instead, again only once.
		Assert.Contains("Leadbolt display ad shown: YOUR_LEADBOLT_INTERSTITIAL_SECTION_ID", Call(AdsTest.Toggle_ads));
		Assert.Equal("", Call(AdsTest.Toggle_ads));
		Assert.Contains("Leadbolt audio ad played", Call(AdsTest.ShowLeadboltAudioAD));
		Assert.Contains("Chartboost interstitial shown", Call(AdsTest.ShowChatboost));
		Assert.Contains("Leadbolt display ad shown: YOUR_LEADBOLT_ALERT_SECTION_ID", Call(AdsTest.ShowAlertAd));
	}

	[Fact]
	public void LevelLocksFollowTheUnlockedCount()
	{
		Assert.Contains("Leadbolt display ad shown", Run("platform Android; pref levels 2; load 2; wait 0.1"));
		// With levels at 2, the first two levels are unlocked, so only Lock3 is shown.
		Assert.Equal(new[] { false, false, true }, new[] { "Lock1", "Lock2", "Lock3" }.Select(Shown));
		// This Run sets no levels pref, so the count from the previous Run is not kept and only
		// level 1 is unlocked.
		Run("load 2; wait 0.1");
		Assert.Equal(new[] { false, true, true }, new[] { "Lock1", "Lock2", "Lock3" }.Select(Shown));
	}

	[Fact]
	public void ChoosingALevelLoadsItOnlyWhenUnlocked()
	{
		Run("pref levels 2; load 2; wait 0.1");
		GameObject loading = Get("Loading");
		// Level3 is locked: only the touch sound plays and nothing loads.
		Assert.Equal("> click Level3\nPlayOneShot touch\n", Then("click Level3"));
		Assert.False(loading.activeSelf);
		Assert.EndsWith("LoadLevel 3\n", Then("click Level2"));
		// Level2 passes index 1, which is stored as level 1 + 4 = 5, and then the loading scene,
		// 3, is loaded.
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.True(loading.activeSelf);
		Run("load 2; wait 0.1");
		// Sent with no argument, selectLevel stores level 4.
		Assert.EndsWith("LoadLevel 3\n", Then("send LevelSelection selectLevel"));
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void BackGoesToTheMenu()
	{
		Assert.EndsWith("LoadLevel 1\n", Run("load 2; click Back"));
	}

	[Fact]
	public void LoadingSceneQuitsOrLoadsTheChosenLevel()
	{
		Run("load 3; click Quit");
		Assert.True(Application.quit);
		Run("pref level 6; load 3; wait 0.1");
		// The loading scene loads the level stored in the level pref.
		Assert.Equal(6, Application.loadedLevel);
		Assert.Equal("Truck", PlayerPrefs.GetString("TruckName"));
		Assert.Equal("Trailer", PlayerPrefs.GetString("TrailerName"));
	}

	[Fact]
	public void BoardingAndLeavingTheTruck()
	{
		Run(Level + "wait");
		Assert.False(Shown("Sit"));
		Then(Board + "wait");
		GameObject max = Get("Max");
		SmoothFollow follow = Get("Main Camera").GetComponent<SmoothFollow>();
		Assert.True(Shown("Controls") && !Shown("Joystick") && Shown("Leave") && !max.activeSelf && Get("Truck").GetComponent<Rotation>().enabled);
		Assert.Equal(Get("Truck").transform, max.transform.parent);
		// Boarding parents Max to the truck at local (1.30, 0.50, 0) and hides Max; the camera
		// then follows the trailer at distance 10 and height 4.
		Assert.Equal("(1.30, 0.50, 0.00)", max.transform.localPosition.ToString());
		Assert.Equal((Get("Trailer").transform, 10f, 4f), (follow.target, follow.distance, follow.height));
		Then("click Leave");
		Assert.True(!Shown("Controls") && Shown("Joystick") && !Shown("Leave") && max.activeSelf && !Get("Truck").GetComponent<Rotation>().enabled);
		Assert.Null(max.transform.parent);
		Assert.Equal((max.transform, 3.25f, 0.75f), (follow.target, follow.distance, follow.height));
		// Leaving restores the follow values set in Scenes.Level and leaves Max turned 90 degrees
		// about y.
		Assert.Equal(Quaternion.Euler(0, 90, 0).ToString(), max.transform.localRotation.ToString());
	}

	[Theory]
	[InlineData("WindowsEditor")]
	[InlineData("Android")]
	public void PedalsAndGear(string platform)
	{
		Run("platform " + platform + "; " + Level + Board + "press Gas; wait 0.5");
		CarControllerV2 truck = Get("Truck").GetComponent<CarControllerV2>();
		Assert.Equal("Race-2", Get("Gas").GetComponent<SpriteRenderer>().sprite.name);
		// Holding Gas gives a motor torque of 18 and raises the idle sound's pitch above 1.2;
		// releasing it drops the torque to 0.
		Assert.Equal(18, Wheel(0).motorTorque);
		Assert.True(truck.carIdle_audio.pitch > 1.2f);
		Then("release Gas; wait 0.5");
		Assert.Equal("Race-1", Get("Gas").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0, Wheel(3).motorTorque);
		Assert.True(truck.carIdle_audio.pitch < 1.05f);
		Then("press gear; release gear; press Gas");
		// Tapping gear once switches to reverse, so Gas now gives -18.
		Assert.Equal("reverse", Get("gear").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(-18, Wheel(1).motorTorque);
		Then("release Gas; press Break");
		// The brake torque is the truck's mass of 2000 times 0.055, that is 110.
		Assert.Equal(2000 * 0.055f, Wheel(2).brakeTorque, 3);
		// At 30 rpm the wheel turns 180 degrees in the one-second wait, so the tyre's forward goes
		// from (0, 0, 1) to (0, 0, -1).
		Then("set Truck/Wheel0 WheelCollider.rpm 30; wait 1");
		// Half a turn in a second.
		Assert.True(Vector3.Distance(new Vector3(0, 0, -1), Get("Truck/Tyre0").transform.forward) < 0.01f);
		// The trailer's last tyre turns by the same amount.
		Assert.True(Vector3.Distance(new Vector3(0, 0, -1), Get("TrailerTyre2").transform.forward) < 0.01f);
	}

	[Fact]
	public void TiltSteersTheFrontWheels()
	{
		Run(Level + Board + "platform Android; tilt 0.5; wait 1");
		// A tilt of 0.5 gives a steer input of 0.5, and the front wheels' angle is the input times
		// 30, here 15 degrees.
		Assert.Equal(0.5f, Get("Truck").GetComponent<CarControllerV2>().steerInput, 2);
		Assert.Equal(Get("Truck").GetComponent<CarControllerV2>().steerInput * 30, Wheel(1).steerAngle, 3);
		// Disk0's local rotation is the steer angle about y alone.
		Assert.Equal(Quaternion.Euler(0, Wheel(0).steerAngle, 0).ToString(), Get("Truck/Disk0").transform.localRotation.ToString());
	}

	[Fact]
	public void PauseHoldsTheTruckAndIgnoresTaps()
	{
		Run(Level + Tutorial + "set Max Transform.position 1,0,0; wait; click Pause; click Right; click Cam; click Sit");
		// While the game is paused, every wheel brakes with 2000 times 0.028, that is 56, and
		// Right, Cam and Sit do nothing.
		Assert.Equal(2000 * 0.028f, Wheel(0).brakeTorque, 3);
		Assert.False(Shown("RightLight") || Shown("InnerCam") || !Shown("Max"));
		Then("click Resume; click Right; click Sit");
		// After Resume the same taps work.
		Assert.True(Shown("RightLight") && !Shown("Max"));
	}

	[Fact]
	public void TutorialRunsItsHintsInOrder()
	{
		Run(Level + "click RaceHelp; click BrakeHelp; click ClutchHelp; click GearHelp; click IndicatorHelp");
		Assert.True(Shown("SteerHelp"));
		Assert.False(Help.helped);
		Then("wait 2");
		Assert.False(Shown("SteerHelp"));
		Assert.True(Help.helped);
	}

	[Fact]
	public void IndicatorsAndCabinCamera()
	{
		Run(Level + Tutorial + "click Right");
		Assert.True(Shown("RightLight") && Shown("RightInner"));
		Then("click Left");
		Assert.True(!Shown("RightLight") && !Shown("RightInner") && Shown("LeftLight") && Shown("LeftInner"));
		Then("click Left");
		Assert.False(Shown("LeftLight") || Shown("LeftInner"));
		Then("click Cam");
		Assert.True(Shown("InnerCam"));
		Then("click Cam");
		Assert.False(Shown("InnerCam"));
		Then("send \"Main Camera\" GameOverMessage 3; wait");
		Assert.False(Get("RightLight").GetComponent<AudioSource>().enabled || Get("LeftLight").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void TurningWithoutIndicatorAtAJunctionOrAStopLineEndsTheRound()
	{
		// Without an indicator, a left tilt of -0.6 at the junction stops the truck at once, and
		// the round ends with code 4 only after 0.5 + 1.6 = 2.1 seconds.
		Assert.DoesNotContain("Game over", Run(Level + "platform Android; tilt -0.6; set Truck Rigidbody.velocity 0,0,3; enter Truck Junction; wait 0.5"));
		Assert.Equal(Vector3.zero, Get("Truck").rigidbody.velocity);
		Assert.Contains("Game over 4", Then("wait 1.6"));
		// A right tilt at the junction stops the truck the same way.
		Run(Level + "platform Android; tilt 0.6; set Truck Rigidbody.velocity 0,0,3; enter Truck Junction; wait 0.5");
		Assert.Equal(Vector3.zero, Get("Truck").rigidbody.velocity);
		// Crossing the stop line crashes at once and ends the round with code 3.
		string output = Run(Level + "set Truck Rigidbody.velocity 0,0,3; enter Truck Stop; wait 0.2");
		Assert.Contains("PlayOneShot HardCrash", output);
		Assert.Contains("Game over 3", output);
		Assert.Equal(Vector3.zero, Get("Truck").rigidbody.velocity);
	}

	[Fact]
	public void TruckCrashEndsTheRoundOnce()
	{
		string output = Run(Level + "hit FIRE_TRUCK Wall; hit Truck/Chassis Terrain; hit FIRE_TRUCK Terrain; hit FIRE_TRUCK Terrain");
		// Neither FIRE_TRUCK against Wall nor Truck/Chassis against Terrain ends the round;
		// FIRE_TRUCK against Terrain does, and only once, though it is hit twice.
		Assert.DoesNotContain("Game over", output.Split("> hit FIRE_TRUCK Terrain")[0]);
		Assert.Equal(1, Count(output, "PlayOneShot HardCrash\nGame over 3"));
		Assert.Contains("Game over 3", Run(Level + "hit FIRE_TRUCK Stop"));
	}

	[Fact]
	public void JetCrashes()
	{
		// After a wall hit the fire shows, and the round ends between 4.9 and 5.1 seconds later.
		Assert.DoesNotContain("Game over", Run(Level + "hit Jet Wall; wait 4.9"));
		Assert.True(Shown("Fire"));
		Assert.Contains("Game over 3", Then("wait 0.2"));
		Run(Level);
		Transform camera = Get("Jet Camera").transform;
		Vector3 seen = camera.position;
		// Two water hits disable the water's collider and unparent the jet's camera where it
		// stood, so moving the jet leaves the camera in place.
		Then("hit Jet Water; hit Jet Water; set Jet Transform.position 0,-5,30");
		Assert.False(Get("Water").GetComponent<BoxCollider>().enabled);
		Assert.Null(camera.parent);
		Assert.Equal(seen, camera.position);
		// The round ends only once, within 3.1 seconds, despite the two hits.
		Assert.Equal(1, Count(Then("wait 3.1"), "Game over 3"));
	}

	[Fact]
	public void DrowningSinksTheVehicle()
	{
		Run(Level + "enter River Truck");
		Assert.False(Get("Main Camera").GetComponent<SmoothFollow>().enabled);
		// Entering River, which sits at (50, -1, 0), stops the camera following and leaves the
		// truck at (50, -9, 0).
		Assert.Equal(new Vector3(50, -9, 0), Get("Truck").transform.position);
		Assert.Contains("Game over 3", Then("wait 2.1"));
	}

	[Fact]
	public void PedestrianWalksItsLoopAndIsHitOnce()
	{
		Run(Level + "wait 1");
		Transform walker = Get("Walker").transform;
		// The walker plays its walk animation while it moves between its targets at z = 8 and z =
		// -8.
		Assert.True(Get("Walker").GetComponent<Animation>().IsPlaying("walk"));
		Assert.True(walker.position.z > 3);
		Then("wait 2");
		Assert.True(walker.position.z < 0);
		string output = Then("set Truck Rigidbody.velocity 0,0,3; hit Walker Wall; hit Walker Trailer; hit Walker Truck/Chassis");
		// Hits on Wall and Trailer do nothing; the hit on Truck/Chassis ends the round once and
		// stops the truck.
		Assert.Equal(1, Count(output, "Game over 3"));
		Assert.Equal(Vector3.zero, Get("Truck").rigidbody.velocity);
		// A hit ends the round even when the truck's velocity is never set.
		Assert.Contains("Game over 3", Run(Level + "hit Walker Truck/Chassis"));
	}

	[Fact]
	public void LoadingCarsCompletesTheLevel()
	{
		Run(Level + Board + "enter Car1/Chassis LoadZone");
		GameObject car = Get("Car1");
		// Loading strips Car1 of its controller, steering, anti-roll bars and Rigidbody and places
		// it on Slot1.
		Assert.Empty(car.GetComponents<Component>().Where(c => c is CarControllerV2 || c is Rotation || c is AntiRollBar || c is Rigidbody));
		Assert.Equal(Get("Slot1").transform.position, car.transform.position);
		// Get throws ArgumentException for a name that is not in the scene, so this shows that
		// wheels0 was destroyed.
		Assert.Throws<ArgumentException>(() => Get("wheels0"));
		Then("wait 1.5");
		car = Get("Car2");
		// After 1.5 seconds Car2 becomes drivable, and the camera follows it at distance 8 and
		// height 3.
		Assert.True(car.GetComponent<Rotation>().enabled && car.GetComponent<CarControllerV2>().enabled && !car.rigidbody.isKinematic);
		SmoothFollow follow = Get("Main Camera").GetComponent<SmoothFollow>();
		Assert.Equal((car.transform, 8f, 3f), (follow.target, follow.distance, follow.height));
		// The parking marker has moved to Car2's parking spot.
		Assert.Equal(Get("Parking2").transform.position, Get("Parking").transform.position);
		Assert.DoesNotContain("Game over", Then("enter Car2/Chassis LoadZone; wait 1.5"));
		Assert.False(Shown("Controls"));
		// Loading the last car hides the pedals and, within 2 more seconds, completes the level
		// with code 1.
		Assert.Contains("Game over 1", Then("wait 2"));
	}

	[Fact]
	public void ArrowFacesTheParkingAboutTheVerticalAxis()
	{
		Run(Level + "set Parking Transform.position 10,7,10; wait");
		// The arrow at (0, 3, 0) faces the parking at (10, 7, 10) with the height difference
		// dropped, so its forward is (10, 0, 10) normalised: 1/√2 ≈ 0.71 on x and z.
		Assert.Equal("(0.71, 0.00, 0.71)", Get("Arrow").transform.forward.ToString());
	}

	[Fact]
	public void RoundEndShowsItsPanelAndStopsTheTruck()
	{
		Run("platform Android; pref level 5; load 3; wait 0.1; " + Board + "send \"Main Camera\" GameOverMessage 1; press Gas");
		Assert.True(Shown("LevelComplete") && !Shown("GameOver"));
		// Completing level 5 with code 1 raises the unlocked count to 3; pressing Gas afterwards
		// gives no torque and no engine sound.
		Assert.Equal(3, PlayerPrefs.GetInt("levels"));
		Assert.False(Get("Truck").GetComponent<CarControllerV2>().carIdle_audio.isPlaying);
		Assert.Equal(0, Wheel(0).motorTorque);
		Run("pref levels 3; " + Level + "send \"Main Camera\" GameOverMessage 4");
		Assert.True(Shown("GameOver") && !Shown("LevelComplete"));
		// A game over with code 4 leaves the unlocked count as it was.
		Assert.Equal(3, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void ColourChanges()
	{
		Run(Level + "send Tree SetRed 0.2; send Lamp SetBlue 0.5");
		// SetRed and SetBlue each set only their own channel and leave the others at white's 1.
		Assert.Equal(new Color(0.2f, 1, 1, 1), Get("Tree").GetComponent<Renderer>().material.color);
		Assert.Equal(new Color(1, 1, 0.5f, 1), Get("Lamp").GetComponent<Light>().color);
		Then("click Tree");
		Assert.Equal(1, Get("Tree").GetComponent<Renderer>().material.color.a);
		// A click on the tree changes its colour but keeps alpha at 1.
		Assert.NotEqual(new Color(0.2f, 1, 1, 1), Get("Tree").GetComponent<Renderer>().material.color);
	}
}

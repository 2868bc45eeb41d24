/*
 * Xunit facts feed command strings to helpers imported from JobTests, then check the returned
 * output text or scene objects looked up by name. Each test starts with Run and adds steps with
 * Then, so the order of commands, within a string and across calls, is the scenario under test.
 */
using UnityEngine;
using Xunit;
using static JobTests;

// The rules and branches that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void MenuButtonsWaitWhileTheExitDialogIsOpen()
	{
		string output = Run("click Exit; click Play; click More; click Exit");
		// Four clicks give only one click sound, so every click after the first Exit must be
		// dropped while its dialog stays open.
		Assert.Equal(1, Count(output, "PlayOneShot click"));
		Assert.DoesNotContain("LoadLevel", output);
		Assert.DoesNotContain("OpenURL", output);
	}

	[Fact]
	public void ToggleAdsAlternatesAndRunsOnlyOnAndroid()
	{
		Run("platform Android; load 2");
		// The toggle state is reset before counting calls, so each sequence starts from a known
		// point.
		AdsTest.ResetToggles();
		Call(AdsTest.Toggle_ads);
		Then("load 3");
		Call(AdsTest.Toggle_ads);
		Then("load 2");
		Assert.Contains("AdMob interstitial loaded", Call(AdsTest.Toggle_ads));
		AdsTest.ResetToggles();
		Assert.Contains("AdMob interstitial loaded", Call(AdsTest.Toggle_ads));
		Then("platform WindowsEditor");
		AdsTest.ResetToggles();
		// With the platform set to WindowsEditor, the same call must produce no output at all.
		Assert.Equal("", Call(AdsTest.Toggle_ads));
	}

	[Fact]
	public void TutorialIgnoresHintsOutOfOrder()
	{
		Run(Level + "send Help clutchHelphide; send Help indicatorHelpHide; wait 2");
		Assert.True(Shown("RaceHelp"));
		// Hints sent ahead of their turn must not advance the tutorial or set Help.helped.
		Assert.False(Shown("GearHelp") || Shown("SteerHelp") || Help.helped);
		Then("click RaceHelp; click BrakeHelp; send Help racehelpHide");
		Assert.True(Shown("ClutchHelp"));
		Assert.False(Shown("BrakeHelp"));
	}

	[Fact]
	public void IndicatorsWaitForTheTutorialAndStopAtGameOver()
	{
		Run(Level + "click Right; click Cam");
		Assert.False(Shown("RightLight") || Shown("InnerCam"));
		Then(Tutorial + "send \"Main Camera\" GameOverMessage 4; click Left; click Cam");
		Assert.False(Shown("LeftLight") || Shown("InnerCam"));
	}

	[Fact]
	public void NoViolationWithTheIndicatorOutsideAJunctionOrSlow()
	{
		Assert.DoesNotContain("Game over", Run(Level + Tutorial + "click Right; platform Android; tilt 0.6; set Truck Rigidbody.velocity 0,0,3; enter Truck Junction; wait 2.5"));
		// This confirms the set command applied the slow speed, so the missing game over is not
		// down to a stale velocity.
		Assert.Equal(3, Get("Truck").rigidbody.velocity.z);
		Assert.DoesNotContain("Game over", Then("exit Truck Junction; tilt -0.6; wait 2.5"));
		Assert.DoesNotContain("Game over", Then("enter Truck Junction; set Truck Rigidbody.velocity 0,0,2; wait 2.5"));
	}

	[Fact]
	public void EditorSteeringEasesHoldsAndNeedsTheDriver()
	{
		Run(Level + "axis -1; wait 1");
		CarControllerV2 truck = Get("Truck").GetComponent<CarControllerV2>();
		Assert.True(truck.steerInput < -0.9f);
		// The input has built up past -0.9 in one second, yet wheel 0 has not turned, since no
		// driver has boarded.
		Assert.Equal(0, Wheel(0).steerAngle);
		float held = truck.steerInput;
		Then("axis 0; wait 0.5");
		// Letting the axis go back to 0 keeps the last input rather than recentring it.
		Assert.Equal(held, truck.steerInput);
	}

	[Fact]
	public void BoardingWaitsWhilePausedAndAfterGameOver()
	{
		Run(Level + "set Max Transform.position 1,0,0; wait; click Pause; click Sit");
		Assert.True(Shown("Max"));
		Then("click Resume; send \"Main Camera\" GameOverMessage 3; click Sit");
		Assert.True(Shown("Max"));
	}

	[Fact]
	public void LoadZoneTakesOnlyAChassis()
	{
		Run(Level + "enter Truck LoadZone; wait 2");
		// Car1 still has its CarControllerV2 after the truck enters the load zone.
		Assert.NotNull(Get("Car1").GetComponent<CarControllerV2>());
	}
}

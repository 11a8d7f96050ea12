/*
 * Drives the car from the constructor's Play, which leaves the game running after the control
 * menu, and checks the results through the speedometer labels, the car's transform and
 * Controller_StaticValues. The pedal test walks through accelerating, braking into reverse and the
 * handbrake stop. The steering test compares turns at low and high speed for tilt and for the
 * touch stick. The last test counts distance and crashes into the stat panel, the achievement
 * flags and the licence count, which is read again after a Restart.
 */
using System;
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	const string Speedo = "UI Root/GamePlay/SpeedoMeter/";

	static Transform Car { get { return Find("Car").transform; } }

	/// <summary>
	/// Yaw in degrees from the forward vector: atan2(x, z) is 0 when facing +z and 90 when facing
	/// +x, so a positive change means turning toward +x.
	/// </summary>
	static float Heading() { return (float)(Math.Atan2(Car.forward.x, Car.forward.z) * 180 / Math.PI); }

	/// <summary>
	/// Takes the wait as command text and returns the heading change over that wait.
	/// </summary>
	static float Turn(string seconds)
	{
		float before = Heading();
		Run("wait " + seconds);
		return Heading() - before;
	}

	public DrivingTests() { Play(); }

	[Fact]
	public void PedalsDriveTheCarToItsTopSpeedAndTheBrakesStopAndBackIt()
	{
		float z = Car.position.z;
		Run("click onPress_Acc", "wait 2");
		Assert.InRange(Controller_StaticValues.carSpeed, 35, 45);
		Assert.Equal((int)Controller_StaticValues.carSpeed + " mph", Label(Speedo + "meter_2/text"));
		Assert.Equal("3rd Gear", Label(Speedo + "meter_3/text"));
		Assert.True(Car.position.z > z);
		Run("wait 4");
		Assert.Equal("80 mph", Label(Speedo + "meter_2/text"));
		Assert.Equal("5th Gear", Label(Speedo + "meter_3/text"));
		// The left bar fills to speed over 150, so 80 mph gives 80 / 150 ≈ 0.533, compared to
		// three decimal places.
		Assert.Equal(80f / 150, Find("UI Root/speed_leftBar").GetComponent<UISprite>().fillAmount, 3);
		// After 2.2 s of braking the gear label reads reverse, and a further 0.1 s wait shows the
		// car moving back along z.
		Run("click onRelease_Acc", "click onPress_Brake", "wait 2.2");
		Assert.Equal("R Gear", Label(Speedo + "meter_3/text"));
		z = Car.position.z;
		Run("wait 0.1");
		Assert.True(Car.position.z < z);
		Run("click onRelease_Brake", "click onPress_HB", "wait 0.2");
		Assert.Equal("0 mph", Label(Speedo + "meter_2/text"));
		Assert.Equal("0 Gear", Label(Speedo + "meter_3/text"));
		Assert.Equal(Vector3.zero, Find("Car").rigidbody.velocity);
	}

	[Fact]
	public void TheTiltOrTheStickTurnsTheMovingCarLessAtSpeed()
	{
		Run("tilt 1");
		// Tilt alone does nothing while the car stands still.
		Assert.Equal(0, Turn("0.2"));
		Run("click onPress_Acc", "wait 0.5");
		float slow = Turn("0.5");
		Run("wait 4");
		float fast = Turn("0.5");
		Assert.True(slow > fast && fast > 0);
		Run("click Clicked_Pause", "click Clicked_JoyStick", "click Clicked_Resume", "click onPress_Acc", "stick -1");
		Assert.True(Turn("0.5") < 0);
	}

	[Fact]
	public void DistanceAndCrashesCountTowardsTheFirstAchievementsAndTheNextLicence()
	{
		Vector3 start = Car.position;
		Run("click onPress_Acc", "hit van_B", "hit van_B", "hit Hydrant", "wait 10");
		// Straight-line distance, truncated, so the saved total may be up to one below it.
		int driven = (int)(Car.position - start).magnitude;
		Assert.Equal("Total Distance", Label("UI Root/GamePlay/Stat/header"));
		Assert.InRange(Controller_StaticValues.totalDistance, driven - 1, driven);
		// The panel showed the count at 10 s of play, three frames (about three units) before the wait ended.
		Assert.InRange(int.Parse(Label("UI Root/GamePlay/Stat/data")), driven - 4, driven - 1);
		Run("wait 10");
		Assert.Equal("Total Crash 2", Label("UI Root/GamePlay/Stat/header") + " " + Label("UI Root/GamePlay/Stat/data"));
		// Totals are set just under 990 + 10 and 49 + 1, so one more crash and two seconds of
		// driving should open both achievements.
		Controller_StaticValues.totalDistance = 990;
		Controller_StaticValues.totalCrash = 49;
		Run("hit TrafficCar_2_C", "wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("achie_OpenDistance"));
		Assert.Equal(1, PlayerPrefs.GetInt("achie_OpenCrash"));
		// Restart keeps only the PlayerPrefs file, so a licence count of 2 must have been saved
		// during the run before it.
		Restart();
		Assert.Equal(2, PlayerPrefs.GetInt("totalLicence"));
	}
}

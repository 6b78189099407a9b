/*
 * Loads the race scenes through Play.Start, places objects with the host's pos and vel commands,
 * steps frames, and checks positions, Rigidbody velocity and the MotorCamera statics. Chase gives
 * the point the camera should reach, and Near compares against it within 0.01 units. The tests set
 * MotorCamera.reverse, MotorCamera.afterboost and Time.timeScale directly, and Play.Start resets
 * them for the next test.
 */
using System;
using UnityEngine;
using Xunit;

public class RaceTests
{
	static Vector3 Position(Host host, string name) { return host.Find(name).transform.position; }
	static Vector3 Velocity(Host host) { return host.Find("Player").GetComponent<Rigidbody>().velocity; }
	/// <summary>
	/// The failure message prints the expected position.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.01f, expected.x + "," + expected.y + "," + expected.z); }

	// Where the chase camera settles: 3 units over the bike, then `distance` back along its pitch of 28.955 degrees.
	static Vector3 Chase(Vector3 bike, float distance, float yaw)
	{
		double pitch = 28.955 * Math.PI / 180, turn = yaw * Math.PI / 180;
		// Only the cosine share of the distance lies flat; for distance 5 that is about 4.375, and
		// the sine share, about 2.42, raises the camera to about 5.42 over the bike.
		float back = (float)Math.Cos(pitch) * distance;
		// At yaw 0 the camera sits at minus z; at yaw 90, about 4.375 units toward minus x.
		return bike + new Vector3(-(float)Math.Sin(turn) * back, 3 + (float)Math.Sin(pitch) * distance, -(float)Math.Cos(turn) * back);
	}

	[Fact]
	public void EachKnockoutLevelHidesOneOpponentMore()
	{
		for (int level = 1; level <= 5; level++)
		{
			Host host = Play.Start("pref KnockOutLevel " + level, "load sceneNewEnv", "frames 1");
			// Level 1 keeps bikes 1 to 5 active, level 2 keeps 1 to 4, and levels 5 and up keep
			// only bike 1.
			for (int bike = 1; bike <= 5; bike++) Assert.Equal(bike <= Math.Max(1, 6 - level), host.Find("bike" + bike).active);
		}
	}

	[Fact]
	public void TheChaseCameraFollowsFromBehindAndFromInFrontInReverse()
	{
		// 120 frames let the camera settle before its position is compared.
		Host host = Play.Start("load endlessMode", "frames 120");
		Near(Chase(Position(host, "Player"), 5, 0), Position(host, "Main Camera"));

		host.Find("Player").transform.eulerAngles = new Vector3(0, 90, 0);
		host.Run("frames 120");
		Near(Chase(Position(host, "Player"), 5, 90), Position(host, "Main Camera"));

		// The bike still faces yaw 90, but reverse puts the camera at yaw 270, in front of the
		// bike.
		MotorCamera.reverse = true;
		host.Run("frames 120");
		Near(Chase(Position(host, "Player"), 5, 270), Position(host, "Main Camera"));
	}

	[Fact]
	public void TheCameraComesNearerWhereAColliderStandsBetween()
	{
		// bike1 is placed between the pivot 3 units over the player and the camera, so the camera
		// is pulled in to about 1.15 units instead of 5.
		Host host = Play.Start("load heavybikeGame", "frames 120", "pos bike1 1 4.5 -2", "frames 1");
		Vector3 pivot = Position(host, "Player") + new Vector3(0, 3, 0);
		Assert.InRange((Position(host, "Main Camera") - pivot).magnitude, 1.1f, 1.2f);
	}

	[Fact]
	public void TheCameraStaysPutInSceneNewEnv()
	{
		Host host = Play.Start("load sceneNewEnv", "frames 60");
		Near(new Vector3(1, 6, -5), Position(host, "Main Camera"));
	}

	[Fact]
	public void AfterABoostTheDistanceShrinksToEightAndTimeRunsNormally()
	{
		Host host = Play.Start("load endlessMode", "frames 1");
		MotorCamera camera = host.Find("Main Camera").GetComponent<MotorCamera>();
		camera.distance = 8.2f;
		MotorCamera.afterboost = true;
		Time.timeScale = 0.5f;
		host.Run("frames 2");
		// Starting from 8.2, two frames lower the distance to about 8.1 while time stays at half
		// speed.
		Assert.InRange(camera.distance, 8.09f, 8.11f);
		Assert.Equal(0.5f, Time.timeScale);
		host.Run("frames 4");
		// Once the distance reaches 8, afterboost clears and timeScale returns to 1.
		Assert.InRange(camera.distance, 7.94f, 8f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(MotorCamera.afterboost);
	}

	[Fact]
	public void AFastBikeDodgesToTheOtherHalfOfTheRoad()
	{
		Host host = Play.Start("load endlessMode", "frames 1", "pos bike1 1 0.5 2.3", "vel Player 0 0 13", "frames 1");
		Assert.Equal(1, Position(host, "Player").x);
		Play.Run(host, "vel Player 0 0 14", "frames 1");
		// The dodge starts between speeds 13 and 14. The player and eventPoint both move from x 1
		// to x 3, the other half of the road.
		Assert.Equal(3, Position(host, "Player").x);
		Assert.Equal(3, Position(host, "eventPoint").x);
		// With the opponent moved to x 3, the same speed sends the player back to x 1.
		Play.Run(host, "pos bike1 3 0.5 2.3", "vel Player 0 0 14", "frames 1");
		Assert.Equal(1, Position(host, "Player").x);
	}

	[Fact]
	public void AnOpponentAheadSlowsTheBikeWhileTheRaceRuns()
	{
		Host host = Play.Start("load endlessMode", "frames 1", "pos bike1 1 0.5 4", "vel Player 0 0 12", "frames 1");
		// An opponent 4 units ahead at speed 12 cuts the speed to 2 without a lane change, and the
		// next frame keeps it there.
		Assert.Equal(2, Velocity(host).z);
		Assert.Equal(1, Position(host, "Player").x);
		host.Run("frames 1");
		Assert.Equal(2, Velocity(host).z);

		// Setting crash stops the slowdown, so speed 12 stays.
		host.Find("Player").GetComponent<PlayerControl>().crash = true;
		Play.Run(host, "vel Player 0 0 12", "frames 1");
		Assert.Equal(12, Velocity(host).z);
	}

	[Fact]
	public void OffTheGroundTheLookAheadRayTiltsDown()
	{
		// Near ground level, bike1 at y -0.3 does not slow the bike.
		Host host = Play.Start("load endlessMode", "frames 1", "pos bike1 1 -0.3 3.5", "vel Player 0 0 12", "frames 1");
		Assert.Equal(12, Velocity(host).z);
		// Lifted to y 3 with bike1 at y 2, the player is slowed, so the ray looks down from the
		// air.
		Play.Run(host, "pos Player 1 3 0", "pos bike1 1 2 3.5", "frames 1");
		Assert.Equal(2, Velocity(host).z);
	}
}

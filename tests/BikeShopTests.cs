/*
 * xUnit tests that drive the bike shop scene through Host commands, as a player would. Each test
 * starts a Host through Play with preference commands, loads "bikeSelectLevel 2", taps GUI points
 * and runs frames. It then checks the lines GUI.drawn recorded, the PlayerPrefs values and file,
 * Application.loadedLevelName and object positions. A tap's click lands in OnGUI on its release
 * frame, and a level queued in that frame loads at the frame's end, so a level check can follow a
 * tap directly.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class BikeShopTests
{
	/// <summary>
	/// Price of bike N at index N - 1; bike 1 is free.
	/// </summary>
	static readonly int[] prices = { 0, 4000, 6000, 8000, 13000, 18000, 23000, 28000, 33000, 40000 };

	static Host Shop(params string[] prefs)
	{
		Host host = Play.Start(prefs);
		Play.Run(host, "load bikeSelectLevel 2", "frames 1");
		return host;
	}

	/// <summary>
	/// In a button line (kind, style, background, quoted text, x, y, width, height), word 4 is the
	/// rect's x, but only while the text holds no space.
	/// </summary>
	static float X(string style) { return float.Parse(Play.Drawn(style).Split(' ')[4], CultureInfo.InvariantCulture); }
	/// <summary>
	/// Matches the whole drawn line, position included, so moving or resizing the price label
	/// breaks every price check.
	/// </summary>
	static bool Price(int price) { return GUI.drawn.Contains("label labels \"$ " + price + "\" 140.8 33.8 128 128"); }

	[Fact]
	public void BrowsingStepsThroughTheTenBikesWithTheirPricesAndButtons()
	{
		// Cash 5000 with bike 3 owned gives: bike 1 free and bike 3 owned show play, bike 2 at
		// 4000 shows buy, and bikes 4 to 10 cost more than 5000, so they show buyLock with
		// insufficientCredit.
		Host host = Shop("pref cash 5000", "pref bike3 true");
		for (int bike = 1; bike <= 10; bike++)
		{
			// The extra frame redraws the shop after the click on the release frame changed the
			// bike.
			if (bike > 1) Play.Run(host, "tap 1150 350", "frames 1");
			Assert.True(Price(prices[bike - 1]));
			Assert.Contains("label labels \"$ 5000\"", Play.Drawn("labels"));
			Assert.NotNull(Play.Drawn("ac" + bike));
			Assert.Equal(bike > 1, Play.Drawn("backBtn") != null);
			Assert.Equal(bike < 10, Play.Drawn("nextBtn") != null);
			string button = bike == 1 || bike == 3 ? "play" : bike == 2 ? "buy" : "buyLock";
			Assert.NotNull(Play.Drawn(button));
			Assert.Equal(button == "buyLock", Play.Drawn("insufficientCredit") != null);
		}
		// 400 frames of 1/60 s give the camera time to settle at bike 10 plus the (3.5, 2.5, 0)
		// offset that Host uses for the buy ray.
		host.Run("frames 400");
		Vector3 camera = host.Find("Main Camera").transform.position - host.Find("bike10").transform.position;
		Assert.True((camera - new Vector3(3.5f, 2.5f, 0)).magnitude < 0.01f);

		Play.Run(host, "tap 120 350", "frames 1");
		Assert.True(Price(33000));
	}

	[Fact]
	public void BuyingTheFacedBikeSpendsTheCashAndSavesBoth()
	{
		Host host = Shop("pref cash 5000");
		// The 120 frames let the camera reach bike 2 before the buy tap, since the buy ray starts
		// at the camera; 5000 - 4000 leaves 1000 in cash.
		Play.Run(host, "tap 1150 350", "frames 120", "tap 1150 670", "frames 1");
		Assert.Equal("true", PlayerPrefs.GetString("bike2"));
		Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
		Assert.Contains("cash\tint\t1000", File.ReadAllText(PlayerPrefs.file));
		Assert.NotNull(Play.Drawn("play"));

		// Bike 3 costs 6000, more than the 1000 left, so nothing is saved and the lock button
		// shows.
		Play.Run(host, "tap 1150 350", "frames 120", "tap 1150 670", "frames 1");
		Assert.Equal("", PlayerPrefs.GetString("bike3"));
		Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
		Assert.NotNull(Play.Drawn("buyLock"));
	}

	[Fact]
	public void PlayLaysTheModeCardsThatSlideBothWays()
	{
		Host host = Shop();
		Play.Run(host, "tap 1150 670", "frames 1");
		Assert.Equal(new[] { 153.6f, 678.4f, 1280f }, new[] { X("endless"), X("knockout"), X("timeMode") });
		Play.Run(host, "tap 100 670", "frames 1");
		Assert.Null(Play.Drawn("endless"));
		Assert.NotNull(Play.Drawn("play"));

		// The tap at (1200, 330) slides the cards one slot left; the ranges allow about 12 px
		// still to go after 90 frames.
		Play.Run(host, "tap 1150 670", "tap 1200 330", "frames 90");
		Assert.InRange(X("endless"), -460, -448);
		Assert.InRange(X("knockout"), 142, 153.6f);
		Assert.InRange(X("timeMode"), 666, 678.4f);
		Play.Run(host, "tap 70 330", "frames 90");
		Assert.InRange(X("endless"), 153.6f, 166);
		Assert.InRange(X("knockout"), 678.4f, 690);
		Assert.InRange(X("timeMode"), 1280, 1291);
	}

	[Fact]
	public void TheKnockoutAndTimedCardsStartTheirOwnRaces()
	{
		Host host = Shop("pref score 7");
		// The tap's own frame ends by loading the queued level; bikerMesh and bikeMesh take the
		// texture names Host gave bike 1's renderers.
		Play.Run(host, "tap 1150 670", "tap 900 300");
		Assert.Equal("sceneNewEnv", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("KnockOutLevel"));
		Assert.Equal("rider1", PlayerPrefs.GetString("bikerMesh"));
		Assert.Equal("body1", PlayerPrefs.GetString("bikeMesh"));
		Assert.Equal(0, PlayerPrefs.GetInt("score"));

		// After the slide, the card at x 900 is the timed one: it loads endlessMode with levels 1,
		// while the endless card sets levels 0.
		Play.Run(host, "load bikeSelectLevel 2", "frames 1", "tap 1150 670", "tap 1200 330", "frames 90", "tap 900 300");
		Assert.Equal("endlessMode", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void TheEndlessCardAndTheHeavyBikesLoadTheirScenes()
	{
		Host host = Shop("pref bike3 true", "pref levels 1");
		Play.Run(host, "tap 1150 670", "tap 400 300");
		Assert.Equal("endlessMode", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("levels"));

		// Two next taps reach bike 3, a heavy bike that Host builds with no bike_body child, so
		// bikeMesh still reads body1.
		Play.Run(host, "load bikeSelectLevel 2", "frames 1", "tap 1150 350", "tap 1150 350", "frames 1", "tap 1150 670", "tap 900 300");
		Assert.Equal("heavyBikeEnvoirment", Application.loadedLevelName);
		Assert.Equal("rider3", PlayerPrefs.GetString("bikerMesh"));
		Assert.Equal("body1", PlayerPrefs.GetString("bikeMesh"));
	}

	[Fact]
	public void EscapeOrBackReturnsToTheMenuWithoutASecondInterstitial()
	{
		Host host = Play.Start("frames 1", "tap 1100 540", "frames 1");
		Assert.True(host.Find("Main Camera").audio.isPlaying);
		Play.Run(host, "key Escape", "frames 1");
		Assert.Equal("mainMenu3", Application.loadedLevelName);
		Assert.False(AdsManager.SharedObject().interstitialShowing);

		// After the tap at (100, 440) on the menu, the shop's music no longer plays.
		Play.Run(host, "tap 100 440", "tap 1100 540", "frames 1");
		Assert.False(host.Find("Main Camera").audio.isPlaying);
		Play.Run(host, "tap 100 670");
		Assert.Equal("mainMenu3", Application.loadedLevelName);
	}
}

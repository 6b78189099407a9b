/*
 * Drives the main menu through Play.Start and the host's text commands (frames, tap, hold, key,
 * pref, load), then checks what the last frame drew, the music and listener volume, the shared ad
 * flags, saved prefs and console output. Each test starts from Play.Start, which deletes the prefs
 * file and resets the static state, so no test depends on another. Taps and holds are coordinates
 * in the 1280 by 720 host.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	static AdsManager Ads { get { return AdsManager.SharedObject(); } }

	[Fact]
	public void OpeningShowsTitleButtonsBannerAndTheInterstitialOncePerRun()
	{
		Host host = Play.Start("frames 1");
		Assert.NotNull(Play.Drawn("Title"));
		Assert.Equal(6, Play.Buttons());
		Assert.Contains("button sound bt_sound", Play.Drawn("sound"));
		Assert.True(host.Find("BgMusic").audio.isPlaying);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Ads.bannerShowing && Ads.interstitialShowing);

		// Play.Start sets MainMenuScript.showInterstitial back to true, so reloading the menu in
		// the same run must leave the cleared flag false.
		Ads.interstitialShowing = false;
		Play.Run(host, "load mainMenu3", "frames 1");
		Assert.False(Ads.interstitialShowing);
	}

	[Fact]
	public void OpeningWithSoundOffPausesTheMusic()
	{
		// The pref is written before the menu scene is loaded again, so the menu reads SoundOff 1
		// as it opens.
		Host host = Play.Start("pref SoundOff 1", "load mainMenu3", "frames 1");
		Assert.False(host.Find("BgMusic").audio.isPlaying);
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("button sound bt_soundoff", Play.Drawn("sound"));
	}

	[Fact]
	public void SoundButtonTogglesTheMusicAndTheChoiceHoldsAfterARestart()
	{
		// The tap at 100,440 turns the sound off. Saving writes the choice to the prefs file, and
		// the new Host stands for a restart that must read it back.
		Play.Start("frames 1", "tap 100 440");
		PlayerPrefs.Save();
		Host host = new Host(1280, 720);
		host.Run("frames 1");
		Assert.False(host.Find("BgMusic").audio.isPlaying);
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("button sound bt_soundoff", Play.Drawn("sound"));

		// A second tap on the same spot turns the music back on and stores SoundOff as 0.
		host.Run("tap 100 440");
		Assert.True(host.Find("BgMusic").audio.isPlaying);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOff"));
		Assert.Contains("button sound bt_sound", Play.Drawn("sound"));
	}

	[Fact]
	public void PlayOpensTheBikeShopAndHidesTheAds()
	{
		Play.Start("frames 1", "tap 1100 540");
		Assert.Equal("bikeSelectLevel 2", Application.loadedLevelName);
		Assert.False(Ads.bannerShowing || Ads.interstitialShowing);
		Assert.Contains("spinner started", Play.Out.ToString());
	}

	[Fact]
	public void RateMoreGamesAndShareOpenTheStore()
	{
		// Rate, more games and share are tapped in one run; Contains checks each printed line
		// regardless of order.
		Play.Start("frames 1", "tap 1100 440", "tap 100 520", "tap 1150 350");
		string printed = Play.Out.ToString();
		Assert.Contains("open URL market://details?id=com.examplegames.bikeracing", printed);
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=Example+Games+Studio", printed);
		Assert.Contains("share: Real Bike Attack Race https://play.google.com/store/apps/details?id=com.examplegames.bikeracing", printed);
	}

	[Fact]
	public void HelpCoversTheMenuUntilATapOrEscape()
	{
		Host host = Play.Start("frames 1", "tap 100 350", "frames 1");
		// While help is open, the frame draws only the full-screen help texture, and the banner is
		// hidden.
		Assert.Equal("texture helpTexture \"\" 0 0 1280 720", Assert.Single(GUI.drawn));
		Assert.False(Ads.bannerShowing);

		Play.Run(host, "tap 640 600");
		Assert.Equal(6, Play.Buttons());

		// Escape closes help without opening the quit dialog.
		Play.Run(host, "tap 100 350", "key Escape");
		Assert.Equal(6, Play.Buttons());
		Assert.Null(Play.Drawn("QuitMenuTexture"));
	}

	[Fact]
	public void EscapeOpensTheQuitDialogWithAPulsingAdButton()
	{
		const string storePage = "open URL https://play.google.com/store/apps/details?id=com.examplegames.bikeracing";
		// Before Escape, holding the top centre for three frames must not open the store.
		Host host = Play.Start("frames 1", "hold 640 20 3", "frames 1");
		Assert.DoesNotContain(storePage, Play.Out.ToString());

		Play.Run(host, "key Escape", "hold 640 20 3");
		// Single means the held ad button opens the store once, not once per frame.
		Assert.Single(Play.Out.ToString().Split('\n'), line => line.Trim() == storePage);
		Assert.NotNull(Play.Drawn("pauseaddtexture"));
		Assert.NotNull(Play.Drawn("QuitMenuTexture"));
		Assert.Equal(0, AudioListener.volume);
		List<string> sizes = new List<string>();
		// Records the drawn pause ad button on each of 130 frames to find the frames where its
		// drawn size changes.
		for (int frame = 0; frame < 130; frame++)
		{
			host.Run("frames 1");
			sizes.Add(Play.Drawn("pauseaddbutton"));
		}
		List<int> swaps = Enumerable.Range(1, 129).Where(frame => sizes[frame] != sizes[frame - 1]).ToList();
		Assert.True(swaps.Count >= 2);
		// Consecutive changes must be 30 or 31 frames apart, so the button pulses at a steady
		// rate.
		Assert.All(swaps.Zip(swaps.Skip(1)), pair => Assert.InRange(pair.Second - pair.First, 30, 31));

		// The tap at 800,400 closes the dialog and brings the volume back to 1.
		Play.Run(host, "tap 800 400", "frames 1");
		Assert.Null(Play.Drawn("QuitMenuTexture"));
		Assert.Equal(1, AudioListener.volume);

		// The tap at 450,400 quits and leaves KnockOutLevel at 1.
		Play.Run(host, "key Escape", "tap 450 400");
		Assert.Equal(1, PlayerPrefs.GetInt("KnockOutLevel"));
		Assert.True(host.quit);
	}

	[Fact]
	public void AHeldButtonIsDrawnLargerUntilTheFingerIsUp()
	{
		Host host = Play.Start("frames 1", "hold 1100 440");
		// Held, the width grows from 256 to 281.6 and the left edge moves from 1036.8 to 1024,
		// which is half the width gain of 25.6.
		Assert.Equal("button rateUs - \"\" 1024 410.4 281.6 71.2", Play.Drawn("rateUs"));
		host.Run("frames 1");
		Assert.Equal("button rateUs - \"\" 1036.8 417.6 256 64.8", Play.Drawn("rateUs"));
	}
}

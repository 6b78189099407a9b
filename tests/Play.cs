using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's scripts share the engine's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the host as a fresh install in a new run, and reads what it shows.</summary>
static class Play
{
	public static StringWriter Out;

	public static Host Start(params string[] commands)
	{
		File.Delete(PlayerPrefs.file);
		MainMenuScript.showInterstitial = true;
		AdsManager.SharedObject().bannerShowing = AdsManager.SharedObject().interstitialShowing = false;
		Time.timeScale = AudioListener.volume = 1;
		Application.quitRequested = MotorCamera.reverse = MotorCamera.afterboost = false;
		Out = new StringWriter();
		Console.SetOut(Out);
		Host host = new Host(1280, 720);
		Run(host, commands);
		return host;
	}

	public static void Run(Host host, params string[] commands)
	{
		foreach (string command in commands) host.Run(command);
	}

	/// <summary>The line that the last frame drew for this texture or style, or null.</summary>
	public static string Drawn(string name) { return GUI.drawn.FirstOrDefault(line => line.Split(' ')[1] == name); }

	public static int Buttons() { return GUI.drawn.Count(line => line.StartsWith("button")); }
}

// Stand-in for the phone's share sheet: prints what it would be handed.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url) { Debug.Log("share: " + title + " " + url); }
}

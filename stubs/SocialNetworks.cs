// Stand-in for the native share plug-in: prints what would be shared.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url) { Debug.Log("Share: " + title + " " + url); }
}

/*
 * Stand-in for the phone's share sheet (a device service, not rebuilt): the share is written to
 * the host's output.
 */
using UnityEngine;

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
	{
		Engine.Log.Add("share: " + caption + " | " + message + " | image " + (texture != null ? texture.name : "none"));
	}
}

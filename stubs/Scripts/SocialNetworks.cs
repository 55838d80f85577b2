// Stand-in for the device's share sheet (outside code, not its source): it prints what is shared.
using UnityEngine;

public class SocialNetworks
{
	public static void ShareURL (string title, string url)
	{
		Debug.Log ("[share] " + title + " " + url);
	}
}

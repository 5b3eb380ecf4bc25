// Stand-in for the Facebook share kit, a sign-in service: it prints the share it would post.
using UnityEngine;

public class FBMainMenu
{
	public static FBMainMenu Instance = new FBMainMenu();

	public void ShareLevelCompleteNormal()
	{
		Debug.Log("Shared on Facebook: level complete");
	}
}

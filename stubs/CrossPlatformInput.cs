// Stand-in for the cross-platform input library: its axes are the engine's.
using UnityEngine;

public static class CrossPlatformInput
{
	public static float GetAxis(string name)
	{
		return Input.GetAxis(name);
	}
}

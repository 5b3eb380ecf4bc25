// Stand-in for Unity Ads, an ad service: ready once initialized, and every video plays blank to its end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized;

		public static void Initialize(string appId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return isInitialized;
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("Video ad " + placementId + " played");
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}

// Stand-in for the publisher's ad and cross-promotion kit, an ad service: it prints the ads, toasts and promotion
// buttons it would show, and no ad or promotion once the no-ads purchase has set NoAdsDone to "true".
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static string MENU_page = "MENU";
	public static string INGAME_page = "INGAME";
	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE";
	public static string LEVELFAIL_page = "LEVELFAIL";
	public static string NoAdsDone = "NoAdsDone";
	// This stand-in stands for the phone build.
	public static bool ForMobile = true;

	void Awake()
	{
		mee = this;
	}

	internal static bool AdsOn()
	{
		return PlayerPrefs.GetString(NoAdsDone) != "true";
	}

	public void runActions(string page, int count)
	{
		if (AdsOn())
			Debug.Log("Ad shown on the " + page + " page");
	}

	public void jarToast(string text)
	{
		Debug.Log("Toast: " + text);
	}
}

public class ExitPanel : MonoBehaviour
{
	public static ExitPanel mee;
	// No exit panel is shown.
	public bool active;

	void Awake()
	{
		mee = this;
	}
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake()
	{
		mee = this;
	}

	public void ShoweButtons()
	{
		if (gameConfigs.AdsOn())
			Debug.Log("Promotion buttons shown");
	}

	public void HideButtons()
	{
		Debug.Log("Promotion buttons hidden");
	}
}

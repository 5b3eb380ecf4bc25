/*
 * Holds the Google Play Games IDs and sign-in state as statics, keeps a collection-count array in
 * PlayerPrefsX, and routes requests to show the leaderboard, achievements or saved games. Each
 * Show method opens its screen when signed in; otherwise it sets a GameConfigs2015 flag and starts
 * authentication. The success handler then reads those flags and calls the same Show methods,
 * which clear them. Start subscribes the authentication handlers and OnDisable removes them.
 */
using UnityEngine;
using Prime31;
using System.Text;




public class GSConfig : MonoBehaviour {

	private static GSConfig obj;

	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID"; 

	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	  public static string[] Ach_all = new string[0];


	
	public static bool isSignG = false;

	public static int[] objCollectList = new int[18];
	public static int[] UnlockAchievementLevel = {5,10,20,40,50,75,90,101,125,150};
	public static int[] UnlockAchievementPowerups = {50,75,50,5,75};
	public static int[] UnlockAchievementUseBoosters = {1,3,4,1,4};



	
	void Awake()
	{ obj=this; }

	void Start () 
	{	
		Debug.Log ("------- GSCOnfig start::" + objCollectList.Length);

		print ("------- GSCOnfig start 11::" + objCollectList.Length);
		// When the stored array has no elements, the in-memory 18-entry default is saved instead;
		// otherwise the stored array replaces it, whatever its length.
		if (PlayerPrefsX.GetIntArray("objCollectedCount").Length > 0) 
		{
			Debug.Log ("--GSConfig already have data");                                 
			objCollectList = PlayerPrefsX.GetIntArray("objCollectedCount");		
		}
		else
		{
			Debug.Log ("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray("objCollectedCount",objCollectList);
		}

		print ("------- GSCOnfig start 22::" + objCollectList.Length);
		// These subscriptions are paired with the removals in OnDisable so a disabled object stops
		// receiving sign-in results.
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += HandleAuthenticationFailedEvent;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}



	void OnDisable()
	{
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= HandleAuthenticationFailedEvent;
	}
	
	private void authenticationSucceededEvent(string param)
	{
		// Several flags can be set at once, so one successful sign-in may open more than one
		// screen in this order.
		isSignG = true;
		// Opens the screen that was asked for before sign-in.
		if(GameConfigs2015.ShowLeaderBoardsOnSignIn)
			ShowLeaderBoard();
		if(GameConfigs2015.ShowAchievementsOnSignIn)
			ShowAchievements();
		if(GameConfigs2015.ShowSavedGamessOnSignIn)
			ShowSavedGames();
	}
	
	//Sign Failed//
	private void HandleAuthenticationFailedEvent(string param)
	{
		Debug.Log("Sign in failed GPG");
		isSignG = false;
		
	}



	/// <summary>
	/// Thresholds are cumulative: a TotalScore of 12000 passes the 3000, 5000 and 10000 checks and
	/// unlocks ACH_1 to ACH_3. Every call repeats the unlock requests for all thresholds already
	/// passed. Nothing happens unless gameConfigs.ForMobile is true.
	/// </summary>
	public static void CheckAchievments()
	{
		if(gameConfigs.ForMobile)
		{
			if (PlayerPrefs.GetInt("TotalScore")  >= 3000) { 
				
				PlayGameServices.unlockAchievement(ACH_1, true);
			}
			if (PlayerPrefs.GetInt("TotalScore")  >= 5000) { 

				PlayGameServices.unlockAchievement(ACH_2, true);
			}
			if (PlayerPrefs.GetInt("TotalScore")  >= 10000) { 
				
				PlayGameServices.unlockAchievement(ACH_3, true);
			}
			if (PlayerPrefs.GetInt("TotalScore")  >= 15000) 
			{ 
				PlayGameServices.unlockAchievement(ACH_4, true);
			}
			if (PlayerPrefs.GetInt("TotalScore")  >= 20000) 
			{ 
				PlayGameServices.unlockAchievement(ACH_5, true);
			
			}


		}
	}

	/**************************************Leaderboard and Achivements ************************************************/
	
	public static void ShowAchievements()
	{
		if (PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			PlayGameServices.showAchievements();
			
		}
		else
		{
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			PlayGameServices.authenticate();

		}
		
	}
	
	public static void ShowLeaderBoard()
	{
		if (PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
			PlayGameServices.showLeaderboard(LeaderBoardID);
		} 
		else 
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			PlayGameServices.authenticate();
			
		}
	}
	
	
	

	public static void checkResqueAndBlockersAchievements()
	{
		
	}

	public static void ShowSavedGames()
	{
		if (PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowSavedGamessOnSignIn = false;

			PlayGameServices.showSnapshotList(5, "Saved Game Progress..", false, false);

			// Uses the same key that SaveMyDataSavedGames writes to.
			PlayGameServices.loadSnapshot("trainsimSavedKey"); 


		} 
		else 
		{
			GameConfigs2015.ShowSavedGamessOnSignIn = true;
			PlayGameServices.authenticate();
			
		}
	}

	/***** Cloud Save Data ****/
	
	public static void SaveMyDataSavedGames()
	{
		// Values are joined as distance_coins_gems, each defaulting to 1 when unset; for example
		// 250, 40 and 3 become "250_40_3" before UTF-8 encoding.
		string line = PlayerPrefs.GetInt("bestDistance",1) +"_"+ PlayerPrefs.GetInt("totalCoins",1)+"_"+ PlayerPrefs.GetInt("totalGems",1) ;
		
		byte[] cloudData = Encoding.UTF8.GetBytes(line);
		
		
		// The description repeats the same three values in readable form. A conflict between
		// snapshots keeps the most recently modified one.
		PlayGameServices.saveSnapshot("trainsimSavedKey",true,cloudData, PlayerPrefs.GetInt("bestDistance",1)+" Best Distance, "+PlayerPrefs.GetInt("totalCoins",1)+" Coins, "+ PlayerPrefs.GetInt("totalGems",1)+" Total Gems", 
		                              GPGSnapshotConflictPolicy.MostRecentlyModified);
	}
	
	
	
	
	/**************************************Leaderboard and Achivements End ************************************************/
}

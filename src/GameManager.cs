/*
 * Runs a level scene. It counts kills against LevelTarget and shows the kill and score HUD. When
 * enough kills are made without TimeManager reporting failure, it saves unlock progress and loads
 * the next scene. Start resets the static counters that Enemy increments, so each level begins at
 * zero.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public int LevelTarget;
	public int CurrentLevel;
	public static int TargetsFinished;
	public static bool LevelCompleted;
	
	public GUIText ScoreHUD;
	public GUIText CounterText;
	public GUITexture CongratsBoard;
	public GUITexture NextButton;
	public GameObject WishBoard;
	public GameObject Controlls;
	/// <summary>
	/// Static copy of LevelTarget, set in Start and readable without an instance.
	/// </summary>
	public static int TargetRef;


	public enum EnemyType
	{
		Male,
		Female,
		OldMan,
		Robocroc,
	};
	public EnemyType enemytype;
	
	public static GameManager instance;
	/// <summary>
	/// Reference resolution that GuiTextureSizer scales sizes from.
	/// </summary>
	float buildTexPageWidth = 1280;
	float buildTexPageHeight = 800;
	
	void Start()
	{
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.INGAME_page,2);
		}
		instance=this;
		if(GameObject.Find("AdsFreebutton")){
			GameObject.Find("AdsFreebutton").SetActive(false);
		}
		AudioSource.PlayClipAtPoint(Resources.Load("INSTRUCTION PAGE_B4PLAY AREA") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
		TargetRef=LevelTarget;
		CounterText=GameObject.Find("CounterText").GetComponent<GUIText>();
		// Restores normal time, since FinishLevel sets it to 0 before loading another scene.
		Time.timeScale = 1;
		WishBoard.gameObject.SetActive(false);
		TargetsFinished=0;
		LevelCompleted=false;
		
		AssignCurrentLevel();
		// GameWin reads this key to compute its bonus.
		PlayerPrefs.SetInt("Level",CurrentLevel);
		
		Controlls=GameObject.Find("Controlls");
		
		GuiTextureSizer(CongratsBoard,842,433);
		GuiTextureSizer(NextButton,84,83);
		ScoreHUD=GameObject.Find("ScoreHUD").GetComponent<GUIText>();
		CongratsBoard.transform.position=new Vector3(0.2f,0.2f,0);
		NextButton.transform.position=new Vector3(0.5f,0.2f,1);
		
		// Font size is 1.5% of screen width: 1280 px gives 19.2, rounded to 19.
		ScoreHUD.fontSize=Mathf.RoundToInt((Screen.width*0.015f));
		CounterText.fontSize=Mathf.RoundToInt((Screen.width*0.015f));
		
	}
	
	void Update()
	{
		if(TargetsFinished>=LevelTarget && TimeManager.LevelFailed==false)
		{
			// The condition stays true on later frames, so Invoke is called again each frame. The
			// first call fires after 1.6 s and loads a new scene.
			Invoke("FinishLevel",1.6f);
			LevelCompleted=true;
			Debug.Log("Level Complete");
		}
		
		InputActions();
	}
	
	void InputActions()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
				// The Next button does nothing until the level is completed.
				if(LevelCompleted==true)
				{
					Time.timeScale = 1;
					Application.LoadLevel("LevelComplete");
				}
			}
		}
	}
	
	void AssignCurrentLevel()
	{
		// The level number is the scene name after its first five characters: a scene named Level7
		// gives 7. Any other remainder makes int.Parse throw.
		CurrentLevel=int.Parse(Application.loadedLevelName.Substring(5));
		Debug.Log ("Curr Level Is _"+CurrentLevel);
	}
	
	void FinishLevel()
	{
		Time.timeScale=0;
		Controlls.gameObject.SetActive(false);
		// This only ever raises the unlock count. Finishing level 3 with 5 unlocked leaves 5; with
		// 3 unlocked it sets 4.
		if(CurrentLevel+1>PlayerPrefs.GetInt("LevelsUnlocked"))
		{
			PlayerPrefs.SetInt("LevelsUnlocked",CurrentLevel+1);
		}		


		// Level 15 leads to GameWin instead of LevelComplete.
		if(CurrentLevel!=15)
		{
		Application.LoadLevel("LevelComplete");
		}	
		else
		{
		Application.LoadLevel("GameWin");
		}
	}
	
	void OnGUI()
	{
		CounterText.text="Kills :"+TargetsFinished.ToString()+"/"+LevelTarget.ToString();
		ScoreHUD.text="Score:"+PlayerPrefs.GetInt("LevelScore").ToString();
	}
	
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		// Width and height scale from 1280×800 to the screen: on 1920×1200 an 842×433 texture
		// becomes 1263×649.5 px. It is drawn from the object's position.
		guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height* (textureHeight/buildTexPageHeight));
	}
}

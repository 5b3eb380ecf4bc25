/*
 * Shows the end-of-level results. Start reads the finished level from PlayerPrefs, adds that
 * level's score plus a random bonus to the stored running total, fills the three score texts,
 * scales and slides every panel into place, and submits the new total to the leaderboard. Timed
 * Invoke calls then check achievements and run the level-complete actions. Each frame Update polls
 * Escape and left clicks on the button rectangles. The Next button writes the following level back
 * to the "Level" key before leaving.
 */
using UnityEngine;
using Prime31;

public class LevelComplete : MonoBehaviour
{
	/// <summary>
	/// Read once in Start from the "Level" key; NextLevel is one above it and is what the Next
	/// button stores.
	/// </summary>
	private int CurrentLevel;
	private int NextLevel;
	
	public GUITexture NextButton;
	public GUITexture Title;
	public GUITexture Board;
	public GUITexture MGames;
	public GUITexture Share;
	public GUITexture LBoard;
	public GUITexture Achieve;
	public GUITexture Home;
	public GUITexture Replay;
	
	
	public GUIText ScoreText;
	public GUIText TotalScore;
	public GUIText BonusScore;
	
	private int Bonus;
	private float buildTexPageWidth = 1280; //your build texture page width(size)
	private float buildTexPageHeight = 800; //your build texture page height(size)
	
	void Start()
	{	
		
		// Time.timeScale persists across scene loads, so it is set back to normal speed here.
		Time.timeScale= 1.0f;
		CurrentLevel = PlayerPrefs.GetInt("Level");
		NextLevel = CurrentLevel + 1;
		
		// Random.Range with ints excludes the upper bound, so the multiplier is 4 or 5: level 3
		// gives a bonus of 120 or 150.
		Bonus = CurrentLevel * 10 * Random.Range(4, 6);
		
		// The total grows by the level score plus the bonus each time this scene starts, and the
		// texts below read it back after this write.
		PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("LevelScore")+Bonus);
		
		ScoreText.text = "Level Score  : "+PlayerPrefs.GetInt("LevelScore").ToString();
		TotalScore.text = "Total Score   : "+ PlayerPrefs.GetInt("TotalScore").ToString();
		BonusScore.text = "Bonus           : "+Bonus.ToString();
		
		
		GuiTextureSizer(Board,922,604);
		GuiTextureSizer(Title,676,97);
		GuiTextureSizer(NextButton,84,83);
		
		GuiTextureSizer(LBoard,84,83);
		GuiTextureSizer(Achieve,84,83);
		GuiTextureSizer(NextButton,84,83);
		GuiTextureSizer(MGames,84,83);
		GuiTextureSizer(Share,84,83);
		GuiTextureSizer(Home,84,83);
		GuiTextureSizer(Replay,84,83);
		
		
		// Font size follows screen width only: a 1280-wide screen gives 53.76, rounded to 54.
		ScoreText.fontSize = Mathf.RoundToInt(Screen.width*0.042f);
		BonusScore.fontSize = Mathf.RoundToInt(Screen.width*0.042f);
		TotalScore.fontSize = Mathf.RoundToInt(Screen.width*0.042f);
		GameObject.Find("TitleText").GetComponent<GUIText>().fontSize = Mathf.RoundToInt(Screen.width*0.042f);
		
		
		
		// GUITexture positions are normalized screen coordinates, so x and y are fractions of the
		// screen. The delays stagger the arrivals, and the Next button lands last at 0.4 seconds.
		iTween.MoveTo(Board.gameObject, iTween.Hash( "x",0.14,"y",0.13,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Title.gameObject, iTween.Hash( "x",0.25,"y",0.73,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(MGames.gameObject, iTween.Hash( "x",0.76,"y",0.16,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(NextButton.gameObject, iTween.Hash( "x",0.48,"y",0.16,"time",0.1,"delay",0.4,"easetype","spring"));
		iTween.MoveTo(Share.gameObject, iTween.Hash( "x",0.62,"y",0.16,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Home.gameObject, iTween.Hash( "x",0.19,"y",0.16,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Replay.gameObject, iTween.Hash( "x",0.34,"y",0.16,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(LBoard.gameObject, iTween.Hash( "x",0.05,"y",0.75,"time",0.1,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(Achieve.gameObject, iTween.Hash( "x",0.88,"y",0.75,"time",0.1,"delay",0.2,"easetype","spring"));
		
		
		iTween.MoveTo(ScoreText.gameObject, iTween.Hash( "x",0.3,"y",0.63,"time",0.1,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(TotalScore.gameObject, iTween.Hash( "x",0.3,"y",0.33,"time",0.1,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(BonusScore.gameObject, iTween.Hash("x",0.3,"y",0.48,"time",0.1,"delay",0.2,"easetype","spring"));
		

		
		
		
		// Submits the accumulated total, not the level score.
		PlayGameServices.submitScore (GSConfig.LeaderBoardID, PlayerPrefs.GetInt("TotalScore"), string.Empty);
		
		// Invoke finds methods by name, so renaming acchivement or LevelComAd silently stops these
		// calls.
		Invoke("acchivement",1);
		
		Invoke("LevelComAd",0.75f);
	}
	
	void LevelComAd(){
	
		print (" add in Level complete");
	
		if(gameConfigs.mee) {
			
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page,2);
		}
	}
	
	void acchivement()
	{
		GSConfig.CheckAchievments();
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("CrocSelection");
		}
		
		InputActions();
	}
	
	void InputActions()
	{
		// Each button is tested separately against the click position in pixels, so one click
		// inside overlapping rectangles would trigger each of them.
		if(Input.GetMouseButtonDown(0))
		{
			// Stores the next level as the current one so the following scenes read it, and sets
			// Loading.intoGame before leaving.
			if(NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
				Loading.intoGame = true;
				PlayerPrefs.SetInt("Level",NextLevel);
				Application.LoadLevel("CrocSelection");
			}
			
			if(Replay.GetScreenRect().Contains(Input.mousePosition))
			{
				// Replay reloads the current level: NextLevel is one above it, so subtracting one
				// gives it back.
				NextLevel-=1;
				Application.LoadLevel("Level"+NextLevel.ToString());
			}
			
			if(Home.GetScreenRect().Contains(Input.mousePosition))
			{
				NextLevel-=1;
				Application.LoadLevel("Menu");
			}
			
			if(MGames.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.OpenURL("market://search?q=pub:Northwind Studio");
			}
			
			if(Share.GetScreenRect().Contains(Input.mousePosition))
			{
				FBMainMenu.Instance.ShareLevelCompleteNormal ();
			}
			
			if(LBoard.GetScreenRect().Contains(Input.mousePosition))
			{
				GSConfig.ShowLeaderBoard();
			}
			
			if(Achieve.GetScreenRect().Contains(Input.mousePosition))
			{
				GSConfig.ShowAchievements();
			}
		}
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		// Scales a size given in 1280x800 layout pixels to this screen: 84x83 on a 1920x1080
		// screen becomes 126 by about 112.
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width* (textureWidth/buildTexPageWidth), Screen.height* (textureHeight/buildTexPageHeight));
	}
}

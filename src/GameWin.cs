/*
 * Shows the end-of-game board. It adds the last level score plus a random bonus to the saved
 * total, fills the score texts and springs the board and buttons into place with iTween. Each
 * frame it then checks clicks on the buttons for the menu, the store page, sharing, the
 * leaderboard and achievements.
 */
using UnityEngine;

public class GameWin : MonoBehaviour {

	int CurrentLevel,NextLevel;
	public GUITexture Title;
	public GUITexture Board;
	public GUITexture MGames,Share,LBoard,Achieve,Home;
	public GUIText ScoreText,TotalScore,BonusScore;
	int Bonus;
	
	float buildTexPageWidth  = 1280;
	float buildTexPageHeight = 800;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		// Level is the key GameManager writes when a level starts.
		CurrentLevel=PlayerPrefs.GetInt("Level");
		NextLevel=CurrentLevel+1;
		// Random.Range with ints excludes the upper bound, so the factor is 4 or 5: level 15 gives
		// 600 or 750.
		Bonus=CurrentLevel*10*Random.Range(4,6);
		// This runs on every Start, so each load of the scene adds LevelScore and Bonus to
		// TotalScore again.
		PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("LevelScore")+Bonus);
		ScoreText.text = "Level Score  : "+PlayerPrefs.GetInt("LevelScore").ToString();
		TotalScore.text = "Total Score   : "+ PlayerPrefs.GetInt("TotalScore").ToString();
		BonusScore.text = "Bonus           : "+Bonus.ToString();
		GuiTextureSizer(Board,844,433);
		GuiTextureSizer(Title,676,97);
		GuiTextureSizer(LBoard,84,83);
		GuiTextureSizer(Achieve,84,83);
		GuiTextureSizer(MGames,84,83);
		GuiTextureSizer(Share,84,83);
		GuiTextureSizer(Home,84,83);
		// Targets are viewport fractions, as GUITexture positions use them. All seven moves share
		// the same 1.9 s spring after a 0.1 s delay.
		iTween.MoveTo(Board.gameObject,iTween.Hash("x",0.2f,"y",0.2f,"time",1.9,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Title.gameObject,iTween.Hash("x",0.25f,"y",0.8f,"time",1.9,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Home.gameObject,iTween.Hash("x",0.205f,"y",0.2f,"time",1.9,"delay",0.1,"easetype","spring"));		
		iTween.MoveTo(MGames.gameObject,iTween.Hash("x",0.79f,"y",0.2f,"time",1.9,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Share.gameObject,iTween.Hash("x",0.65f,"y",0.2f,"time",1.9,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(LBoard.gameObject,iTween.Hash("x",0.5f,"y",0.2f,"time",1.9,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Achieve.gameObject,iTween.Hash("x",0.35f,"y",0.2f,"time",1.9,"delay",0.1,"easetype","spring"));
	}
	
	// Update is called once per frame
	void Update () {
		InputActions();
	}
	
	void InputActions()
	{
		if(Input.GetMouseButtonDown(0))
		{

			// Each button is tested separately, so a click inside overlapping rects runs every
			// matching action.
			if(Home.GetScreenRect().Contains(Input.mousePosition))
			{
				NextLevel=NextLevel-1;
				Application.LoadLevel("Menu");
			}
			if(MGames.GetScreenRect().Contains(Input.mousePosition))
			{
				// Opens a Google Play search through the market URL scheme.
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

	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height* (textureHeight/buildTexPageHeight));
	}
}

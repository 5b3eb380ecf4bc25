/*
 * Shows the level-failed screen. Start scales the board, title and three buttons to the screen,
 * slides them into place with the retry button arriving last, and schedules the level-fail actions
 * after 0.75 seconds. Each frame it polls left clicks: retry reloads the scene named from the
 * saved "Level" key, home loads the menu, and the more-games button opens a store search.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour
{
	public GUITexture Title;
	public GUITexture Board;
	public GUITexture RetryButton;
	public GUITexture Mgames;
	public GUITexture Home;
	private float buildTexPageWidth = 1280; //your build texture page width(size)
	private float buildTexPageHeight = 800; //your build texture page height(size)
	void Start()
	{
		GuiTextureSizer(Board,922,604);
		GuiTextureSizer(Title,491,95);
		GuiTextureSizer(RetryButton,110,110);
		GuiTextureSizer(Mgames,84,83);
		GuiTextureSizer(Home,84,83);
		
		GameObject.Find("TitleText").GetComponent<GUIText>().fontSize = Mathf.RoundToInt(Screen.width*0.042f);
		
		iTween.MoveTo(Board.gameObject, iTween.Hash( "x",0.14,"y",0.11,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Title.gameObject, iTween.Hash( "x",0.33,"y",0.71,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Mgames.gameObject, iTween.Hash( "x",0.75,"y",0.21,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Home.gameObject, iTween.Hash( "x",0.19,"y",0.21,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(RetryButton.gameObject, iTween.Hash( "x",0.44,"y",0.4,"time",0.1,"delay",0.45,"easetype","spring"));
		
		
		Invoke("LevelFailAd",0.75f);
	}
	
	void LevelFailAd(){
		
		print (" add in Level Fail");
		
		// Runs the level-fail page's actions only when gameConfigs.mee tests true.
		if(gameConfigs.mee) {
			
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,2);
		}
	}
	
	void Update()
	{
		InputActions();
	}
	
	void InputActions()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(RetryButton.GetScreenRect().Contains(Input.mousePosition))
			{
				// A saved level of 4 reloads the scene named "Level4". Time.timeScale is global
				// and persists into the loaded scene, so it is reset to normal speed here.
				Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level").ToString());
				Time.timeScale = 1.0f;
			}
			
			if(Home.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("Menu");
				Time.timeScale = 1.0f;
			}
			
			if(Mgames.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.OpenURL("market://search?q=pub:Northwind Studio");
			}
			
		}
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		// Sizes are pixels of a 1280x800 layout, multiplied by the screen size over that layout.
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width* (textureWidth/buildTexPageWidth), Screen.height* (textureHeight/buildTexPageHeight));
	}
}

/*
 * Runs the in-game pause menu. A tap on the pause icon shows the pause panel, hides the HUD and
 * sets Time.timeScale to 0. The Resume, Home and Restart buttons respond only while timeScale is
 * 0, so a timeScale of 0 is what marks the game as paused. All button sizes are scaled from a
 * 1280x800 design to the current screen.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {
	public GUITexture PauseHUD;
	public GUITexture Resume;
	public GUITexture Restart;
	public GUITexture HomePause;
	public GUITexture PauseBoard;
	private GameObject Controlls;
	public GUITexture joysticGui;
	public GUITexture JumpButton;
	private GameObject AllHUDObjs;

	float buildTexPageWidth=1280;
	float buildTexPageHeight=800;

	// Use this for initialization
	void Start () {
		// These three lookups by object name replace any values set in the Inspector. Resume,
		// Restart, HomePause and PauseBoard must already be assigned in the Inspector.
		PauseHUD=GameObject.Find("PauseHUD").GetComponent<GUITexture>();
		joysticGui=GameObject.Find("Navigation").GetComponent<GUITexture>();
		JumpButton=GameObject.Find("AttackButn").GetComponent<GUITexture>();
        AllHUDObjs = GameObject.Find("HealthBarObjs");
		GuiTextureSizer(PauseHUD,46,46);
		GuiTextureSizer(Resume,84,84);
		GuiTextureSizer(Restart,84,84);
		GuiTextureSizer(HomePause,84,84);
		GuiTextureSizer(PauseBoard,844,433);		
		Controlls=GameObject.Find("Controlls");
		// The pause panel starts hidden, so it appears only after a pause tap.
		HidePauseScreen();
		
	}
	
	// Update is called once per frame
	void Update () {

		InputActions();
	}



	void InputActions()
	{
		if(Input.GetMouseButtonDown(0)) {
			
			// Pausing is refused once the level is completed or while an object named "TaskClose"
			// exists in the scene.
			if (PauseHUD.GetScreenRect ().Contains (Input.mousePosition) && !GameManager.LevelCompleted && GameObject.Find("TaskClose")==null) {
				ShowPauseScreen();
				HideHUD();
				
				joysticGui.enabled=false;
				Time.timeScale=0.0f;
			}

			if(Resume.GetScreenRect ().Contains(Input.mousePosition) && Time.timeScale==0.0f){
				HidePauseScreen();
				ShowHUD();
				joysticGui.enabled=true;
				Time.timeScale=1.0f;
					
			}
			if(HomePause.GetScreenRect ().Contains(Input.mousePosition) && Time.timeScale==0.0f){
				// Time.timeScale is global and carries over a scene load, so it is set back to 1
				// before leaving. Otherwise the next scene would open frozen.
				Time.timeScale=1.0f;
				Application.LoadLevel("Menu");
					
			}
			if(Restart.GetScreenRect ().Contains(Input.mousePosition) && Time.timeScale==0.0f){
				Time.timeScale=1.0f;
				HidePauseScreen();
				Application.LoadLevel(Application.loadedLevel);
					
			}
		}
	}







	void HidePauseScreen()
	{
		Resume.gameObject.SetActive(false);
		Restart.gameObject.SetActive(false);
		HomePause.gameObject.SetActive(false);
		PauseBoard.gameObject.SetActive(false);
		
	}
	void ShowPauseScreen()
	{
		Resume.gameObject.SetActive(true);
		Restart.gameObject.SetActive(true);
		HomePause.gameObject.SetActive(true);
		PauseBoard.gameObject.SetActive(true);
		
	}
	void HideHUD()
	{
		joysticGui.enabled=false;
		JumpButton.enabled=false;
        AllHUDObjs.SetActive(false);
	}
	void ShowHUD(){
		joysticGui.enabled=true;
		JumpButton.enabled=true;
        AllHUDObjs.SetActive(true);
	}


	/// <summary>
	/// Scales a design size to the screen. For example, a width of 84 on a 1920-pixel-wide screen
	/// gives 1920*(84/1280) = 126 pixels, and a height of 84 on a 1080-pixel-high screen gives
	/// 1080*(84/800) = 113.4 pixels.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));

		
	}

}

/*
 * Counts down the level time limit inside OnGUI. ResetTimer sets guiTime from the "Level" pref.
 * Each repaint subtracts deltaTime, formats the rest as mm:ss and writes it to TimerText and the
 * static text field. When guiTime reaches 0, the "Attack" pref is set to 0 and the LevelFail scene
 * loads, unless GameManager.LevelCompleted is set. The timer state is static, so other scripts can
 * read it.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{

	public static TimeManager instance;
	public GUISkin TimeSkin;
	GameObject GameM;
	GUIText TimerText;
	public static bool LevelFailed;
	
	private GUIStyle myStyle = new GUIStyle ();
	
	public static  float startTime;
	public static  float restSeconds;
	public static int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	int countDownSeconds;
	public static string text;
	
	Font myFont;
	
	bool start;
	float timePos;
	
	public static float guiTime;
	
	void Start ()
	{
		LevelFailed = false;
		// The instance is set before ResetTimer runs.
		instance = this;
		ResetTimer ();
		ControlFontSize (TimeSkin);
		GameM = GameObject.Find("GameManager");
		// OnGUI writes to this label on every countdown step, so an object named "TimerText" must
		// exist in the scene.
		TimerText= GameObject.Find("TimerText").GetComponent<GUIText>();
		TimerText.fontSize=Mathf.RoundToInt(Screen.width*0.015f);
		
		
	}
	
	void Update ()
	{
		
	}
	public static bool isnotReset=true;
	
	public static void ResetTimer ()
	{

		startTime = UnityEngine.Time.time;
		
		// A level outside 1 to 15 matches no case and leaves guiTime at its earlier static value.
		// For example, level 3 starts at 90 seconds, shown as "Time 01:30".
		switch (PlayerPrefs.GetInt("Level")) {
				case 1:
						guiTime = 60;
						break;
				case 2:
						guiTime = 70;
						break;
				case 3:
						guiTime = 90;
						break;
				case 4:
						guiTime = 100;
						break;
				case 5:
						guiTime = 120;
						break;
				case 6:
						guiTime = 150;
						break;
				case 7:
						guiTime = 150;
						break;
				case 8:
						guiTime = 160;
						break;
				case 9:
						guiTime = 170;
						break;
				case 10:
						guiTime = 150;
						break;
				case 11:
						guiTime = 200;
						break;
				case 12:
						guiTime = 200;
						break;
				case 13:
						guiTime = 230;
						break;
				case 14:
						guiTime = 240;
						break;
				case 15:
						guiTime = 250;
						break;
		}

		

	}
	/// <summary>
	/// Adds ten seconds to the remaining time. The label is rebuilt from guiTime on each repaint,
	/// so the next one shows the change.
	/// </summary>
	void IncreaseTime() {
		guiTime+=10f;

		
	}
	public string GetTime ()
	{
		return text; 
	}
	
	public float GetTimeFloat ()
	{
		return guiTime; 
	}
	
	bool timerfalse;
	/// <summary>
	/// Once set, this flag stops both the countdown and the label updates. The time-out check in
	/// OnGUI still runs.
	/// </summary>
	void TimerFalse ()
	{
		timerfalse = true;
	}
	
	void OnGUI ()
	{
		GUI.skin = TimeSkin;
		
			if (timerfalse ==false){
			if (PlayerPrefs.GetString ("HelpShowing") != "true") {
				// Counts down once per frame, on the repaint event. With timeScale at 0 the deltaTime
				// is 0, so pausing stops the countdown. Counting also stops while the "HelpShowing"
				// pref is "true".
				if (Event.current.type == EventType.Repaint) guiTime -= Time.deltaTime;
			// countDownSeconds stays 0, so restSeconds is -guiTime. For example, with guiTime at
			// 75.3, restSeconds is -75.3 and its ceiling is -75. Then -75 % 60 gives -15, which
			// becomes 15 seconds, and -75 / 60 gives -1, which becomes 1 minute, so the label
			// reads "Time 01:15".
			restSeconds = countDownSeconds - guiTime;
				
				// Prints once, on the repaint where the remaining time falls to one minute.
				if (Event.current.type == EventType.Repaint && restSeconds >= -60f && restSeconds - Time.deltaTime < -60f) {
					print ("One Minute Left");
				}
				
				roundedRestSeconds = Mathf.CeilToInt (restSeconds);
				displaySeconds = System.Math.Abs (roundedRestSeconds % 60);
				displayMinutes = System.Math.Abs (roundedRestSeconds / 60);
				GUI.color = Color.white;
				text = "Time " + string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds);
				GUI.skin.label.fontSize = 18;
				
				
				TimerText.text=text;
				
				if (guiTime <= 0) {
					// Clamping to zero makes the label show 00:00, and setting timerfalse freezes
					// the countdown at that value.
					countDownSeconds = 0; restSeconds = 0; guiTime = 0;
					timerfalse = true;
					PlayerPrefs.SetInt("Attack",0);
				}
				
			}}
				// This check sits outside both guards, so once time is up it loads LevelFail on
				// any OnGUI call unless the level is marked completed.
				if(guiTime <=0 && !GameManager.LevelCompleted)
				{
					LevelFailed=true;
					Application.LoadLevel("LevelFail");
					
				}
	
		
		
	}
	
	private void ControlFontSize (GUISkin gSkin)
	{
		if (Screen.width > 1024) {
		}
	} 

}

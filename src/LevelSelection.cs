/*
 * Lets the player browse up to 15 levels by gliding this object between the 15 anchor transforms
 * in L, one per level. CurrentIndex is 1-based, starts at the highest unlocked level, and is
 * clamped to 1..15 every frame after clicks change it. Choosing an unlocked level stores it, names
 * its scene for Loading and loads the Loading scene; choosing a locked one opens the menu's store.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	public GUITexture NextButton;
	public GUITexture PrevButton;
	public GUITexture Continue;
	public GUITexture HiddenSelector;
	public GUITexture Title;
	public GUITexture Back;
	public GUITexture BuyLevels;
	/// <summary>
	/// 1-based level number; L[CurrentIndex-1] is its anchor.
	/// </summary>
	private int CurrentIndex;
	
	public Transform[] L = new Transform[15];
	public Transform CamPos;
	
	private Color FadeColor;
	
	public GUITexture LevelLock;	
	private float buildTexPageWidth = 1280; //your build texture page width(size)
	private float buildTexPageHeight = 800; //your build texture page height(size)
	void Start()
	{
		GuiTextureSizer(PrevButton, 57,50);
		GuiTextureSizer(NextButton, 57 , 50);
		GuiTextureSizer(Continue, 381 , 82);
		GuiTextureSizer(LevelLock, 112 , 135.8f);
		GuiTextureSizer(HiddenSelector, 800 , 512);
		GuiTextureSizer(Title, 617 , 109);
		GuiTextureSizer(Back, 84 , 83);
		GuiTextureSizer(BuyLevels,100,100);
		
		// A fresh install reads 0, so level 1 counts as unlocked before the count is used below.
		if (PlayerPrefs.GetInt("LevelsUnlocked") <= 0) {
			PlayerPrefs.SetInt("LevelsUnlocked", 1);
		}
		
		FadeColor = Continue.color;
		GameObject.Find("TitleText").GetComponent<GUIText>().fontSize = Mathf.RoundToInt(Screen.width*0.042f);
		
		
		Invoke("LevelSelectionAd",0.35f);
		
		CurrentIndex = PlayerPrefs.GetInt("LevelsUnlocked");
		
		if(CurrentIndex > 15)
		{
			CurrentIndex = 15;
		}
		
		if(CurrentIndex <= 0)
		{
			CurrentIndex = 1;
		}
		
		// Start snaps straight to the anchor; Update then eases toward it.
		transform.position = L[CurrentIndex-1].position;
		
	}
	
	void LevelSelectionAd(){
		
		print (" add in Level Selection");
		
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("CrocSelection");
		}
		
		InputActions();
		
		// Clamped after InputActions so a click past either end is pulled back in the same frame,
		// before L is indexed.
		if(CurrentIndex > 15)
		{
			CurrentIndex = 15;
		}
		
		if(CurrentIndex <= 0)
		{
			CurrentIndex = 1;
		}
		
		if(CurrentIndex == 15)
		{
			NextButton.enabled = false;
		}
		else
		{
			NextButton.enabled = true;
		}
		
		if(CurrentIndex == 1)
		{
			PrevButton.enabled = false;
		}
		else
		{
			PrevButton.enabled = true;
		}
		
		
		
		// Continue is drawn at half alpha for unlocked levels, and fainter at 0.2 with the lock
		// shown for locked ones.
		if(CurrentIndex <= PlayerPrefs.GetInt("LevelsUnlocked"))
		{
			
			LevelLock.enabled = false;
			FadeColor.a = 0.5f;
			Continue.color = FadeColor;
			
		}
		else
		{
			LevelLock.enabled = true;
			FadeColor.a = 0.2f;
			Continue.color = FadeColor;
			
		}
		
		// Each frame this moves a fraction 5*deltaTime of the remaining distance, about 8 percent
		// at 60 fps, so motion slows near the anchor.
		transform.position = Vector3.Lerp(transform.position , L[CurrentIndex-1].position , 5 * Time.deltaTime);
		
		Debug.Log(CurrentIndex-1);
		
		
		
	}
	
	void InputActions()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex ++;
			}
			
			if(PrevButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex--;
			}
			
			if(BuyLevels.GetScreenRect().Contains(Input.mousePosition))
			{
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);
			}
			
			if(HiddenSelector.GetScreenRect().Contains(Input.mousePosition))
			{
				
				// Same unlock test as in Update. For a locked level, MenuHandler.InitTween is set
				// to "Store" before Menu loads.
				if(CurrentIndex <= PlayerPrefs.GetInt("LevelsUnlocked"))
				{
					PlayerPrefs.SetInt("Level",CurrentIndex);
					// The name built here is "Level"+N, the level's scene, and Loading loads this name.
					Loading.LevelToGo = "Level" + CurrentIndex.ToString();
					Loading.intoGame  = true;
					Application.LoadLevel("Loading");
				}else {
					MenuHandler.InitTween ="Store";
					Application.LoadLevel("Menu");
				}
				
			}
			
			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("CrocSelection");
			}
		}
	}
	
	void MoveCamera()
	{
		
	}

	
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width* (textureWidth/buildTexPageWidth), Screen.height* (textureHeight/buildTexPageHeight));
	}
}

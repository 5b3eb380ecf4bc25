/*
 * Shows a loading screen for one second and then loads the scene named in the static LevelToGo,
 * which the level selection screen sets before loading this one. Meanwhile the loader image cycles
 * through four textures every 0.2 seconds, and its alpha pulses between about 0.2 and 1.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	
	
	public GUITexture BG;
	public GUITexture Loader;
	public Texture[] LoaderImg;
    public static string LevelToGo = "";
	private int LoaderIndex;
	private int TextIndex;
	public Color LoaderColor;
	public float alpha;
	public bool increment;
	public static bool intoGame;
	
	public GUIText TaskText;
	
	public GUIText taskTitle;
	
	
	
	private string TaskRef;
	private string TypeText;
	
	
	private float TimeGap = 0.0f;
	private float buildTexPageWidth = 1280; //your build texture page width(size)
	private float buildTexPageHeight = 800; //your build texture page height(size)
	
	
	
	

	void Start()
	{
		taskTitle.text = string.Empty;
		alpha = 0.5f;
		LoaderIndex = 1;
		// The first call runs at once and increments before indexing, so the cycle starts at
		// LoaderImg[1].
		InvokeRepeating("UpdateLoader",0.0f,0.2f);
		
		
		// Passing the layout size itself makes BG fill the whole screen.
		GuiTextureSizer(BG, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer(Loader, 260.5f, 27.5f);
		
		TimeGap = 0.0f;
		
		TextIndex = 0;
		TaskText.text = string.Empty;
		
		Invoke("GoToLevel",1.0f);
			
		AudioSource.PlayClipAtPoint(Resources.Load("LoadingSound") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
	}
	
	void Update()
	{
		LoaderColor.a = alpha;
		Loader.color =LoaderColor;
		
		if(!increment)
		{
			alpha -=0.5f*Time.deltaTime;
		}
		else
		{
			alpha +=0.5f*Time.deltaTime;
		}
		
		// Starting at 0.5, alpha falls below 0.2 after about 0.6 seconds, then climbs to 1 over
		// about 1.6 seconds.
		if(alpha>1.0f)
		{
			increment = false;
		}
		
		if(alpha<0.2f)
		{
			increment = true;
		}		
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width* (textureWidth/buildTexPageWidth), Screen.height* (textureHeight/buildTexPageHeight));
	}
	
	void UpdateLoader()
	{
		LoaderIndex ++;
		
		// The index cycles 1..4, so LoaderImg needs at least four textures.
		if(LoaderIndex>4)
		{
			LoaderIndex = 1;
		}
		
		Loader.texture = LoaderImg[LoaderIndex-1];
	}
	
	void GoToLevel()
	{
		// Clears intoGame, which LevelSelection sets true before loading this scene.
		intoGame = false;
		Application.LoadLevel(LevelToGo);
	}

}

/*
 * Drives the character selection screen, which has five slots. CurrentIndex (1 to 5) picks one of
 * Pos1 to Pos5, and the object glides toward that transform. Each slot's unlock state is kept in
 * the PlayerPrefs key "CrocUStatus"+n, where nonzero means unlocked, and the player's money is
 * kept in "TotalScore". Slots 2 to 5 can be bought with that money. A finished rewarded video adds
 * 500. Tapping an unlocked slot stores its name in the static SelectedCroc and loads the Loading
 * scene. Tapping a locked slot, or buying without enough money, sends the player to the menu's
 * store.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class SelectMe : MonoBehaviour {
	public GUITexture NextButton;
	public GUITexture PrevButton;
	public GUITexture BuyButn;
	public GUITexture Back;
    public GUITexture Store;
	public GUITexture Lock;
	public GUITexture MoneyPatch;
	public GUITexture Title;
	public GUITexture HiddenSelector;
    public GUITexture WatchVideo;
    public GUITexture BuyCocs;
	public Transform Pos1;
	public Transform Pos2;
	public Transform Pos3;
	public Transform Pos4;
	public Transform Pos5;
	public  Transform Target;
	public Camera MyCamera;
	public static string SelectedCroc;
	
	int CurrentIndex;
	public Texture2D Select;
	public Texture2D Buy;
	public GUIText MoneyAvail;
	public GUIText PriceLable;
    public GUIText WatchText;
	public GameObject StoreObj;
	public GUITexture Plus;
    /// <summary>
    /// Prices for slots 2 to 5, read as CrocCost[slot-2]. For example, slot 2 costs 10000 and slot
    /// 5 costs 50000. Slot 1 has no entry.
    /// </summary>
    private int[] CrocCost = new int[4] {10000,25000,40000,50000};
	float buildTexPageWidth=1280;
	float buildTexPageHeight=800;


	// Use this for initialization
	void Start () {

		AudioSource.PlayClipAtPoint(Resources.Load("INSTRUCTION PAGE_B4PLAY AREA") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);		
		// Slot 1 is marked unlocked on every Start, so it never has to be bought.
		PlayerPrefs.SetInt("CrocUStatus1",1);
		GuiTextureSizer(NextButton,57,50);
		GuiTextureSizer(PrevButton,57,50);
		GuiTextureSizer(BuyButn,158,54);
		GuiTextureSizer(Back,84,83);
        GuiTextureSizer(Store,84,83);
		GuiTextureSizer(Lock,113.4f,135.8f);
		GuiTextureSizer(MoneyPatch,194,60);
		GuiTextureSizer(Title,617,109);
		GuiTextureSizer(HiddenSelector,800,512);
        GuiTextureSizer(WatchVideo,100,100);
        GuiTextureSizer(BuyCocs,100,100);
		GuiTextureSizer(Plus,64,64);
		// The font size follows the screen width. For example, on a 1920-pixel-wide screen it is
		// 1920*0.042 = 80.64, which rounds to 81.
		GameObject.Find("TitleText").GetComponent<GUIText>().fontSize=Mathf.RoundToInt(Screen.width*0.042f);

		MoneyAvail.text="$"+PlayerPrefs.GetInt("TotalScore").ToString();
		CurrentIndex=1;
		CheckCrocStatus (CurrentIndex);

		MoneyAvail.fontSize=Mathf.RoundToInt(Screen.width*0.025f);
		PriceLable.fontSize=Mathf.RoundToInt(Screen.width*0.03f);
        WatchText.fontSize = Mathf.RoundToInt(Screen.width * 0.021f);
	}



	// Update is called once per frame
	void Update () {
        // In Unity, the Android back key reports as Escape, so it also returns to the menu.
        if(Input.GetKeyDown(KeyCode.Escape))
            {
                Application.LoadLevel("Menu");
            }
		if(Input.GetMouseButtonDown(0)){
			if(Plus.GetScreenRect().Contains(Input.mousePosition))
			{
				StoreObj.SetActive(true);
			}
		}
		// The money label is refreshed every frame so that score changes made elsewhere, such as
		// in the store, show up at once.
		MoneyAvail.text="$"+PlayerPrefs.GetInt("TotalScore").ToString();
		// Slot input is ignored while the store panel is open.
		if(StoreObj.activeInHierarchy==false)
			InputActions();
		
		// Keeps CurrentIndex within 1..5, matching Pos1 to Pos5 and the CrocUStatus keys.
		if(CurrentIndex<=0)
		{
			CurrentIndex=1;
		}
		if(CurrentIndex>5)
		{
			CurrentIndex=5;
		}
		// The Next button is hidden on the last slot and the Prev button on the first.
		if(CurrentIndex==5)
		{
			NextButton.enabled=false;
		}
		else
		{
			NextButton.enabled=true;
		}
		if(CurrentIndex==1)
		{
			PrevButton.enabled=false;
		}
		else
		{
			PrevButton.enabled=true;
		}

		if(CurrentIndex==1)
		{
			Target=Pos1;
		}
		if(CurrentIndex==2)
		{
			Target=Pos2;
		}
		if(CurrentIndex==3)
		{
			Target=Pos3;
		}
		if(CurrentIndex==4)
		{
			Target=Pos4;
		}
		if(CurrentIndex==5)
		{
            Target=Pos5;
		}

		// Each frame the object moves 2*deltaTime of the remaining distance toward Target. At 60
		// fps that is about 3.3% per frame, which gives an easing motion that slows as it nears
		// the slot.
		transform.position = Vector3.Lerp (transform.position, Target.position, 2.0f * Time.deltaTime);
		
	}




	

	void InputActions(){
		
		if(Input.GetMouseButtonDown(0)) {
			
			// After the index changes, CheckCrocStatus refreshes the lock, price and buy button
			// for the new slot.
			if (NextButton.GetScreenRect ().Contains (Input.mousePosition)) {
				CurrentIndex++;
				if(CurrentIndex>5)
				{
					CurrentIndex=5;
				}
				CheckCrocStatus (CurrentIndex);
				
				
			}
			
			if (PrevButton.GetScreenRect ().Contains (Input.mousePosition)) {
				CurrentIndex=CurrentIndex-1;
				if(CurrentIndex<=0)
				{
					CurrentIndex=1;
					PriceLable.text=string.Empty;
				}
				
				PriceLable.text=string.Empty;
				CheckCrocStatus(CurrentIndex);
			}


            if (BuyCocs.GetScreenRect().Contains(Input.mousePosition))
            {
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]);
            }


            if (WatchVideo.GetScreenRect().Contains(Input.mousePosition))
            {
                Debug.Log("WatchVideo");
                if (Advertisement.IsReady("rewardedVideo"))
                {
                    ShowOptions options = new ShowOptions();
                    // The callback compares the result as a string, and only a fully watched video
                    // adds 500 to TotalScore. The label is updated right away rather than waiting
                    // for the next Update.
                    options.resultCallback = result =>
                    {
                        Debug.Log("UnityAdsss=" + result.ToString());
                        if (result.ToString() == ShowResult.Finished.ToString())
                        {
                            
                            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 500);
                            gameConfigs.mee.jarToast("Congratulations! 500 Cash added succesfully.");

                            MoneyAvail.text = "$" + PlayerPrefs.GetInt("TotalScore").ToString();
                        }
                    };

                    Advertisement.Show("rewardedVideo", options);
                }
                else
                {
                    gameConfigs.mee.jarToast("Video is getting ready, please wait");
                }

            }

			
			// The buy button is active only for a locked slot other than 1, so CurrentIndex-2
			// stays between 0 and 3.
			if (BuyButn.GetScreenRect ().Contains (Input.mousePosition) && BuyButn.gameObject.activeInHierarchy==true) {
				// For example, slot 3 costs CrocCost[1] = 25000. With 30000 saved, TotalScore
				// drops to 5000 and "CrocUStatus3" is set to 1. With less money, the menu opens
				// with InitTween set to "Store".
				if(PlayerPrefs.GetInt ("TotalScore")>=CrocCost[CurrentIndex-2]) {
					PlayerPrefs.SetInt ("TotalScore",PlayerPrefs.GetInt ("TotalScore")-CrocCost[CurrentIndex-2]);
					PlayerPrefs.SetInt ("CrocUStatus"+CurrentIndex,1);
					CheckCrocStatus (CurrentIndex);
				}
				else
                    {
					MenuHandler.InitTween="Store";
					Application.LoadLevel("Menu");
				}
				
			}
			
			if (Back.GetScreenRect ().Contains (Input.mousePosition)) {
				Application.LoadLevel ("Menu");
				
			}
			
			// HiddenSelector is an invisible 800x512 tap area over the shown character. For slot 3
			// it stores "Croc3". Loading.LevelToGo is set before loading so that the Loading scene
			// knows where to go next.
			if (HiddenSelector.GetScreenRect ().Contains (Input.mousePosition)) {
				if(PlayerPrefs.GetInt ("CrocUStatus"+CurrentIndex)!=0) {
					SelectedCroc="Croc"+CurrentIndex;
					Loading.LevelToGo="LevelSelection";
					Application.LoadLevel ("Loading");
				}
				else
				{
					MenuHandler.InitTween="Store";
					Application.LoadLevel("Menu");
				}
				
			}





			
		}
	}
	
	
	
	/// <summary>
	/// Updates the lock icon, price label and buy button for the given slot. Callers pass
	/// CurrentIndex.
	/// </summary>
	void CheckCrocStatus(int CurIndex){
		// PlayerPrefs.GetInt returns 0 for a missing key, so a slot that was never saved counts as
		// locked.
		if (PlayerPrefs.GetInt ("CrocUStatus"+CurIndex)!=0) {
			Lock.enabled=false;
			PriceLable.text=string.Empty;
			BuyButn.gameObject.SetActive(false);
		} else {
			Lock.enabled=true;
            // Slot 1 has no price entry, so its locked branch shows no price, no buy button and no
            // lock.
            if (CurrentIndex != 1)
            {
            PriceLable.text = "Cost :$"+CrocCost[CurIndex-2].ToString();
            BuyButn.gameObject.SetActive(true);
            }
            else
            {
                PriceLable.text = string.Empty;
                BuyButn.gameObject.SetActive(false);
                Lock.enabled = false;
            }
        }
		
	}
	
	
	
	
	/// <summary>
	/// Writes 0 to the unlock keys for slots 1 to 5. Slot 1 is unlocked again on the next Start.
	/// </summary>
	void LockAllCrocs(){
		for (int i=1; i<=5; i++) {
			PlayerPrefs.SetInt("CrocUStatus"+i,0);
		}
	}
	
	
	
	
	void UnlockLockAllCrocs(){
		for (int i=1; i<=5; i++) {
			PlayerPrefs.SetInt("CrocUStatus"+i,1);
		}
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}




}

/*
 * Drives a menu with three panels (main buttons, settings and store) drawn as screen textures.
 * Start records where each texture sits in the scene, sizes it for the current screen and
 * schedules the first panel to slide in. Update reads taps and eases the camera toward the anchor
 * of whichever panel MenuShowing names. A panel switch sets MenuShowing at once, slides the old
 * panel's textures back to their recorded positions and, one second later, slides the new panel's
 * textures to their targets with iTween. Store taps start purchases by index into
 * InAppPurchaseManager.allSkus, and BuyPrices uses that same index for its labels.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MenuHandler : MonoBehaviour {
	public GUITexture Play, Settings, Store, MGamesMenu, ShareMenu, LBoardMenu, AchMenu;
	/// <summary>
	/// Static, so it outlives a scene load: set to "Store" before this scene starts, it makes Start
	/// open the store instead of the main menu. Start then clears it, so only that one load is
	/// affected.
	/// </summary>
	public static string InitTween = string.Empty;
	/// <summary>
	/// Holds "Main", "Settings" or "Store". Update reads it to pick the camera target, and MenuAds
	/// reads it to decide whether to show the extra buttons.
	/// </summary>
	private string MenuShowing = string.Empty;
	/// <summary>
	/// Targets in viewport units, as fractions of screen width and height from the bottom-left. For
	/// example, Play at (.44, .25) rests 44% across and 25% up.
	/// </summary>
	private Vector2 PlayPos = new Vector2(.44f, 0.25f), SettingsPos = new Vector2(.57f, 0.07f), StorePos = new Vector2(.2f, 0.07f), MGamesMenuPos = new Vector2(.7f, 0.07f),
		ShareMenuPos = new Vector2(.35f, 0.07f), LBoardMenuPos = new Vector2(.9f, 0.78f), AchMenuPos = new Vector2(.06f, 0.78f);
	/// <summary>
	/// Filled in Start from the positions the textures have when the scene loads. DeTweenMainMenu
	/// returns the buttons to these positions, so the panel hides wherever the scene placed it.
	/// </summary>
	private Vector2 PlayPrePos, SettingsPrePos, StorePrePos, MGamesMenuPrePos, ShareMenuPrePos, LBoardMenuPrePos, AchMenuPrePos;
	public GUITexture HomeSet, SoundSet, MGamesSet, LogoSet, SetBG;
	private Vector2 HomeSetPos = new Vector2(.05f, .8f), SoundSetPos = new Vector2(.2f, .15f), MGamesSetPos = new Vector2(.75f, .15f), LogoSetPos = new Vector2(.27f, .2f), BGSetPos = new Vector2(.145874f, .09999847f);
	private Vector2 HomeSetPrePos, SoundSetPrePos, MGamesSetPrePos, LogoSetPrePos, BGSetPrePos;
	public GUITexture HomeStore, NoAdds, UnlockCrocs, UnlockCnL, Pack1, Pack2, Pack3, Buy1, Buy2, Buy3, Buy4, Buy5, Buy6, StoreBG;
	private Vector2 HomeStorePos = new Vector2(.01f, .88f), NoAddsPos = new Vector2(.05f, .30f), UnlockCrocsPos = new Vector2(.2f, .30f), UnlockCnLPos = new Vector2(0.35f, 0.3f),
		Pack1Pos = new Vector2(.5f, .30f), Pack2Pos = new Vector2(.65f, .30f), Pack3Pos = new Vector2(.8f, .30f), StoreBGPos = new Vector2(.01f, .11f), Buy1Pos = new Vector2(.065f, .15f), Buy2Pos = new Vector2(.215f, .15f),
		Buy3Pos = new Vector2(.365f, .15f), Buy4Pos = new Vector2(.515f, .15f), Buy5Pos = new Vector2(0.665f, 0.15f), Buy6Pos = new Vector2(0.815f, 0.15f);
	private Vector2 HomeStorePrePos, NoAddsPrePos, UnlockCrocsPrePos, Pack1PrePos, Pack2PrePos, Pack3PrePos, UnlockCnLPrePos, Buy1PrePos, Buy2PrePos, Buy3PrePos, Buy4PrePos, Buy5PrePos, Buy6PrePos, StoreBGPrePos;
	public GameObject MyCamera;
	public Transform CamPosSet, CamPosStore, CamPosMain;
	/// <summary>
	/// Static, so it counts every TweenMainMenu call across scene loads in one run.
	/// </summary>
	public static int showedtimes = 0;
	/// <summary>
	/// Reference resolution for the pixel sizes passed to GuiTextureSizer in Start.
	/// </summary>
	private float buildTexPageWidth = 1280, buildTexPageHeight = 800;
	/// <summary>
	/// Entry p labels the product allSkus[p], so this array must not be longer than allSkus or
	/// Start indexes past the end.
	/// </summary>
	public GUIText[] BuyPrices;

	void Start () {
		// The check stops a reload of this scene from initializing ads a second time.
		if(!Advertisement.isInitialized)
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		}
		// Fires 2.2 s after Start, by which time the first panel tween, scheduled at 0.5 s, has
		// already begun.
		Invoke("MenuAds",2.2f);
		for(int p=0; p<BuyPrices.Length; p++)
		{
			// Font size is 2.3% of screen width: at 1280 px that is 29.44, which rounds to 29.
			BuyPrices[p].fontSize = Mathf.RoundToInt(Screen.width * 0.023f);
			// Shows the string stored under that product's key, or "   BUY" when nothing is
			// stored, with a leading space in both cases.
			BuyPrices[p].text = " " + PlayerPrefs.GetString(InAppPurchaseManager.allSkus[p], "   BUY");
		}
		// These reads must happen before any tween moves the textures. Tweens start only through
		// the Invoke calls below, at least 0.5 s later, so the values are still the scene's own
		// positions.
		PlayPrePos = Play.transform.position;
		SettingsPrePos = Settings.transform.position;
		StorePrePos = Store.transform.position;
		MGamesMenuPrePos = MGamesMenu.transform.position;
		ShareMenuPrePos = ShareMenu.transform.position;
		LBoardMenuPrePos = LBoardMenu.transform.position;
		AchMenuPrePos = AchMenu.transform.position;
		HomeSetPrePos = HomeSet.transform.position;
		SoundSetPrePos = SoundSet.transform.position;
		MGamesSetPrePos = MGamesSet.transform.position;
		LogoSetPrePos = LogoSet.transform.position;
		BGSetPrePos = SetBG.transform.position;
		HomeStorePrePos = HomeStore.transform.position;
		NoAddsPrePos = NoAdds.transform.position;
		UnlockCnLPrePos = UnlockCnL.transform.position;
		UnlockCrocsPrePos = UnlockCrocs.transform.position;
		Pack1PrePos = Pack1.transform.position;
		Pack2PrePos = Pack2.transform.position;
		Pack3PrePos = Pack3.transform.position;
		Buy1PrePos = Buy1.transform.position;
		Buy2PrePos = Buy2.transform.position;
		Buy3PrePos = Buy3.transform.position;
		Buy4PrePos = Buy4.transform.position;
		Buy5PrePos = Buy5.transform.position;
		Buy6PrePos = Buy6.transform.position;
		StoreBGPrePos = StoreBG.transform.position;
		// Sizes are given in pixels at 1280x800 and are scaled to the real screen.
		GuiTextureSizer(Play, 124f, 124f);
		GuiTextureSizer(Settings, 84f, 84f);
		GuiTextureSizer(Store, 84f, 84f);
		GuiTextureSizer(MGamesMenu, 84f, 84f);
		GuiTextureSizer(ShareMenu, 84f, 84f);
		GuiTextureSizer(LBoardMenu, 84f, 84f);
		GuiTextureSizer(AchMenu, 84f, 84f);
		GuiTextureSizer(HomeStore, 84f, 84f);
		GuiTextureSizer(NoAdds, 200f, 338f);
		GuiTextureSizer(UnlockCnL, 200f, 338f);
		GuiTextureSizer(UnlockCrocs, 200f, 338f);
		GuiTextureSizer(Pack1, 200f, 338f);
		GuiTextureSizer(Pack2, 200f, 338f);
		GuiTextureSizer(Pack3, 200f, 338f);
		GuiTextureSizer(StoreBG, 1236f, 612f);
		GuiTextureSizer(Buy1, 158f, 64f);
		GuiTextureSizer(Buy2, 158f, 64f);
		GuiTextureSizer(Buy3, 158f, 64f);
		GuiTextureSizer(Buy4, 158f, 64f);
		GuiTextureSizer(Buy5, 158f, 64f);
		GuiTextureSizer(Buy6, 158f, 64f);
		GuiTextureSizer(HomeSet, 84f, 84f);
		GuiTextureSizer(LogoSet, 584f, 386f);
		GuiTextureSizer(SoundSet, 84f, 83f);
		GuiTextureSizer(MGamesSet, 84f, 83f);
		GuiTextureSizer(SetBG, 922f, 604f);
		// The first panel appears 0.5 s after load rather than 1 s, because no panel has to leave
		// first.
		if(InitTween == "Store")
		{
			MenuShowing = "Store";
			Invoke("TweenStore", .5f);
			InitTween = string.Empty;
		}
		else
		{
			MenuShowing = "Main";
			Invoke("TweenMainMenu", .5f);
		}
	}

	void Update () {
		// While the exit panel is active, taps are ignored but the camera still eases toward its
		// target.
		if(!ExitPanel.mee.active)
			InputActions();
		// Lerp with Time.deltaTime closes a fraction of the remaining gap each frame (about 1.7%
		// at 60 fps), so the camera slows as it nears the anchor and never lands exactly on it.
		if(MenuShowing == "Settings")
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, CamPosSet.position, Time.deltaTime);
		if(MenuShowing == "Store")
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, CamPosStore.position, Time.deltaTime);
		if(MenuShowing == "Main")
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, CamPosMain.position, Time.deltaTime);
	}

	void InputActions() {
		// Each test is a separate if and none checks MenuShowing. A tap inside overlapping rects
		// runs every matching action, and a texture responds wherever it sits, even mid-slide.
		// Both the rect and the mouse position are in pixels from the bottom-left.
		if(Input.GetMouseButtonDown(0))
		{
			// Buy1 to Buy6 map to allSkus[0] to allSkus[5], the same order as the BuyPrices
			// labels.
			if(Buy1.GetScreenRect().Contains(Input.mousePosition))
			{
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[0]);
			}
			if(Buy2.GetScreenRect().Contains(Input.mousePosition))
			{
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]);
			}
			if(Buy3.GetScreenRect().Contains(Input.mousePosition))
			{
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);
			}
			if(Buy4.GetScreenRect().Contains(Input.mousePosition))
			{
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[3]);
			}
			if(Buy5.GetScreenRect().Contains(Input.mousePosition))
			{
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[4]);
			}
			if(Buy6.GetScreenRect().Contains(Input.mousePosition))
			{
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[5]);
			}
			if(MGamesSet.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.OpenURL ("market://search?q=pub:Sample Studio");
			}
			// Opens the same link as the settings panel's more-games texture.
			if(MGamesMenu.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.OpenURL ("market://search?q=pub:Sample Studio");
			}
			if(ShareMenu.GetScreenRect().Contains(Input.mousePosition))
			{
				FBMainMenu.Instance.ShareLevelCompleteNormal();
			}
			if(LBoardMenu.GetScreenRect().Contains(Input.mousePosition))
			{
				GSConfig.ShowLeaderBoard();
			}
			if(AchMenu.GetScreenRect().Contains(Input.mousePosition))
			{
				GSConfig.ShowAchievements();
			}
			if(Play.GetScreenRect().Contains(Input.mousePosition))
			{
				// Like every other call to PlusButtonsAPIExample here, this runs only when a
				// gameConfigs instance exists.
				if(gameConfigs.mee)
				{
					PlusButtonsAPIExample.mee.HideButtons();
				}
				Application.LoadLevel("CrocSelection");
			}

			// MenuShowing changes first so the camera starts moving at once. The old panel leaves
			// now over 2 s (0.1 s delay plus 1.9 s), and the new one is invoked after 1 s, so the
			// two slides overlap.
			if(Settings.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuShowing = "Settings";
				DeTweenMainMenu();
				Invoke("TweenSettings", 1f);
			}
			if(HomeSet.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuShowing = "Main";
				DeTweenSettings();
				Invoke("TweenMainMenu", 1f);
			}
			if(Store.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuShowing = "Store";
				DeTweenMainMenu();
				Invoke("TweenStore", 1f);
			}

			if(HomeStore.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuShowing = "Main";
				DeTweenStore();
				Invoke("TweenMainMenu", 1f);
			}
		}
	}

	/// <summary>
	/// Each main button spring-eases to its target over 1.9 s after a 0.1 s delay. Only x and y are
	/// passed, so z is left as it is.
	/// </summary>
	void TweenMainMenu()
	{
		showedtimes+=1;
		iTween.MoveTo(Play.gameObject, iTween.Hash("x", PlayPos.x, "y", PlayPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
		iTween.MoveTo(Settings.gameObject, iTween.Hash("x", SettingsPos.x, "y", SettingsPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
		iTween.MoveTo(Store.gameObject, iTween.Hash("x", StorePos.x, "y", StorePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
		iTween.MoveTo(MGamesMenu.gameObject, iTween.Hash("x", MGamesMenuPos.x, "y", MGamesMenuPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
		iTween.MoveTo(ShareMenu.gameObject, iTween.Hash("x", ShareMenuPos.x, "y", ShareMenuPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
		iTween.MoveTo(LBoardMenu.gameObject, iTween.Hash("x", LBoardMenuPos.x, "y", LBoardMenuPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
		iTween.MoveTo(AchMenu.gameObject, iTween.Hash("x", AchMenuPos.x, "y", AchMenuPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
	}

	/// <summary>
	/// Runs the menu-page actions with argument 2, but only if a gameConfigs instance exists.
	/// </summary>
	void MenuAds()
	{
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page, 2);
			// The extra buttons stay hidden when the settings or store panel has opened meanwhile.
			if(MenuShowing == "Main")
				PlusButtonsAPIExample.mee.ShoweButtons();
		}
	}
		/// <summary>
		/// Mirrors TweenMainMenu with the same timing and easing, but moves each button back to the
		/// position recorded in Start.
		/// </summary>
		void DeTweenMainMenu()
		{
			iTween.MoveTo(Play.gameObject, iTween.Hash("x", PlayPrePos.x, "y", PlayPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Settings.gameObject, iTween.Hash("x", SettingsPrePos.x, "y", SettingsPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Store.gameObject, iTween.Hash("x", StorePrePos.x, "y", StorePrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(MGamesMenu.gameObject, iTween.Hash("x", MGamesMenuPrePos.x, "y", MGamesMenuPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(ShareMenu.gameObject, iTween.Hash("x", ShareMenuPrePos.x, "y", ShareMenuPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(LBoardMenu.gameObject, iTween.Hash("x", LBoardMenuPrePos.x, "y", LBoardMenuPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(AchMenu.gameObject, iTween.Hash("x", AchMenuPrePos.x, "y", AchMenuPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
		}

		#region Settings
		/// <summary>
		/// Hides the extra buttons before the settings textures slide in, so they do not sit over
		/// the panel.
		/// </summary>
		void TweenSettings()
		{
			if(gameConfigs.mee)
			{
				PlusButtonsAPIExample.mee.HideButtons();
			}
			iTween.MoveTo(HomeSet.gameObject, iTween.Hash("x", HomeSetPos.x, "y", HomeSetPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(MGamesSet.gameObject, iTween.Hash("x", MGamesSetPos.x, "y", MGamesSetPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(SoundSet.gameObject, iTween.Hash("x", SoundSetPos.x, "y", SoundSetPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(LogoSet.gameObject, iTween.Hash("x", LogoSetPos.x, "y", LogoSetPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(SetBG.gameObject, iTween.Hash("x", BGSetPos.x, "y", BGSetPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
		}

		/// <summary>
		/// Shows the extra buttons again as soon as the settings panel starts leaving, before the
		/// main menu tween is invoked one second later.
		/// </summary>
		void DeTweenSettings()
		{
			if(gameConfigs.mee)
			{
				PlusButtonsAPIExample.mee.ShoweButtons();
			}
			iTween.MoveTo(HomeSet.gameObject, iTween.Hash("x", HomeSetPrePos.x, "y", HomeSetPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(MGamesSet.gameObject, iTween.Hash("x", MGamesSetPrePos.x, "y", MGamesSetPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(SoundSet.gameObject, iTween.Hash("x", SoundSetPrePos.x, "y", SoundSetPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(LogoSet.gameObject, iTween.Hash("x", LogoSetPrePos.x, "y", LogoSetPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(SetBG.gameObject, iTween.Hash("x", BGSetPrePos.x, "y", BGSetPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
		}
		#endregion
		#region Store
		/// <summary>
		/// Moves the store background, its home button, the six product cards and the six buy
		/// buttons to their targets in one call.
		/// </summary>
		void TweenStore()
		{
			if(gameConfigs.mee)
			{
				PlusButtonsAPIExample.mee.HideButtons();
			}
			iTween.MoveTo(StoreBG.gameObject, iTween.Hash("x", StoreBGPos.x, "y", StoreBGPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(HomeStore.gameObject, iTween.Hash("x", HomeStorePos.x, "y", HomeStorePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(NoAdds.gameObject, iTween.Hash("x", NoAddsPos.x, "y", NoAddsPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(UnlockCnL.gameObject, iTween.Hash("x", UnlockCnLPos.x, "y", UnlockCnLPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(UnlockCrocs.gameObject, iTween.Hash("x", UnlockCrocsPos.x, "y", UnlockCrocsPos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Pack1.gameObject, iTween.Hash("x", Pack1Pos.x, "y", Pack1Pos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Pack2.gameObject, iTween.Hash("x", Pack2Pos.x, "y", Pack2Pos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Pack3.gameObject, iTween.Hash("x", Pack3Pos.x, "y", Pack3Pos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy1.gameObject, iTween.Hash("x", Buy1Pos.x, "y", Buy1Pos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy2.gameObject, iTween.Hash("x", Buy2Pos.x, "y", Buy2Pos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy3.gameObject, iTween.Hash("x", Buy3Pos.x, "y", Buy3Pos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy4.gameObject, iTween.Hash("x", Buy4Pos.x, "y", Buy4Pos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy5.gameObject, iTween.Hash("x", Buy5Pos.x, "y", Buy5Pos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy6.gameObject, iTween.Hash("x", Buy6Pos.x, "y", Buy6Pos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
		}

		/// <summary>
		/// Puts every store texture back at its recorded position and shows the extra buttons again
		/// right away.
		/// </summary>
		void DeTweenStore()
		{
			if(gameConfigs.mee)
			{
				PlusButtonsAPIExample.mee.ShoweButtons();
			}
			iTween.MoveTo(StoreBG.gameObject, iTween.Hash("x", StoreBGPrePos.x, "y", StoreBGPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(HomeStore.gameObject, iTween.Hash("x", HomeStorePrePos.x, "y", HomeStorePrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(NoAdds.gameObject, iTween.Hash("x", NoAddsPrePos.x, "y", NoAddsPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(UnlockCnL.gameObject, iTween.Hash("x", UnlockCnLPrePos.x, "y", UnlockCnLPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(UnlockCrocs.gameObject, iTween.Hash("x", UnlockCrocsPrePos.x, "y", UnlockCrocsPrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Pack1.gameObject, iTween.Hash("x", Pack1PrePos.x, "y", Pack1PrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Pack2.gameObject, iTween.Hash("x", Pack2PrePos.x, "y", Pack2PrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Pack3.gameObject, iTween.Hash("x", Pack3PrePos.x, "y", Pack3PrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy1.gameObject, iTween.Hash("x", Buy1PrePos.x, "y", Buy1PrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy2.gameObject, iTween.Hash("x", Buy2PrePos.x, "y", Buy2PrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy3.gameObject, iTween.Hash("x", Buy3PrePos.x, "y", Buy3PrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy4.gameObject, iTween.Hash("x", Buy4PrePos.x, "y", Buy4PrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy5.gameObject, iTween.Hash("x", Buy5PrePos.x, "y", Buy5PrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
			iTween.MoveTo(Buy6.gameObject, iTween.Hash("x", Buy6PrePos.x, "y", Buy6PrePos.y, "time", 1.9, "delay", .1f, "easetype", "spring"));
		}
		#endregion
	/// <summary>
	/// Scales width by screen width and height by screen height separately, so textures stretch
	/// with the screen's aspect ratio. For example, the 1236x612 store background on a 1920x1080
	/// screen becomes 1854 by 826.2 pixels. An inset origin of (0, 0) puts the texture's lower-left
	/// corner at its transform position.
	/// </summary>
	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)  {
		guitextureName.pixelInset = new Rect (0, 0, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
	}
}

/*
 * Builds the world the game's scripts expect at boot and at every scene load. Boot makes one kept
 * object holding the game-wide scripts and registers blank sounds, five crocodile prefabs and a
 * bullet as named assets. It then registers every scene with Host in build order and asks for the
 * Menu. Each builder, wrapped by Add, starts from a fresh camera and title text, then creates
 * objects and wires them into the fields of its scene's script. GUI positions are viewport
 * fractions, and the static awaySpots counter is reset for each scene.
 */
using UnityEngine;

/// <summary>
/// Builds what the engine would load: the boot objects, the prefabs and every scene, each with only what its
/// scripts look up by name or tag or point at through their inspector fields, as blank placeholders.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Each name is registered below as a blank clip asset, so a lookup by any of these names finds
	/// a clip.
	/// </summary>
	static string[] Sounds = {"CROCODILE EAT HUMAN", "BLOOD SPLASH", "PEOPLE SCREAM", "CROCODILE WALK", "CROCODILE SWIM", "HitMuliple", "INSTRUCTION PAGE_B4PLAY AREA", "LoadingSound"};
	// Textures that a script slides in start at spots of their own beyond the right edge of the screen.
	static int awaySpots;

	public static void Boot () {
		GameObject Boot = new GameObject("Boot");
		Boot.AddComponent<gameConfigs>();
		Boot.AddComponent<ExitPanel>();
		Boot.AddComponent<PlusButtonsAPIExample>();
		Boot.AddComponent<GSConfig>();
		Boot.AddComponent<InAppPurchaseManager>();
		// Kept across scene loads, so these five scripts last for the whole run while scene
		// objects come and go.
		Object.DontDestroyOnLoad(Boot);
		foreach (string Sound in Sounds)
			Host.AddAsset(Sound, new AudioClip());
		// Builds Croc1 to Croc5 as full crocodiles; AddAsset takes each one out of the scene, so
		// it only serves as a template that AutoCam instantiates by the selected name.
		for (int i = 1; i <= 5; i++)
			Host.AddAsset("Croc" + i, Croc("Croc" + i));
		Host.AddAsset("Bullet", Bullet());

		Add("Menu", Menu);
		Add("CrocSelection", CrocSelection);
		Add("LevelSelection", LevelSelection);
		Add("Loading", Loading);
		// The fifteen levels share one builder. Build indices follow registration order: Menu 0,
		// CrocSelection 1, LevelSelection 2, Loading 3, Level1 to Level15 4 to 18, LevelComplete
		// 19, LevelFail 20, GameWin 21.
		for (int i = 1; i <= 15; i++)
			Add("Level" + i, Level);
		Add("LevelComplete", LevelComplete);
		Add("LevelFail", LevelFail);
		Add("GameWin", GameWin);
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// The wrapper runs at each load of the scene. It prints the scene name and resets awaySpots,
	/// so that the first Away texture is placed at x 3 again. It then adds the camera and title
	/// text every scene shares before the scene's own Build.
	/// </summary>
	static void Add (string Name, System.Action Build) {
		Host.AddScene(Name, () => {
			System.Console.WriteLine("scene " + Name);
			awaySpots = 0;
			GameObject Camera = Obj("Main Camera", 0, 0, -10);
			// Level later finds this object by name and turns it into the AutoCam rig.
			Camera.tag = "MainCamera";
			Camera.AddComponent<Camera>();
			Text("TitleText", 0.5f, 0.95f);
			Build();
		});
	}

	static GameObject Obj (string Name, float x, float y, float z, GameObject Parent = null) {
		GameObject go = new GameObject(Name);
		if (Parent != null)
			go.transform.parent = Parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// x and y are viewport fractions that GetScreenRect scales by the screen size. pixelInset
	/// stays empty, so the screen rect has zero size and a tap on it lands exactly on that point.
	/// </summary>
	static GUITexture Tex (string Name, float x, float y, GameObject Parent = null) {
		GUITexture Texture = Obj(Name, x, y, 0, Parent).AddComponent<GUITexture>();
		Texture.texture = new Texture2D();
		return Texture;
	}

	/// <summary>
	/// Gives x 3 for the first call in a scene, then 4, 5 and so on. All of these are beyond 1, so
	/// the "tap" command reports such a texture as not on screen until something moves it.
	/// </summary>
	static GUITexture Away (string Name) {
		awaySpots++;
		return Tex(Name, 2 + awaySpots, 0.5f);
	}

	static GUIText Text (string Name, float x, float y) {
		return Obj(Name, x, y, 0).AddComponent<GUIText>();
	}

	/// <summary>
	/// The size holds full extents around the object's centre, not half extents.
	/// </summary>
	static void Box (GameObject go, float x, float y, float z, bool Trigger) {
		BoxCollider Collider = go.AddComponent<BoxCollider>();
		Collider.size = new Vector3(x, y, z);
		Collider.isTrigger = Trigger;
	}

	/// <summary>
	/// The non-kinematic Rigidbody and solid box make the crocodile settle on Ground. At y 0
	/// against Ground's centre at y -0.5, the gap 0.5 doubled is 1, under the half-sum of heights 2
	/// + 1 = 3. Ground is also lower, so the crocodile rests and then gets OnCollisionStay from
	/// Ground each frame.
	/// </summary>
	static GameObject Croc (string Name) {
		GameObject Croc = Obj(Name, 0, 0, 0);
		Croc.tag = "Player";
		Controller Player = Croc.AddComponent<Controller>();
		Player.MouthRef = Obj("Mouth", 0, 0.5f, 2, Croc);
		Obj("ShooterTarget", 0, 1, 0, Croc);
		Croc.AddComponent<Animation>();
		Croc.AddComponent<AudioSource>();
		Croc.AddComponent<CharacterController>();
		Croc.AddComponent<Rigidbody>();
		Box(Croc, 2, 2, 4, false);
		return Croc;
	}

	/// <summary>
	/// Kinematic, so gravity never moves it, but its Rigidbody still lets its box register
	/// contacts.
	/// </summary>
	static GameObject Bullet () {
		GameObject Bullet = Obj("Bullet", 0, 0, 0);
		Bullet.tag = "Bullet";
		Bullet.AddComponent<Rigidbody>().isKinematic = true;
		Box(Bullet, 0.3f, 0.3f, 0.3f, false);
		return Bullet;
	}

	static void Menu () {
		MenuHandler Menu = Obj("MenuHandler", 0, 0, 0).AddComponent<MenuHandler>();
		Menu.Play = Away("Play");
		Menu.Settings = Away("Settings");
		Menu.Store = Away("Store");
		Menu.MGamesMenu = Away("MGamesMenu");
		Menu.ShareMenu = Away("ShareMenu");
		Menu.LBoardMenu = Away("LBoardMenu");
		Menu.AchMenu = Away("AchMenu");
		Menu.HomeSet = Away("HomeSet");
		Menu.SoundSet = Away("SoundSet");
		Menu.MGamesSet = Away("MGamesSet");
		Menu.LogoSet = Away("LogoSet");
		Menu.SetBG = Away("SetBG");
		Menu.HomeStore = Away("HomeStore");
		Menu.NoAdds = Away("NoAdds");
		Menu.UnlockCrocs = Away("UnlockCrocs");
		Menu.UnlockCnL = Away("UnlockCnL");
		Menu.Pack1 = Away("Pack1");
		Menu.Pack2 = Away("Pack2");
		Menu.Pack3 = Away("Pack3");
		Menu.Buy1 = Away("Buy1");
		Menu.Buy2 = Away("Buy2");
		Menu.Buy3 = Away("Buy3");
		Menu.Buy4 = Away("Buy4");
		Menu.Buy5 = Away("Buy5");
		Menu.Buy6 = Away("Buy6");
		Menu.StoreBG = Away("StoreBG");
		// Add built the camera just before this builder ran, so Find returns it.
		Menu.MyCamera = GameObject.Find("Main Camera");
		Menu.CamPosMain = Obj("CamPosMain", 0, 0, -10).transform;
		Menu.CamPosSet = Obj("CamPosSet", 20, 0, -10).transform;
		Menu.CamPosStore = Obj("CamPosStore", -20, 0, -10).transform;
		// Six price texts in a row at x 0.08, 0.23, 0.38, 0.53, 0.68 and 0.83.
		Menu.BuyPrices = new GUIText[6];
		for (int i = 0; i < 6; i++)
			Menu.BuyPrices[i] = Text("BuyPrice" + (i + 1), 0.08f + 0.15f * i, 0.2f);
	}

	static void CrocSelection () {
		SelectMe Select = Obj("Selector", 0, 0, 0).AddComponent<SelectMe>();
		Select.NextButton = Tex("NextButton", 0.88f, 0.5f);
		Select.PrevButton = Tex("PrevButton", 0.06f, 0.5f);
		Select.HiddenSelector = Tex("HiddenSelector", 0.1875f, 0.2f);
		Select.BuyButn = Tex("BuyButn", 0.4f, 0.05f);
		Select.Back = Tex("Back", 0.02f, 0.88f);
		Select.Store = Tex("Store", 0.9f, 0.88f);
		Select.Plus = Tex("Plus", 0.8f, 0.88f);
		Select.Lock = Tex("Lock", 0.08f, 0.01f);
		Select.MoneyPatch = Tex("MoneyPatch", 0.2f, 0.03f);
		Select.Title = Tex("Title", 0.26f, 0.85f);
		Select.WatchVideo = Tex("WatchVideo", 0.7f, 0.02f);
		Select.BuyCocs = Tex("BuyCocs", 0.56f, 0.02f);
		Select.MoneyAvail = Text("MoneyAvail", 0.22f, 0.06f);
		Select.PriceLable = Text("PriceLable", 0.42f, 0.14f);
		Select.WatchText = Text("WatchText", 0.7f, 0.16f);
		Select.Pos1 = Obj("Pos1", 0, 0, 0).transform;
		Select.Pos2 = Obj("Pos2", 10, 0, 0).transform;
		Select.Pos3 = Obj("Pos3", 20, 0, 0).transform;
		Select.Pos4 = Obj("Pos4", 30, 0, 0).transform;
		Select.Pos5 = Obj("Pos5", 40, 0, 0).transform;
		Select.MyCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		Select.Select = new Texture2D();
		Select.Buy = new Texture2D();
		Select.StoreObj = Obj("StoreObj", 0, 0, 0);
		// Inactive at start, so Host neither finds it nor runs its behaviours until it is
		// activated.
		Select.StoreObj.SetActive(false);
	}

	static void LevelSelection () {
		LevelSelection Levels = Obj("Selector", 0, 0, 0).AddComponent<LevelSelection>();
		Levels.NextButton = Tex("NextButton", 0.88f, 0.5f);
		Levels.PrevButton = Tex("PrevButton", 0.06f, 0.5f);
		Levels.HiddenSelector = Tex("HiddenSelector", 0.1875f, 0.2f);
		Levels.Back = Tex("Back", 0.02f, 0.88f);
		Levels.Title = Tex("Title", 0.26f, 0.85f);
		Levels.LevelLock = Tex("LevelLock", 0.08f, 0.01f);
		Levels.Continue = Tex("Continue", 0.35f, 0.02f);
		Levels.BuyLevels = Tex("BuyLevels", 0.7f, 0.02f);
		// L is not created here, so LevelSelection must already hold at least 15 slots or index 14
		// throws.
		for (int i = 0; i < 15; i++)
			Levels.L[i] = Obj("L" + (i + 1), 10 * i, 0, 0).transform;
		Levels.CamPos = Obj("CamPos", 0, 0, -10).transform;
	}

	static void Loading () {
		Loading Loader = Obj("Loading", 0, 0, 0).AddComponent<Loading>();
		Loader.BG = Tex("BG", 0, 0);
		Loader.Loader = Tex("Loader", 0.4f, 0.1f);
		Loader.LoaderImg = new Texture[] {new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D()};
		Loader.TaskText = Text("TaskText", 0.5f, 0.5f);
		Loader.taskTitle = Text("taskTitle", 0.5f, 0.6f);
	}

	// Every level has this layout: the crocodile comes in at the camera rig, and the enemies stand on the line ahead of it.
	static void Level () {
		// The rig is put at the origin because AutoCam's Start instantiates the selected crocodile
		// at the rig's own position and rotation.
		GameObject Rig = GameObject.Find("Main Camera");
		Rig.transform.position = Vector3.zero;
		Rig.AddComponent<AutoCam>();

		Text("ScorePop", 0.5f, 0.4f);
		Text("TaskText", 0.3f, 0.6f);
		Text("TimerText", 0.43f, 0.95f);
		Text("CounterText", 0.31f, 0.95f);
		Text("ScoreHUD", 0.55f, 0.95f);
		Tex("TaskPatch", 0.25f, 0.3f);
		Tex("TaskClose", 0.25f, 0.14f);
		Tex("PauseHUD", 0.95f, 0.92f);
		GameObject HealthBar = Obj("HealthBarObjs", 0, 0, 0);
		Tex("HealthBarFill", 0.02f, 0.84f, HealthBar);
		Tex("HealthBarFrame", 0.02f, 0.9f, HealthBar);
		Tex("HealthCroc", 0.2f, 0.85f, HealthBar);
		Tex("CounterIcon", 0.3f, 0.92f, HealthBar);
		Tex("TimerIcon", 0.42f, 0.92f, HealthBar);
		Tex("ScoreIcon", 0.54f, 0.92f, HealthBar);
		GameObject Controls = Obj("Controlls", 0, 0, 0);
		Tex("AttackButn", 0.85f, 0.05f, Controls);
		// The only texture given a size, 150 by 150 pixels, so it alone covers an area rather than
		// a point.
		Tex("Navigation", 0.02f, 0.05f, Controls).pixelInset = new Rect(0, 0, 150, 150);
		// Host sets loadedLevelName before running the builder, so here it already names the level
		// being built.
		if (Application.loadedLevelName == "Level1") {
			GameObject Help = Obj("HelpObjects", 0, 0, 0);
			Tex("HelpPop", 0.23f, 0.25f, Help);
			Tex("HelpOk", 0.6f, 0.12f, Help);
		}

		GameObject Manager = Obj("GameManager", 0, 0, 0);
		GameManager Game = Manager.AddComponent<GameManager>();
		Game.LevelTarget = 4;
		Game.WishBoard = Obj("WishBoard", 0, 0, 0);
		Game.CongratsBoard = Tex("CongratsBoard", 0, 0, Game.WishBoard);
		Game.NextButton = Tex("NextButton", 0, 0, Game.WishBoard);
		Manager.AddComponent<TimeManager>();
		PauseGame Pause = Manager.AddComponent<PauseGame>();
		Pause.Resume = Tex("Resume", 0.45f, 0.01f);
		Pause.Restart = Tex("Restart", 0.6f, 0.01f);
		Pause.HomePause = Tex("HomePause", 0.3f, 0.01f);
		Pause.PauseBoard = Tex("PauseBoard", 0.17f, 0.25f);

		Obj("BloodParticle", 0, 0, 0).AddComponent<ParticleSystem>();
		// A box 1 high centred at y -0.5 puts Ground's top at 0. Its 400 length centred at z 50
		// spans z -150 to 250, which covers every enemy and alert point.
		GameObject Ground = Obj("Ground", 0, -0.5f, 50);
		Ground.tag = "Ground";
		Box(Ground, 200, 1, 400, false);
		GameObject Water = Obj("Water", -30, -0.5f, 50);
		Water.tag = "Water";
		Box(Water, 20, 1, 400, false);
		Water.AddComponent<Renderer>().materials = new Material[] {new Material()};
		Water.AddComponent<AnimatedUVs>();
		GameObject AlertPoints = Obj("AlertPoints", 0, 0, 0);
		Obj("AlertPoint1", 0, 0, 30, AlertPoints);
		Obj("AlertPoint2", 0, 0, 45, AlertPoints);
		Obj("AlertPoint3", 0, 0, 60, AlertPoints);
		// Crates sit at x 0 and 6 at z -5, behind the start. Each falls until it rests on Ground,
		// and gets OnCollisionEnter once, then OnCollisionStay, from anything it touches there.
		for (int i = 1; i <= 2; i++) {
			GameObject Crate = Obj("Crate" + i, 6 * (i - 1), 0, -5);
			Crate.tag = "Objects";
			Crate.AddComponent<Rigidbody>();
			Box(Crate, 1, 1, 1, false);
		}

		// Turned 180 degrees, so Walk's forward motion takes it toward the start along -z.
		GameObject Male = Enemy("EnemyMale", "EnemyMale", 12);
		Male.transform.rotation = Quaternion.Euler(0, 180, 0);
		Male.AddComponent<Walk>();
		GameObject Female = Enemy("EnemyFeMale", "EnemyFeMale", 24);
		Female.AddComponent<CharAnimationManager>();
		// Agent and controller start disabled; Host moves an agent only while it is enabled.
		NavMeshAgent Agent = Female.AddComponent<NavMeshAgent>();
		Agent.stoppingDistance = 0.5f;
		Agent.enabled = false;
		Female.AddComponent<NavigationController>().enabled = false;
		Enemy("Animal", "Animal", 36).AddComponent<CharAnimationManager>();
		// Tagged EnemyMale, so anything that goes by tag treats the shooter like the male enemy.
		GameObject Gunman = Enemy("Shooter", "EnemyMale", 48);
		Gunman.AddComponent<Shooter>().SpawnPoint = Obj("SpawnPoint", 0, 1, 1.5f, Gunman).transform;
		// The first use of a clip's name gives the Animation that clip.
		Gunman.AddComponent<Animation>()["Shoot"].time = 0f;
	}

	/// <summary>
	/// Enemies sit 12 apart on z at 12, 24, 36 and 48. A trigger box without a Rigidbody registers
	/// contacts only with bodies, such as the crocodile or a bullet. Each body gets OnTriggerEnter
	/// once per contact. A crocodile at z 0 reaches an enemy once their z gap is under (4 + 1) / 2
	/// = 2.5.
	/// </summary>
	static GameObject Enemy (string Name, string Tag, float z) {
		GameObject Man = Obj(Name, 0, 0, z);
		Man.tag = Tag;
		Man.AddComponent<Enemy>();
		Man.AddComponent<Animator>();
		Box(Man, 1, 2, 1, true);
		return Man;
	}

	static void LevelComplete () {
		LevelComplete Screen = Obj("LevelComplete", 0, 0, 0).AddComponent<LevelComplete>();
		Screen.Board = Away("Board");
		Screen.Title = Away("Title");
		Screen.NextButton = Away("NextButton");
		Screen.MGames = Away("MGames");
		Screen.Share = Away("Share");
		Screen.LBoard = Away("LBoard");
		Screen.Achieve = Away("Achieve");
		Screen.Home = Away("Home");
		Screen.Replay = Away("Replay");
		// These texts sit at x 3, past the right edge.
		Screen.ScoreText = Text("ScoreText", 3, 0.6f);
		Screen.TotalScore = Text("TotalScore", 3, 0.3f);
		Screen.BonusScore = Text("BonusScore", 3, 0.45f);
	}

	static void LevelFail () {
		LevelFail Screen = Obj("LevelFail", 0, 0, 0).AddComponent<LevelFail>();
		Screen.Board = Away("Board");
		Screen.Title = Away("Title");
		Screen.RetryButton = Away("RetryButton");
		Screen.Mgames = Away("Mgames");
		Screen.Home = Away("Home");
	}

	static void GameWin () {
		GameWin Screen = Obj("GameWin", 0, 0, 0).AddComponent<GameWin>();
		Screen.Board = Away("Board");
		Screen.Title = Away("Title");
		Screen.MGames = Away("MGames");
		Screen.Share = Away("Share");
		Screen.LBoard = Away("LBoard");
		Screen.Achieve = Away("Achieve");
		Screen.Home = Away("Home");
		// Unlike LevelComplete's, these texts start on screen at x 0.3.
		Screen.ScoreText = Text("ScoreText", 0.3f, 0.6f);
		Screen.TotalScore = Text("TotalScore", 0.3f, 0.3f);
		Screen.BonusScore = Text("BonusScore", 0.3f, 0.45f);
	}
}

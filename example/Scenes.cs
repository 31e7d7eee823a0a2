// The scenes, as the engine would load them from the project's scene files: each holds the objects that
// its scripts find by name or reach through fields, with the components and field values they use.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build is the engine's scene builder: each case adds the objects its scripts find by name or get
/// through fields. A name outside the switch builds nothing. Persistent runs once, from Host's
/// constructor.
/// </summary>
public static class Scenes {

	static GameObject Obj(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Used for panels and popups that scripts open later with SetActive.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent = null) {
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	/// <summary>A tappable object: a collider and a sprite, as SetClickable needs.</summary>
	static GameObject Tappable(string name, GameObject parent = null, bool enabled = true) {
		GameObject go = Obj(name, parent);
		go.AddComponent<Collider2D>().enabled = enabled;
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static Text Label(string name, string text, GameObject parent = null) {
		Text t = new GameObject(name, typeof(RectTransform)).AddComponent<Text>();
		if (parent != null) t.transform.parent = parent.transform;
		t.text = text;
		return t;
	}

	static TextMesh Mesh(string name, GameObject parent = null) { return Obj(name, parent).AddComponent<TextMesh>(); }

	/// <summary>
	/// Makes a named object holding one component of type T and returns that component, so its
	/// fields can be set in the same expression.
	/// </summary>
	static T With<T>(string name, GameObject parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }

	static void Common() {
		// Tagged MainCamera so Camera.main finds it; the AudioListener lets scene audio be heard.
		GameObject camera = Obj("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
	}

	/// <summary>A menu scene's camera, Back (Escape) and analytics.</summary>
	static void Menu() {
		// Every menu scene gets these, so Escape handling and analytics start in each.
		Common();
		With<Back>("Back");
		With<InitAnalytic>("InitAnalytic");
	}

	/// <summary>
	/// Used for both Inventory and NetworkManager, with the address field filled in so the checker
	/// has a host to try.
	/// </summary>
	static InternetChecker Checker(GameObject go) {
		InternetChecker checker = go.AddComponent<InternetChecker>();
		checker.address = "127.0.0.1";
		return checker;
	}

	/// <summary>The objects kept across scenes, made once before the main menu.</summary>
	public static void Persistent(bool malay) {
		// Built into mainmenu after it loads. ChooseLanguage takes the --malay choice, and the
		// call-state bridge is set to pause audio.
		With<Load>("Load");
		GameObject inventory = Obj("Inventory");
		inventory.AddComponent<Inventory>();
		Checker(inventory);
		With<Music>("Music");
		GameObject singleton = Obj("Singleton");
		singleton.AddComponent<Singleton>();
		singleton.AddComponent<ChooseLanguage>().Language_BM = malay;
		singleton.AddComponent<PushNot>();
		singleton.AddComponent<CallStateBridge>().needPauseAudio = true;
		With<FbSetup>("FbSetup");
		With<GoogleAnalyticsV3>("GoogleAnalytics");
	}

	public static void Build(string scene) {
		switch (scene) {
			case "mainmenu": MainMenu(); break;
			case "AvatarScene": AvatarScene(); break;
			case "PlayMenu": PlayMenu(); break;
			case "CategoryScene": CategoryScene(); break;
			// LoadingScene needs only a camera.
			case "LoadingScene": Common(); break;
			case "wheeloffortune": Round(); break;
		}
	}

	static void MainMenu() {
		Menu();
		GameObject guest = Obj("PlayAsGuestButton");
		guest.AddComponent<mainmenu>();
		// The guest button starts non-interactable, so press PlayAsGuestButton is refused until a
		// script sets interactable.
		guest.AddComponent<Button>().interactable = false;
		guest.AddComponent<ButtonInteract>();
		// Each of these buttons carries mainmenu, so press NAME METHOD reaches its handlers.
		foreach (string button in new[] { "PassPlay", "Increase", "Decrease", "Exit" }) {
			GameObject go = Obj(button);
			go.AddComponent<mainmenu>();
			go.AddComponent<Button>();
		}
		// NoOfPlayers starts on the two-player picture loaded from Resources.
		With<SpriteRenderer>("NoOfPlayers").sprite = Resources.Load("Images/MainMenu/2 Players", typeof(Sprite)) as Sprite;
		GameObject network = Obj("NetworkManager");
		network.AddComponent<NetworkManager>();
		Checker(network);
	}

	static void AvatarScene() {
		Menu();
		AvatarNavigation avatars = With<AvatarNavigation>("AvatarNavigation");
		// Three pictures of each kind, M00 to M02 and F00 to F02, as children of AvatarNavigation.
		for (int i = 0; i < 3; i++) {
			avatars.MaleImageList.Add(With<Image>("M0" + i, avatars.gameObject).gameObject);
			avatars.FemaleImageList.Add(With<Image>("F0" + i, avatars.gameObject).gameObject);
		}
		avatars.nameText = With<InputField>("NameInput");
	}

	static void PlayMenu() {
		Menu();
		// The prize text starts empty; DailyBonus.Spin writes the gold won into it.
		With<DailyBonus>("DailyBonus").prizeText = Label("PrizeText", string.Empty);
		Label("Gold", "0").gameObject.AddComponent<Gold>();
	}

	static void CategoryScene() {
		Menu();
		Navigation categories = With<Navigation>("Categories");
		// The 15 items follow CategoryManager's category order, since its levels are indexed by
		// Navigation.index.
		foreach (string name in new[] { "Animal", "Fruit", "Stationery", "Occupation", "Country", "Plant", "Person", "Brand",
			"Household", "Phrase", "Movie", "Song", "Event", "WebOfWords", "Landmark" })
			categories.itemsList.Add(Obj(name, categories.gameObject));
		CategoryManager manager = With<CategoryManager>("CategoryManager");
		// Each popup starts hidden, with its points text as a child.
		manager.unlockPopUp = Hidden("UnlockPopUp");
		manager.pointToUnlock = Label("PointToUnlock", string.Empty, manager.unlockPopUp);
		manager.buyCoinsPopUp = Hidden("BuyCoinsPopUp");
		manager.pointToUnlock2 = Label("PointToUnlock2", string.Empty, manager.buyCoinsPopUp);
		OptionPanel options = With<OptionPanel>("OptionPanel");
		// The option panels start hidden; Volume and LogOut sit inside the setting panel.
		options.settingPanel = Hidden("SettingPanel", options.gameObject);
		With<Image>("Volume", options.settingPanel).gameObject.AddComponent<Volume>();
		With<LoginManager>("LogOut", options.settingPanel);
		options.iapPanel = Hidden("IAPPanel", options.gameObject);
		options.leaderboardPanel = Hidden("LeaderboardPanel", options.gameObject);
		RankManager rank = With<RankManager>("RankManager", options.leaderboardPanel);
		string[] names = { "Aminah", "Badrul", "Chong", "Devi", "Elias" };
		// Five leaderboard rows, with scores starting at 250000 and falling by 50000: the fifth is
		// 250000 - 50000 * 4 = 50000.
		for (int i = 0; i < names.Length; i++) {
			rank.rankPlayerName.Add(Label("RankName" + (i + 1), names[i], rank.gameObject));
			rank.rankPlayerScore.Add(Label("RankScore" + (i + 1), (250000 - 50000 * i).ToString(), rank.gameObject));
		}
		Label("Gold", "0").gameObject.AddComponent<Gold>();
		Label("Shield", "0").gameObject.AddComponent<Shield>();
		Label("Score", "0").gameObject.AddComponent<Score>();
		ScreenManager screen = With<ScreenManager>("ScreenManager");
		screen.winLoseIndication = Obj("WinLoseIndication").transform;
		screen.optionPanel = options.transform;
		Obj("NetworkPanel");
		// The title carries its Malay text for LanguageSetting.
		LanguageSetting title = Label("CategoryTitle", "CHOOSE A CATEGORY").gameObject.AddComponent<LanguageSetting>();
		title.Malay_1 = "PILIH KATEGORI";
	}

	/// <summary>
	/// Five sprites named name1 to name5, one per list entry.
	/// </summary>
	static List<Sprite> Sprites(string name) {
		List<Sprite> list = new List<Sprite>();
		for (int i = 1; i <= 5; i++) list.Add(Sprite.Create(name + i));
		return list;
	}

	static void Round() {
		Common();
		GameObject mainWheel = Obj("Main Wheel");
		// The wheel turns as a physics body, and its sprite is also the one Category swaps.
		SpriteRenderer wheelSprite = mainWheel.AddComponent<SpriteRenderer>();
		Rigidbody2D body = mainWheel.AddComponent<Rigidbody2D>();
		body.inertia = 3500f;
		body.angularDrag = 0.8f;
		FreezeWheel freeze = mainWheel.AddComponent<FreezeWheel>();
		// 24 slots with the twelfth split into three gives 26 colliders: part01 to part24, with
		// part12a, part12b and part12c, the names Host.Segment looks up.
		for (int i = 1; i <= 24; i++) {
			foreach (string part in i == 12 ? new[] { "12a", "12b", "12c" } : new[] { i.ToString("00") }) {
				GameObject segment = Obj("part" + part, mainWheel);
				segment.AddComponent<Collider2D>();
				segment.AddComponent<AudioSource>();
			}
		}
		GameObject wheelObject = Obj("Wheel");
		Wheel wheel = wheelObject.AddComponent<Wheel>();
		// This Animator is the one Host.WheelAssets plays and Press checks for Move.
		Animator animator = wheelObject.AddComponent<Animator>();
		wheel.hinge = wheelObject.AddComponent<HingeJoint2D>();
		wheel.freezeWheel = freeze;
		wheel.jackpotGameObject = Obj("Jackpot");
		Obj("SpinButtonEffect");
		TextMesh message = Mesh("Message");
		Text mainBar = Label("MessageMainBar", string.Empty);
		// MessageBar writes to the Message text mesh.
		Label("MessageBar", string.Empty).gameObject.AddComponent<MessageBar>().messageBar = message;
		TextMesh categoryText = Mesh("CategoryText");
		// The category bar gets both the category mesh and the main bar text.
		CategoriesText categoryBar = Label("CategoryBar", string.Empty).gameObject.AddComponent<CategoriesText>();
		categoryBar.categoryMessage = categoryText;
		categoryBar.normalMessage = mainBar;
		CreateTiles tiles = With<CreateTiles>("CreateTiles");
		tiles.categoryText = categoryText;

		With<Player>("Player");
		TextMesh[] scores = new TextMesh[3];
		// Seats Player 1 to 3; each score mesh starts at 0, and the meshes go to Pointer.scores.
		for (int i = 1; i <= 3; i++) {
			GameObject seat = Obj("Player " + i);
			Mesh("Player" + i + "Name", seat);
			scores[i - 1] = Mesh("Score" + i, seat);
			scores[i - 1].text = "0";
			With<SpriteRenderer>("Avatar" + i, seat);
			With<SpriteRenderer>("Scorebox" + i, seat);
		}
		// The timer holds the green and red sprites and its image, and the wheel holds the same
		// timer.
		Timer timer = Label("Timer", string.Empty).gameObject.AddComponent<Timer>();
		timer.timerImage = With<Image>("TimerImage").gameObject;
		timer.greenImage = Sprite.Create("TimerGreen");
		timer.redImage = Sprite.Create("TimerRed");
		wheel.quizTimer = timer;

		GameObject managerObject = Obj("GameManager");
		Category category = managerObject.AddComponent<Category>();
		category.mainWheel = wheelSprite;
		category.wheelAnchor = With<SpriteRenderer>("WheelAnchor");
		category.wheelPointerBar = With<SpriteRenderer>("WheelPointerBar");
		// Four sprite lists of five each, such as Wheel1 to Wheel5, for Category to choose from.
		category.wheelList = Sprites("Wheel");
		category.wheelAnchorList = Sprites("WheelAnchor");
		category.wheelPointerBarList = Sprites("WheelPointerBar");
		category.wheelPointerList = Sprites("WheelPointer");

		GameObject choice = Obj("Choice");
		// Spin, Solve and BuyVowel sit under Choice as tappable objects; the Spin object's GameUI
		// is the one the wheel holds.
		GameUI gameUI = Tappable("Spin", choice).AddComponent<GameUI>();
		wheel.gameUI = gameUI;
		Tappable("Solve", choice).AddComponent<SBox>();
		Tappable("BuyVowel", choice).AddComponent<BuyVowel>();
		GameObject keyPad = Obj("KeyPad");
		keyPad.transform.position = new Vector3(-1.2f, -7f, -1f);
		// One tappable key per letter a to z, named by its letter, with ShowAlphabets to get the
		// tap.
		for (char c = 'a'; c <= 'z'; c++) Tappable(c.ToString(), keyPad).AddComponent<ShowAlphabets>();
		GameObject enter = Tappable("Enter", keyPad, false);
		enter.AddComponent<Solve>();
		enter.AddComponent<AudioSource>();
		Tappable("Backspace", keyPad, false).AddComponent<Backspace>();
		With<MoveBox>("MoveBox");
		With<AI>("AI");

		GameObject pointerObject = Obj("Pointer");
		pointerObject.AddComponent<SpriteRenderer>();
		pointerObject.AddComponent<AudioSource>();
		// Kinematic, so physics forces do not move the pointer.
		pointerObject.AddComponent<Rigidbody2D>().isKinematic = true;
		pointerObject.AddComponent<HingeJoint2D>();
		Pointer pointer = pointerObject.AddComponent<Pointer>();
		// The pointer's sprite renderer is also Category's wheelPointer.
		category.wheelPointer = pointerObject.GetComponent<SpriteRenderer>();
		pointer.category = category;
		pointer.scores = scores;
		pointer.GameMaster = message;
		pointer.wheel = wheel;
		pointer.wheelAnimator = animator;
		// Wheel and pointer refer to each other both ways.
		wheel.pointer = pointer;
		wheel.pointerTransform = pointerObject;

		GameManager manager = managerObject.AddComponent<GameManager>();
		manager.category = category;
		manager.pointer = pointer;
		manager.timer = timer;
		manager.guessCorrectSound = new AudioClip { name = "GuessCorrect" };
		manager.guessWrongSound = new AudioClip { name = "GuessWrong" };
		// The win and lose panels start hidden, each with its own AudioSource and texts.
		manager.winPanel = Hidden("WinPanel");
		manager.winPanel.AddComponent<AudioSource>();
		manager.avatarImage = With<Image>("WinAvatar", manager.winPanel);
		manager.playerNameText = Label("WinPlayerName", string.Empty, manager.winPanel);
		manager.winGameText = Label("WinGameText", string.Empty, manager.winPanel);
		// YOU WIN carries its Malay text for LanguageSetting.
		LanguageSetting winScore = Label("WinScoreText", "YOU WIN", manager.winPanel).gameObject.AddComponent<LanguageSetting>();
		winScore.Malay_1 = "ANDA MENANG";
		ShareCopyButton share = With<ShareCopyButton>("ShareCopyButton", manager.winPanel);
		share.txt = manager.winGameText;
		share.txtInput = With<InputField>("ShareInput", manager.winPanel);
		manager.losePanel = Hidden("LosePanel");
		manager.losePanel.AddComponent<AudioSource>();
		// The lose panel's UIText entries use the actions name and ans; only ans gets CreateTiles.
		Label("LoseNameText", string.Empty, manager.losePanel).gameObject.AddComponent<UIText>().action = "name";
		UIText answer = Label("AnswerText", string.Empty, manager.losePanel).gameObject.AddComponent<UIText>();
		answer.action = "ans";
		answer.createTiles = tiles;
		manager.gameOverScoreText = Label("GameOverScoreText", string.Empty, manager.losePanel);
		manager.buyShieldDialog = Hidden("BuyShieldDialog");
		manager.popUp = Hidden("PopUp");
		PopUp popUp = manager.popUp.AddComponent<PopUp>();
		// The popup scales to full size in 0.5 s and back in 0.5 s, after a 1 s delay.
		popUp.scaleTo = Vector3.one;
		popUp.scaleToTime = 0.5f;
		popUp.scaleBackTime = 0.5f;
		popUp.scaleBackTimeDelay = 1f;
		manager.popUpText = Label("PopUpText", string.Empty, manager.popUp);
		manager.shieldFX = Hidden("ShieldFX");
		// Player 1 is the seat made earlier in this method, so this Find must stay after the seat
		// loop.
		manager.shieldTransform = GameObject.Find("Player 1").transform;

		// The round is not built through Menu, so it adds its own Back and InitAnalytic here.
		With<GoogleMobileAdsManager>("AdmobManager");
		Obj("NetworkPanel");
		With<Back>("Back");
		With<InitAnalytic>("InitAnalytic");
	}
}

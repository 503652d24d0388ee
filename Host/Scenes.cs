/*
 * Builds the four scenes the host loads, as builder methods that Register hands to Engine under
 * the names Splash, SignInPage, Menu and InGame. Each builder creates named GameObjects, adds the
 * game's components and sets by hand the fields they read. It then calls Fill, which gives each
 * public reference field that is still empty a blank child named after the field. Initial state is
 * applied after Fill, since Fill creates most of those objects: pages are hidden, panels scaled to
 * zero and some moved aside. Nothing wakes while a builder runs, because Engine.LoadNow wakes the
 * active objects only after the builder returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, in place of Unity's scene files: the first commit's classes
/// on named GameObjects, with every field a job touches set. Objects are named after the class or
/// field they stand for; the art is blank.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Number of level buttons on the menu, numbered 1 to 20.
	/// </summary>
	public const int LevelCount = 20;

	public static void Register()
	{
		Engine.RegisterScene("Splash", BuildSplash);
		Engine.RegisterScene("SignInPage", BuildSignInPage);
		Engine.RegisterScene("Menu", BuildMenu);
		Engine.RegisterScene("InGame", BuildInGame);
	}

	public static string BundledXml()
	{
		// Reads the ad configuration embedded as a resource named ads_config.xml in the assembly
		// that holds JAdController, and returns it whole.
		using (Stream s = typeof(JAdController).Assembly.GetManifestResourceStream("ads_config.xml"))
			return new StreamReader(s).ReadToEnd();
	}

	static void BuildSplash()
	{
		MainCamera();
		Fill(Add<SplashLoader>("SplashLoader"));

		GameObject ads = new GameObject("Ads");
		// The XML is in place before JAdController's Awake, which runs only after the builder
		// returns.
		ads.AddComponent<JAdController>().saved_xml = new TextAsset(BundledXml());
		JAdsHandler handler = ads.AddComponent<JAdsHandler>();
		BigAd2017 bigAd = ads.AddComponent<BigAd2017>();
		SmallAd2017 smallAd = ads.AddComponent<SmallAd2017>();
		JMoreGameList moreGames = ads.AddComponent<JMoreGameList>();
		// Awake later runs on the Ads object's components in the order they were added:
		// JAdController, JAdsHandler, the three ad views, then this list.
		foreach (Type t in new[] { typeof(JUnityAds), typeof(JAllCalls), typeof(JGoogleAds), typeof(JHeyZap), typeof(JRewardVideoHandler),
			typeof(JGameServices), typeof(JFacebook), typeof(JInApp), typeof(JNotification) })
			ads.AddComponent(t);

		// Fill skips array fields, so arrays are built here by hand before it runs.
		handler.moreGameContent = Many("moreGameContent", 2, ads.transform);
		handler.exitPageInfoContent = Many("exitPageInfoContent", 2, ads.transform);
		Fill(handler);
		// Runs after Fill, which made these pages. Each page starts hidden, and so does the ad
		// canvas.
		foreach (GameObject page in new[] { handler.exitPage, handler.bigAd, handler.smallAd, handler.camera_Ads, handler.exitpage2, handler.freeCreditPage }
			.Concat(handler.moreGameContent).Concat(handler.exitPageInfoContent))
			page.SetActive(false);
		handler.canvas_Ads.enabled = false;

		bigAd.GuiTextuerHolder = Child("GuiTextuerHolder", handler.bigAd.transform, typeof(GUITexture));
		bigAd.MObj = Tile("BigAdPage", handler.bigAd.transform);

		smallAd.adPic = Child("adPic", handler.smallAd.transform, typeof(Image), typeof(Button), typeof(RectTransform)).GetComponent<Image>();

		moreGames.GuiTextuerHolder = Child("MoreGameTextures", ads.transform, typeof(GUITexture));
		moreGames.featureSprite = Child("featureSprite", handler.exitPage.transform, typeof(Image), typeof(Button)).GetComponent<Image>();
		moreGames.exitSprite = Child("exitSprite", handler.exitPage.transform, typeof(Image), typeof(Button)).GetComponent<Image>();
		// ContentScorller and ParentObj live under the first of the two moreGameContent objects.
		moreGames.ContentScorller = Child("ContentScorller", handler.moreGameContent[0].transform, typeof(RectTransform));
		moreGames.ParentObj = Child("ParentObj", handler.moreGameContent[0].transform);
		moreGames.MObj = Tile("MoreGameTile", moreGames.ParentObj.transform);
		// Four exit pictures and four download pictures, named exitPic0 to exitPic3 and
		// downloadPic0 to downloadPic3, each with its own Button.
		moreGames.exitPics = Enumerable.Range(0, 4).Select(i => Child("exitPic" + i, handler.exitpage2.transform, typeof(Image), typeof(Button)).GetComponent<Image>()).ToArray();
		moreGames.downloadPics = Enumerable.Range(0, 4).Select(i => Child("downloadPic" + i, handler.exitpage2.transform, typeof(Image), typeof(Button)).GetComponent<Image>()).ToArray();
	}

	/// <summary>An inactive page prefab with a clickable picture inside.</summary>
	static GameObject Tile(string name, Transform parent)
	{
		GameObject tile = Child(name, parent, typeof(RectTransform));
		Child("Picture", tile.transform, typeof(Image), typeof(Button));
		// Cloning keeps activeSelf, so copies made from this template also start inactive.
		tile.SetActive(false);
		return tile;
	}

	static void BuildSignInPage()
	{
		MainCamera();
		// Fill returns the component, so the chain reaches the loadingObj that Fill has just
		// created and hides it.
		Fill(Add<SignInPage>("SignInPage")).loadingObj.SetActive(false);
	}

	static void BuildMenu()
	{
		GameObject cam = MainCamera();
		// The camera gets an Animator and is given to menu.cam before Fill, so Fill leaves that
		// field alone.
		cam.AddComponent<Animator>();
		Menu menu = Add<Menu>("Menu");
		menu.cam = cam;
		menu.whatsAppShare = Many("whatsAppShare", 2, menu.transform);
		menu.tapType = Many("tapType", 3, menu.transform);
		// The 20 rally and 6 retro car objects start inactive, and cars stays an empty array.
		menu.rallyCars = Many("RallyCar", 20, menu.transform, false);
		menu.retroCars = Many("RetroCar", 6, menu.transform, false);
		menu.cars = new GameObject[0];
		menu.unlockSubItem = Many("unlockSubItem", 2, menu.transform);
		menu.lockSubItem = Many("lockSubItem", 2, menu.transform);
		Fill(menu);
		// These start at zero scale but stay active.
		foreach (GameObject g in new[] { menu.title_Menu, menu.playBtn_Menu, menu.store_Menu, menu.settings_Menu, menu.rate_Menu, menu.moreGame_Menu,
			menu.settingPanel, menu.nextPlayerBtn, menu.prePlayerBtn, menu.playBtn_PS })
			g.transform.localScale = Vector3.zero;
		foreach (GameObject g in new[] { menu.storePage, menu.levelSelectPage, menu.loadingPage, menu.exitPage, menu.unlockItem, menu.lockItem, menu.messagePlayerUnlock })
			g.SetActive(false);
		// Pages are placed far from the origin: the store at x 2500, level selection at x 7000 and
		// the player top bar at y 850.
		menu.storePage.transform.localPosition = new Vector3(2500, 0, 0);
		menu.levelSelectPage.transform.localPosition = new Vector3(7000, 0, 0);
		menu.topBa_Playerr.transform.localPosition = new Vector3(0, 850, 0);
		// Moves the level content, which Fill put under Menu, into the level page, so the buttons
		// share that page's active state.
		menu.contentLevelSelection.transform.parent = menu.levelSelectPage.transform;
		for (int i = 1; i <= LevelCount; i++)
		{
			// Each button is parented before Fill, so the lock and count objects that Fill adds go
			// under it. Levels run from 1 to LevelCount.
			LevelButtons button = Add<LevelButtons>("Level" + i);
			button.transform.parent = menu.contentLevelSelection.transform;
			button.level = i;
			Fill(button);
		}

		// The pop-up manager is built the same way in Menu and InGame.
		PopUp();
		SoundOnOff sound = Add<SoundOnOff>("SoundOnOff");
		// The Image goes on the object itself, before Fill, which only handles public fields.
		sound.gameObject.AddComponent<Image>();
		Fill(sound);
		VipBonusImage vip = Add<VipBonusImage>("VipBonusImage");
		vip.gameObject.AddComponent<Image>();
		Fill(vip);
	}

	static void BuildInGame()
	{
		GameManager gm = Add<GameManager>("GameManager");
		// 23 level objects, which start inactive, and 23 car positions, which start active.
		gm.Levels = Many("Level", 23, gm.transform, false);
		gm.carPos = Many("carPos", 23, gm.transform);
		// Car positions lie 100 units apart along x: carPos[0] is at the origin and carPos[3] at
		// (300, 0, 0).
		for (int i = 0; i < gm.carPos.Length; i++) gm.carPos[i].transform.position = new Vector3(i * 100, 0, 0);
		// 20 rally and 6 retro car templates, the same counts as the menu's car lists.
		gm.rally = Enumerable.Range(0, 20).Select(i => Car("Rally" + i)).ToArray();
		gm.retro = Enumerable.Range(0, 6).Select(i => Car("Retro" + i)).ToArray();
		// Four 1-by-1 textures named direction0 to direction3.
		gm.dImage = Enumerable.Range(0, 4).Select(i => new Texture2D(1, 1) { name = "direction" + i }).ToArray();
		// Many returns the GameObjects. Each one gets an Image, and the arrays hold those Images.
		gm.InGameContent = Many("InGameContent", 3, gm.transform).Select(g => g.AddComponent<Image>()).ToArray();
		gm.ingameImages = Many("ingameImage", 2, gm.transform).Select(g => g.AddComponent<Image>()).ToArray();
		gm.stars = Many("star", 3, gm.transform, false);
		gm.luckyPanel = Child("luckyPanel", gm.transform);
		// The lucky panel is placed 3000 units to the right.
		gm.luckyPanel.transform.localPosition = new Vector3(3000, 0, 0);
		GameObject boxes = Child("luckyBoxes", gm.luckyPanel.transform);
		gm.luckyBoxes = Many("luckyBox", 4, boxes.transform);
		// Boxes are 300 units apart inside the panel, so luckyBox2 is at local (600, 0, 0).
		for (int i = 0; i < 4; i++) gm.luckyBoxes[i].transform.localPosition = new Vector3(i * 300, 0, 0);
		gm.rewardNo = Many("rewardNo", 4, gm.luckyPanel.transform, false);
		// The inactive reward labels each get a Text.
		foreach (GameObject g in gm.rewardNo) g.AddComponent<Text>();
		gm.exploder = Many("exploder", 4, gm.luckyPanel.transform);
		gm.luckyBtns = Many("luckyBtn", 2, gm.luckyPanel.transform, false);
		gm.unluckyBtns = Many("unluckyBtn", 2, gm.luckyPanel.transform, false);
		gm.brakeNormal = Child("brakeNormal", gm.transform, typeof(RectTransform));
		gm.startCarSound = Child("startCarSound", gm.transform, typeof(AudioSource));
		gm.levelFailedObj = Child("levelFailedObj", gm.transform, typeof(AudioSource));
		gm.LevelCompletedPanel = Child("LevelCompletedPanel", gm.transform, typeof(AudioSource));
		gm.ifVip = Child("ifVip", gm.transform, typeof(Animator));
		gm.ifNoVip = Child("ifNoVip", gm.transform, typeof(Animator));
		Fill(gm);
		// acceleration exists only once Fill has made it, so its volume is set to 0 afterwards.
		gm.acceleration.volume = 0;
		// The sound sources on the failed and completed panels start disabled.
		gm.levelFailedObj.GetComponent<AudioSource>().enabled = false;
		gm.LevelCompletedPanel.GetComponent<AudioSource>().enabled = false;
		// These panels start at zero scale. The list below starts inactive, and
		// LevelCompletedPanel is in both lists.
		foreach (GameObject g in new[] { gm.saveMePanel, gm.saveMeCrash, gm.levelFailedObj, gm.minutesRewards, gm.LevelCompletedPanel })
			g.transform.localScale = Vector3.zero;
		foreach (GameObject g in new[] { gm.pausePanel, gm.loadingPanel, gm.blackFadeCom, gm.coinsAnimationPack, gm.levelcleared, gm.gamewin,
			gm.ratebyWin, gm.ifVip, gm.ifNoVip, gm.parkingImage.gameObject, gm.canvasPages, gm.LevelCompletedPanel })
			g.SetActive(false);
		// The bottom content starts 500 units below.
		gm.bottomContent.transform.localPosition = new Vector3(0, -500, 0);

		GameObject cam = MainCamera();
		cam.AddComponent<RCC_Camera>();
		Add<PathCamera>("PathCamera");
		// The three parking triggers carry the messages Front, Back and Middle. All of them name
		// colBody, the body collider child that Car builds.
		foreach (string part in new[] { "Front", "Back", "Middle" })
		{
			ParkingController trigger = Add<ParkingController>("Park" + part);
			trigger.message = part;
			trigger.colliderName = "colBody";
			trigger.gameObject.AddComponent<Collider>();
		}
		// The finish gets a collider. The save point and the obstacle carry tags and colliders but
		// no scripts, and the save point sits at (150, 0, 40).
		Add<OnFinished>("Finish").gameObject.AddComponent<Collider>();
		GameObject savePoint = new GameObject("SavePoint") { tag = "SavePoint" };
		savePoint.AddComponent<Collider>();
		savePoint.transform.position = new Vector3(150, 0, 40);
		new GameObject("Obstacle") { tag = "Obstacle" }.AddComponent<Collider>();
		SimpleAI ai = Add<SimpleAI>("AICar");
		ai.gameObject.AddComponent<UnityEngine.AI.NavMeshAgent>();
		// The AI car's destination object is at (100, 0, 300), and the trigger lists the AI car as
		// the object it moves.
		ai.destination = new GameObject("AIDestination");
		ai.destination.transform.position = new Vector3(100, 0, 300);
		TriggerMoveAI aiTrigger = Add<TriggerMoveAI>("AITrigger");
		aiTrigger.objToMove = new[] { ai.gameObject };
		aiTrigger.gameObject.AddComponent<Collider>();
		Add<GearManager>("GearManager");
		PopUp();
	}

	/// <summary>An inactive car prefab: the car plugin's controller, PlayerCollision, and a body collider.</summary>
	static GameObject Car(string name)
	{
		// Both the car and its colBody child are tagged Player, and the template starts inactive.
		GameObject car = new GameObject(name) { tag = "Player" };
		car.AddComponent<RCC_CarControllerV3>();
		car.AddComponent<PlayerCollision>();
		Child("colBody", car.transform, typeof(Collider)).tag = "Player";
		car.SetActive(false);
		return car;
	}

	static void PopUp()
	{
		PopUpManager popUp = Add<PopUpManager>("PopUpManager");
		Fill(popUp);
		// Scaled to zero after Fill, so the pop-up starts shrunk but active.
		popUp.transform.localScale = Vector3.zero;
	}

	static GameObject MainCamera()
	{
		// Tagged MainCamera so that Camera.main returns it.
		GameObject cam = new GameObject("MainCamera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		return cam;
	}

	static T Add<T>(string name) where T : Component
	{
		// A new root object with one component, returned as that component.
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject Child(string name, Transform parent, params Type[] components)
	{
		GameObject g = new GameObject(name);
		// The parent is set before components are added, so each component already sits in its
		// place in the tree.
		g.transform.parent = parent;
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	static GameObject[] Many(string name, int count, Transform parent, bool active = true)
	{
		// Names get the index appended: Many("star", 3, ...) gives star0, star1 and star2.
		return Enumerable.Range(0, count).Select(i =>
		{
			GameObject g = Child(name + i, parent);
			// Active is the default; pass false for objects that must start hidden.
			g.SetActive(active);
			return g;
		}).ToArray();
	}

	/// <summary>
	/// Gives a component's empty public GameObject, component and art fields blank objects, made
	/// children of the component's object and named after the field.
	/// </summary>
	static T Fill<T>(T component) where T : Component
	{
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// A field that already holds a live object is kept, so anything set before Fill stays.
			// A destroyed object counts as empty.
			if (f.GetValue(component) is UnityEngine.Object o && o) continue;
			Type t = f.FieldType;
			// A GameObject field gets a bare child. A component field gets a child carrying that
			// component type, so a Text field would get a child of that name with a Text.
			if (t == typeof(GameObject)) f.SetValue(component, Child(f.Name, component.transform));
			else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(component, Child(f.Name, component.transform, t).GetComponent(t));
			else if (t == typeof(Sprite) || t == typeof(Material)) f.SetValue(component, Activator.CreateInstance(t));
			else continue;
			// Naming matters for sprites and materials, which would otherwise have no name. The
			// children already carry the field's name.
			if (f.GetValue(component) is UnityEngine.Object made) made.name = f.Name;
		}
		return component;
	}
}

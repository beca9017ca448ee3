/*
 * Builds the Menu and Game scenes in code, the way their scene files would: it creates named
 * GameObjects, adds the game's components and fills their public fields. Register hands both
 * builders to Engine under the scene names that Program and the Loading_Screen objects load. Small
 * helpers make objects under a parent, optionally inactive, and blank assets that differ only by
 * name. Many fields share one object, such as the store's Continue button or the player transform.
 * Array order carries meaning: the screen order fixes the indices UIScreens.setScreen takes, and
 * the level roots are in level order for Scene_Controller.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The "Menu" and "Game" scenes, as their scene files would hold them: each script of the game on
/// an object, its fields filled. Sprites, clips and textures are blank placeholders.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// These names must match what Program passes to Engine.LoadScene and what Loading writes
		// into scene_Name, or the scene cannot be found.
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("Game", Game);
	}

	/// <summary>
	/// An object made with active false starts hidden; components added to it afterwards wait until
	/// it is shown, and Loading relies on this.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// A null parent gives a null transform, which leaves the object at the scene root.
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Makes a new object for each call. When two components must share one object, as on
	/// Game_Controller, AddComponent is called on an existing object instead.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
		Obj(name, parent, active).AddComponent<T>();

	/// <summary>
	/// Object is UnityEngine.Object here, so T is an asset type such as Sprite or AudioClip. It is
	/// left empty except for its name, which is what Program's Look prints for an Image's sprite.
	/// </summary>
	static T Blank<T>(string name) where T : Object, new() => new T { name = name };

	/// <summary>
	/// Names are numbered from 1, so Objs("Mission", 3, p) gives Mission1, Mission2 and Mission3 at
	/// indices 0 to 2.
	/// </summary>
	static GameObject[] Objs(string name, int count, GameObject parent, bool active = true) =>
		Enumerable.Range(1, count).Select(i => Obj(name + i, parent, active)).ToArray();

	/// <summary>
	/// Uses the same numbering as Objs, with each Image on its own child, so Images("Weapon", 3,
	/// panel) gives Weapon1 to Weapon3.
	/// </summary>
	static Image[] Images(string name, int count, GameObject parent) =>
		Enumerable.Range(1, count).Select(i => Add<Image>(name + i, parent)).ToArray();

	/// <summary>
	/// The object is made inactive so that Loading_Screen.OnEnable, which loads scene_Name, runs
	/// only when something later shows it. scene_Name is set before that can happen.
	/// </summary>
	static GameObject Loading(string name, GameObject parent, string scene)
	{
		Loading_Screen loading = Add<Loading_Screen>(name, parent, false);
		loading.scene_Name = scene;
		return loading.gameObject;
	}

	static void Menu()
	{
		// Game_Controller, Constants and SoundController share one object. Game_Controller's Awake
		// keeps that object across scene loads with DontDestroyOnLoad, so the settings and sound
		// go with it.
		GameObject gc = Obj("Game_Controller");
		gc.AddComponent<Game_Controller>();
		gc.AddComponent<Constants>();
		SoundController sound = gc.AddComponent<SoundController>();
		// Music and effects need separate sources because Constants._Set_Music_Status stops only
		// the music source, while effects keep playing through the other.
		sound.ref_AudioSourceBG = gc.AddComponent<AudioSource>();
		sound.ref_AudioSourceBG.clip = Blank<AudioClip>("Music");
		sound.ref_AudioSourceFX = gc.AddComponent<AudioSource>();
		sound.btn_Clip = Blank<AudioClip>("Click");
		sound.whistle_Clip = Blank<AudioClip>("Whistle");
		sound.gameComplete_Clip = Blank<AudioClip>("GameComplete");
		sound.alert_Clip = Blank<AudioClip>("Alert");
		sound.cage_hit_Clip = Blank<AudioClip>("CageHit");
		sound.death_Clip = Blank<AudioClip>("Death");

		// TopBarUI registers itself in Awake. ActionHandler.Update_UI then writes the saved Gold
		// and Gems into these two Texts.
		TopBarUI topBar = Add<TopBarUI>("TopBar");
		topBar.ref_Gold_Text = Add<Text>("Gold", topBar.gameObject);
		topBar.ref_Gems_Text = Add<Text>("Gems", topBar.gameObject);
		topBar.ref_Button = Obj("TopBarButton", topBar.gameObject);

		// is_worldActive toggles only Backdrop, so hiding the backdrop leaves the Handle_fakeWorld
		// component and its object reachable.
		Handle_fakeWorld world = Add<Handle_fakeWorld>("Fake_World");
		world.ref_world = Obj("Backdrop", world.gameObject);

		UIScreens screens = Add<UIScreens>("Screens");
		GameObject s = screens.gameObject;
		// Only index 0 starts shown. The order fixes the numbers setScreen takes: setScreen(6)
		// opens LanguageScreen, where Language_Screen is added below, and that screen returns with
		// setScreen(0). Indices 4 and 5 get no component.
		screens.ref_screens = new[] { "MainMenu", "MissionSelect", "LevelSelect", "Store", "GoldStore", "Screen5", "LanguageScreen", "CarSelect", "AnimalSelect" }
			.Select((name, i) => Obj(name, s, i == 0)).ToArray();
		GameObject[] screen = screens.ref_screens;

		// 0: main menu, with its dialogs and the title.
		MainMenuUI menu = screen[0].AddComponent<MainMenuUI>();
		menu.ref_soldier = Obj("Soldier", screen[0]);
		Setting_Screen settings = Add<Setting_Screen>("SettingDialog", screen[0], false);
		menu.SettingDialouge = settings.gameObject;
		// The settings dialog is handed the same Soldier object as the main menu, so both scripts
		// act on one model.
		settings.ref_soldier = menu.ref_soldier;
		settings.Sound_btn = Add<Image>("SoundButton", settings.gameObject).gameObject;
		settings.Music_btn = Add<Image>("MusicButton", settings.gameObject).gameObject;
		settings.OnSprite = Blank<Sprite>("On");
		settings.OffSprite = Blank<Sprite>("Off");
		settings.sensitivity_Slider = Add<Slider>("Sensitivity", settings.gameObject);
		menu.ExitDialouge = Obj("ExitDialog", screen[0]);
		menu.removeAdsButton = Obj("RemoveAds", screen[0]);
		menu.Daily_Panel = Obj("DailyPanel", screen[0], false);
		menu.Video_Dialouge = Obj("VideoDialog", screen[0]);
		menu.Language_Pannel = Obj("LanguagePanel", screen[0]);
		tittle_Change_Sprite title = screen[0].AddComponent<tittle_Change_Sprite>();
		title.Tittle_Image = Add<Image>("Title", screen[0]);
		// The sprite at each index pairs with the language named here; index 1, for example,
		// prints as Title_Chinese.
		title.tittle_Sprites = new[] { "English", "Chinese", "Dutch", "Japanese", "Portuguese", "French", "Arabic" }
			.Select(l => Blank<Sprite>("Title_" + l)).ToArray();

		// 1: mission select.
		Mission_SelectionUI missions = screen[1].AddComponent<Mission_SelectionUI>();
		missions.ref_popUP = Obj("MissionPopup", screen[1]);
		missions.ref_heading = Add<Text>("MissionHeading", screen[1]);
		missions.ref_msg = Add<Text>("MissionMessage", screen[1]);
		// Each mission's lock is a child of its row, and prices rise by 1000 per index: Mission1
		// costs 0, Mission2 1000 and Mission3 2000.
		missions.ref_total_missions = Objs("Mission", 3, screen[1]).Select((m, i) => new Mission_SelectionUI.Missions_Meta
			{ ref_mission = m, ref_lockImg = Obj("MissionLock" + (i + 1), m), price = 1000 * i }).ToArray();
		// Three MissionSprite objects, numbered like the missions, all starting hidden.
		screen[1].AddComponent<change_Mission_Sprites>().mission_Sprites = Objs("MissionSprite", 3, screen[1], false);

		// 2: level select.
		Level_SelectionUI levels = screen[2].AddComponent<Level_SelectionUI>();
		levels.NormalSprite = Blank<Sprite>("LevelNormal");
		levels.ClickedSprite = Blank<Sprite>("LevelClicked");
		levels.LoadingScreen = Obj("LevelLoading", screen[2]);
		// Each level row carries its own Button and Image, plus a lock child and a LevelSelectedN
		// child that starts hidden. The two levels match the two level roots built in Game.
		levels.ref_total_levels = Objs("Level", 2, screen[2]).Select((l, i) =>
		{
			l.AddComponent<Button>();
			l.AddComponent<Image>();
			return new Level_SelectionUI.Levels_Meta { ref_level = l, ref_lockImg = Obj("LevelLock" + (i + 1), l), ref_SelectedImg = Obj("LevelSelected" + (i + 1), l, false) };
		}).ToArray();
		// Empty rather than null: a loop over it runs zero times, where null would throw.
		levels.Rewarded_Texts = new Level_SelectionUI.Level_Reward_Texts[0];
		levels.Level_Gold_Reward = Add<Text>("LevelGoldReward", screen[2]);
		levels.Level_Cash_Reward = Add<Text>("LevelCashReward", screen[2]);
		levels.Level_Reward_Description = Add<Text>("LevelRewardText", screen[2]);
		levels.ref_unlock_levelBtn = Obj("UnlockLevel", screen[2]);

		// 3: weapon and medkit store.
		Store_ScreenUI store = screen[3].AddComponent<Store_ScreenUI>();
		Store_Selection_Handler selection = screen[3].AddComponent<Store_Selection_Handler>();
		// The inventory sits on the Screens root, not on screen 3, so it stays active when the
		// store screen is hidden.
		Store_Inventroy inventory = s.AddComponent<Store_Inventroy>();
		// Tabs and panels are paired by index: 0 is medkits and 1 is weapons. The Images below go
		// into ref_Pannles[1] for weapons and ref_Pannles[0] for medkits.
		store.ref_Btns = new[] { Add<Button>("MedkitTab", screen[3]).gameObject, Add<Button>("WeaponTab", screen[3]).gameObject };
		store.ref_Pannles = new[] { Obj("MedkitPanel", screen[3]), Obj("WeaponPanel", screen[3]) };
		// The purchase dialog starts hidden and holds the congrats, not-enough-cash and video
		// children, so showing it shows all three.
		store.Video_Dialouge = Obj("StoreVideoDialog", screen[3], false);
		store.IsPurchaseSuccessDialouge = Obj("PurchaseDialog", screen[3], false);
		store.congrats_Dialouge_Btns = Obj("Congrats", store.IsPurchaseSuccessDialouge);
		store.not_Enough_Cash_Dialouge_Btns = Obj("NotEnoughCash", store.IsPurchaseSuccessDialouge);
		store.videoBtn = Obj("StoreVideoButton", store.IsPurchaseSuccessDialouge);
		// One Continue object is shared by the store screen and the selection handler, so a change
		// made through either field shows through the other.
		store.Continue_Btn = selection.Continue_Btn = Obj("Continue", screen[3]);
		// StoreLoading loads Game as soon as it is shown.
		store.LoadingScreen = Loading("StoreLoading", screen[3], "Game");
		selection.Object_name = Add<Text>("ObjectName", screen[3]);
		selection.Object_Image = Add<Image>("ObjectImage", screen[3]);
		selection.Buy_Objects = Obj("BuyObjects", screen[3]);
		selection.object_price = Add<Text>("ObjectPrice", screen[3]);
		selection.ref_store_Setting = inventory;
		selection.ref_buy_Popup = Obj("BuyPopup", screen[3]);
		selection.ref_fail_buy_Popup = Obj("BuyFail", screen[3]);
		selection.ref_comp_buy_Popup = Obj("BuyDone", screen[3]);
		// These lists are parallel by index: Pistol and Rifle cost 0 and Sniper 500, and weapon i
		// uses the image Weapon(i+1).
		string[] weapons = { "Pistol", "Rifle", "Sniper" };
		int[] weaponPrices = { 0, 0, 500 };
		Image[] weaponImages = Images("Weapon", 3, store.ref_Pannles[1]);
		selection.ref_weapons_Details = weapons.Select((w, i) => new Store_Selection_Handler.weapons_Details
			{ ref_weapon_name = w, ref_weapon_id = i, ref_price = weaponPrices[i], ref_weapon_sprite = Blank<Sprite>(w), ref_weapon_image = weaponImages[i] }).ToArray();
		int[] medkitCounts = { 1, 3 };
		Image[] medkitImages = Images("Medkit", 2, store.ref_Pannles[0]);
		// Medkit i holds medkitCounts[i] kits and costs 100 per kit, so x1 costs 100 and x3 costs
		// 300. Both use the same blank Medkit sprite.
		selection.ref_Medikit_Details = medkitCounts.Select((n, i) => new Store_Selection_Handler.Medikit_Details
			{ ref_medikit_name = "Medkit x" + n, ref_medikit_id = i, ref_medikit_price = 100 * n, ref_medikit_sprite = Blank<Sprite>("Medkit"), ref_medikit_image = medkitImages[i] }).ToArray();
		inventory.ref_Armor_Text = Add<Text>("ArmorText", screen[3]);
		inventory.ref_Madikit_Text = Add<Text>("MedkitText", screen[3]);
		// Medkits come first. Their sub-types copy the medkit names and prices, and their quantity
		// is read back through ref_medikit_id, which equals the index. Each weapon sub-type reuses
		// its weapon image's object, which gets a Button and an EquippedN Text child.
		inventory.ref_Inventory_Types = new[]
		{
			new Store_Inventroy.Inventory_Types { inventory_name = "Medkits", _PlayerPrefesKey = "Madikit", ref_Inventory_Sub_Types = selection.ref_Medikit_Details
				.Select(m => new Store_Inventroy.Inventory_subTypes { inventory_Sub_name = m.ref_medikit_name, price = m.ref_medikit_price, quantity = medkitCounts[m.ref_medikit_id] }).ToArray() },
			new Store_Inventroy.Inventory_Types { inventory_name = "Weapons", _PlayerPrefesKey = "Weapons", ref_Inventory_Sub_Types = weapons.Select((w, i) => new Store_Inventroy.Inventory_subTypes
				{ inventory_Sub_name = w, price = weaponPrices[i], quantity = 1, ref_obj = weaponImages[i].gameObject.AddComponent<Button>(), equipped_text = Add<Text>("Equipped" + (i + 1), weaponImages[i].gameObject) }).ToArray() },
		};
		// Empty rather than null, like the level reward texts.
		inventory.ref_IAP_Data = new Store_Inventroy.ref_IAP_Meta[0];

		// 6: language.
		screen[6].AddComponent<Language_Screen>();

		// 7: car select.
		car_selection_Handler cars = screen[7].AddComponent<car_selection_Handler>();
		cars.car_Name = Add<Text>("CarName", screen[7]);
		cars.Car_Image = Add<Image>("CarImage", screen[7]);
		cars.Buy_Car = Obj("BuyCar", screen[7]);
		cars.car_price = Add<Text>("CarPrice", screen[7]);
		cars.play_Btn = Obj("CarPlay", screen[7]);
		cars.newlight = Obj("NewLight", screen[7]);
		Image[] carImages = Images("Car", 2, screen[7]);
		// Car prices are 500 per index, so Jeep is free and Truck costs 500. Each car also gets a
		// Model object on the screen, and both models start active.
		cars.ref_car_Details = new[] { "Jeep", "Truck" }.Select((c, i) => new car_selection_Handler.car_Details
			{ ref_car_name = c, ref_car_id = i, ref_car_price = 500 * i, ref_car_sprite = Blank<Sprite>(c), ref_car_image = carImages[i], model = Obj(c + "Model", screen[7]) }).ToArray();
		cars.Buy_Popup = Obj("CarBuyPopup", screen[7]);
		cars.buy_success = Obj("CarBuySuccess", screen[7]);
		cars.buy_fail = Obj("CarBuyFail", screen[7]);
		// The car video button and dialog start hidden, while the buy popups above start shown.
		cars.Video_Btn = Obj("CarVideoButton", screen[7], false);
		cars.Video_Dialouge = Obj("CarVideoDialog", screen[7], false);
		// CarLoading also loads Game when shown.
		cars.loadingScreen = Loading("CarLoading", screen[7], "Game");

		// 8: animal select.
		Animal_Selection_Handler animals = screen[8].AddComponent<Animal_Selection_Handler>();
		animals.animal_name = Add<Text>("AnimalName", screen[8]);
		// The Text_Handler shares AnimalName's object because it writes through
		// GetComponent<Text>() on its own object. Its txt_Name keeps the default, stag.
		animals.animal_name.gameObject.AddComponent<Text_Handler>();
		animals.animal_Image = Add<Image>("AnimalImage", screen[8]);
		animals.Next_Btn = Obj("AnimalNext", screen[8]);
		Image[] animalImages = Images("Animal", 3, screen[8]);
		// Three animals with blank sprites, each paired with the Animal image of the same number.
		animals.ref_Animals_Details = new[] { "Stag", "Lion", "Elephant" }.Select((a, i) => new Animal_Selection_Handler.Animals_Details
			{ ref_animal_name = a, ref_animal_sprite = Blank<Sprite>(a), ref_animal_image = animalImages[i] }).ToArray();
	}

	static void Game()
	{
		// The HUD's UIController is built first, and its Player object is reused throughout the
		// scene: Scene_Controller's three player transforms, the soldiers' ref_pos and the wolf's
		// destination all point at it.
		UIController ui = Add<UIController>("HUD");
		GameObject hud = ui.gameObject;
		// PlayerRoot starts inactive, so Player, PlayerWeapons and MainCamera stay inactive in the
		// hierarchy until it is shown, even though each is active itself.
		ui.ref_fpsPlayer_root = Obj("PlayerRoot", null, false);
		ui.ref_FPSPlayer_component = Add<FPSPlayer>("Player", ui.ref_fpsPlayer_root);
		ui.ref_fpsPlayer = ui.ref_FPSPlayer_component.gameObject;
		ui.ref_fpsWeapons = Obj("PlayerWeapons", ui.ref_fpsPlayer_root);
		ui.ref_mainCam = Add<Camera>("MainCamera", ui.ref_fpsPlayer_root);
		ui.ref_GamePlay_panels = new[] { Obj("GameplayPanel", hud, false) };
		ui.ref_objects_fake_Intro = new[] { Obj("IntroCamera") };
		ui.oxygen_Value = 100;
		ui.ref_crossHair = Add<Image>("CrossHair", hud);
		ui.ref_oxygenSoud = Add<AudioSource>("OxygenSound", hud);
		ui.ref_skip = Obj("Skip", hud);
		ui.ref_LoadingScreen = Loading("GameLoading", hud, "Menu");
		// The status panels are in the order pause, complete, fail, and only the pause panel has a
		// component.
		ui.ref_gameStatusPanel = new[] { Add<PausePanel>("PausePanel", hud, false).gameObject, Obj("CompletePanel", hud, false), Obj("FailPanel", hud, false) };
		ui.ref_objs_To_Hide = new[] { Obj("Controls", hud) };
		ui.ref_fake_World = Obj("FakeWorld");
		ui.ref_painObj = Obj("Pain", hud, false);
		ui.ref_ammos_Info = Add<Text>("Ammo", hud);
		ui.ref_HealthBar = Add<Image>("HealthBar", hud);
		ui.ref_OxygenBar = Add<Image>("OxygenBar", hud);
		ui.ref_availble_HealthTEXT = Add<Text>("MedkitsLeft", hud);
		ui.barrels = Obj("Barrels");
		ui.ref_basicUI = new[] { Obj("BasicUI", hud) };
		ui.ref_damgaeFader = Obj("DamageFader", hud, false);
		ui.ChangeModeButton = Add<Button>("ChangeMode", hud).gameObject;
		ui.Remaining_Time = Add<Text>("RemainingTime", hud);

		Scene_Controller scene = Add<Scene_Controller>("SceneController");
		scene.ref_joystic = Obj("Joystick", hud);
		// All three fields hold the player's own transform.
		scene.player_fake_pos = scene.player_LookAT = scene.player_hit_PT = ui.ref_fpsPlayer.transform;
		NPCRegistry registry = Add<NPCRegistry>("NPCRegistry");
		// Level roots start hidden, and Scene_Controller.Start shows only the root for
		// selected_Level. With two roots, emptying level 1 saves 2 under MissionNLevels. Emptying
		// level 2 instead raises UnlockedMissions, but only when totalMissions allows.
		scene.ref_levels = new[] { Obj("Level1", null, false), Obj("Level2", null, false) };
		// Level 1 gets one soldier of each kind, so Scene_Controller counts 2 enemies there. The
		// wolf is neither counted type, so its death does not count.
		Soldier("Soldier1", scene.ref_levels[0], new Vector3(20, 0, 0), registry, ui.ref_fpsPlayer.transform);
		Soldier1("Soldier2", scene.ref_levels[0], new Vector3(-40, 0, 0));
		Animal_Enemy_Handler wolf = Add<Animal_Enemy_Handler>("Wolf", scene.ref_levels[0]);
		wolf.transform.position = new Vector3(0, 0, 30);
		wolf.gameObject.AddComponent<NavMeshAgent>();
		wolf.Enemy_Destination = ui.ref_fpsPlayer;
		Soldier("Soldier3", scene.ref_levels[1], new Vector3(25, 0, 10), registry, ui.ref_fpsPlayer.transform);
		Soldier1("Soldier4", scene.ref_levels[1], new Vector3(-40, 0, -10));

		// Dummy and Hostage sit at the root, outside any level, so they stay active whichever
		// level is chosen and are not counted as enemies.
		Add<EnemyScript>("Dummy").gameObject.AddComponent<Animation>();
		Add<HostageScript>("Hostage").gameObject.AddComponent<Animation>();
		change_Material body = Add<change_Material>("Body");
		// The body's renderer gets four blank materials. The component also gets one Camo material
		// that carries a texture and one skin texture.
		body.gameObject.AddComponent<SkinnedMeshRenderer>().materials = Enumerable.Range(0, 4).Select(i => Blank<Material>("BodyMaterial" + i)).ToArray();
		body.ref_matType = new[] { new Material { name = "Camo", mainTexture = Blank<Texture>("CamoTexture") } };
		body.ref_matTexture_body = new[] { Blank<Texture>("SkinTexture") };
		// Marker is made as a child of Helicopter, and its MapMarker starts disabled.
		GameObject marker = Obj("Marker", Obj("Helicopter"));
		marker.AddComponent<Unparent_ME>();
		marker.AddComponent<MapMarker>().enabled = false;
		Add<MuzzleDestroyerScript>("MuzzleFlash");
		Add<ImpactDestroyer>("Impact");
		// Three weapon buttons, numbered from 1, all starting hidden.
		Add<Change_Weapons_Button>("WeaponButtons", hud).weapons_Buttons = Objs("WeaponButton", 3, hud, false);
		Add<CollidableScript>("Crate");
	}

	/// <summary>An enemy soldier of the given kind, standing in a level.</summary>
	static T Enemy<T>(string name, GameObject level, Vector3 at) where T : Component, new()
	{
		// Used by both soldier kinds. The level is the parent, so hiding the level hides the enemy
		// along with its tag, position and added components.
		T enemy = Add<T>(name, level);
		GameObject go = enemy.gameObject;
		go.tag = "Enemy";
		go.transform.position = at;
		go.AddComponent<NavMeshAgent>();
		go.AddComponent<Animator>();
		go.AddComponent<CharacterController>();
		return enemy;
	}

	/// <summary>An Enemy_AI_Human soldier patrolling around where it stands.</summary>
	static void Soldier(string name, GameObject level, Vector3 at, NPCRegistry registry, Transform player)
	{
		// The AI component and the registry are linked both ways: the AI holds the registry, and
		// the registry's Npcs list holds the AI, which is the entry UnregisterNPC removes.
		Enemy_AI_Human soldier = Enemy<Enemy_AI_Human>(name, level, at);
		GameObject go = soldier.gameObject;
		go.AddComponent<AudioSource>();
		AI ai = go.AddComponent<AI>();
		ai.NPCRegistryComponent = registry;
		registry.Npcs.Add(ai);
		// The eye point and the muzzle are children of the soldier, and the muzzle starts hidden.
		soldier.eye_sight_ray_point = Obj(name + "Eyes", go);
		soldier.enemy_alert_Dist = 15;
		soldier.player_damage_Dist = 30;
		soldier.petroling_area = 8;
		soldier.firing_dist = 12;
		soldier.anger_Threshold = 80;
		soldier.basic_speed = 1.5f;
		soldier.player_chase_speed = 4;
		soldier.fake_chase_speed = 5;
		soldier.ref_enemyStatus = Enemy_AI_Human.enemyStatus.idle;
		soldier.ref_enemyMode = Enemy_AI_Human.enemyMode.happy;
		soldier.ref_muzzle = Obj(name + "Muzzle", go, false);
		soldier.ref_audios = new[] { Blank<AudioClip>("Shot"), Blank<AudioClip>("Reload") };
		soldier.ref_pos = player;
	}

	/// <summary>An Enemy_AI_Human1 soldier that turns on the player when near.</summary>
	static void Soldier1(string name, GameObject level, Vector3 at)
	{
		// This kind gets no AudioSource, AI component, registry entry, eyes or muzzle, unlike
		// Soldier.
		Enemy_AI_Human1 soldier = Enemy<Enemy_AI_Human1>(name, level, at);
		soldier.anger_Threshold = 80;
		soldier.range = 10;
		soldier.attacking_Dist = 8;
		soldier.basic_speed = 1.5f;
		soldier.player_chase_speed = 4;
		soldier.fake_chase_speed = 5;
		soldier.ref_Alert_Range = 15;
		soldier.ref_enemyStatus = Enemy_AI_Human1.enemyStatus.idle;
		soldier.ref_enemyMode = Enemy_AI_Human1.enemyMode.happy;
	}
}

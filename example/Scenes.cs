// The host's scenes, in place of Unity's scene files: placeholder objects without art, in build
// order, wired as the scripts' fields and child indices need.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	/// <summary>
	/// Host.Load gives this method to Application.buildScene; it builds the named scene's objects,
	/// and any other name builds nothing.
	/// </summary>
	public static void Build(string scene)
	{
		if (scene == "startMenu") StartMenu();
		if (scene == "LevelSelection") LevelSelection();
		if (scene == "loading") Loading();
		if (scene == "GamePlay") GamePlay();
	}

	/// <summary>
	/// Sets the active state before returning, so an object made inactive here stays hidden until a
	/// script or a SetActive line shows it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform);
		g.SetActive(active);
		return g;
	}

	static Text Label(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<Text>();
	}

	/// <summary>
	/// A point on the ground plane with y fixed at 0, so At(0, 5) is (0, 0, 5).
	/// </summary>
	static Vector3 At(float x, float z) => new Vector3(x, 0, z);

	/// <summary>An item for sale; a button shows its lock icon and price while it is locked.</summary>
	static VehicleLockController Item(GameObject g, string prefix, int id, int price, bool button)
	{
		var item = g.AddComponent<VehicleLockController>();
		item.prefix = prefix;
		item.id = id;
		item.price = price;
		// A price of 0 leaves the item open; any positive price locks it until OnEnable finds 1
		// saved under its key.
		item.islocked = price > 0;
		// Vehicles pass false and get neither child; for buttons the lock icon and price label
		// start shown only when price > 0, so Colour1 at 300 shows Colour1Lock and a label reading
		// 300.
		if (button)
		{
			item.LockIcon = Obj(g.name + "Lock", g, price > 0);
			var priceText = Label(g.name + "Price", g);
			priceText.text = price.ToString();
			item.ItemPriceText = priceText.gameObject;
			item.ItemPriceText.SetActive(price > 0);
		}
		return item;
	}

	static void StartMenu()
	{
		var sounds = Obj("GameSounds");
		sounds.AddComponent<AudioSource>();
		sounds.AddComponent<GameSounds>().ButtonClickSound = new AudioClip { name = "Click" };
		var blackOut = Obj("BlackOut", null, false);
		var mainMenu = Obj("MainMenu");
		var spin = Obj("LoadingSpin", null, false);
		var spinner = spin.AddComponent<LoadingSpin>();
		spinner.GameSounds = sounds;
		spinner.rotationDirection = new Vector3(0, 0, -180);

		var panel = Obj("BusSelection", null, false);
		var bus = panel.AddComponent<BusSelection>();
		bus.BlackOut = blackOut;
		bus.LoadingSpin = spin;
		bus.GameSounds = sounds;
		bus.MainMenu = mainMenu;
		bus.TotalCoins = Label("CoinLabel", panel);
		bus.SelectBtn = Obj("SelectBtn", panel);
		Obj("SelectLock", bus.SelectBtn);
		Label("SelectLabel", bus.SelectBtn);
		bus.VehicleLockIcon = Obj("VehicleLockIcon", panel);
		bus.AreYouSureDialog = Obj("AreYouSureDialog", panel, false);
		bus.NotEnoughCoinsDialog = Obj("NotEnoughCoinsDialog", panel, false);
		// VehiclePlace sits at z 5 and VehiclePlace2 at z 10; the browsing check expects Vehicle0
		// at z 5 and Vehicle3 at z 10.
		bus.VehicleTransform = Obj("VehiclePlace").transform;
		bus.VehicleTransform.position = At(0, 5);
		bus.VehicleTransform2 = Obj("VehiclePlace2").transform;
		bus.VehicleTransform2.position = At(0, 10);

		// Vehicle 0 costs nothing and so starts unlocked; the array's length sets how many
		// vehicles, paints and accessory sets are made.
		int[] vehiclePrices = { 0, 400, 800, 1200 };
		bus.Vehicles = new GameObject[vehiclePrices.Length];
		var paints = new JeepMaterials[vehiclePrices.Length];
		for (int v = 0; v < vehiclePrices.Length; v++)
		{
			var vehicle = bus.Vehicles[v] = Obj("Vehicle" + v, null, v == 0);
			// paint is the new Material itself, so entry v of paints holds the material given to
			// Vehicle v's Renderer.
			var paint = vehicle.AddComponent<Renderer>().material = new Material { name = "Vehicle" + v + "Paint" };
			paints[v] = new JeepMaterials { mat = new[] { paint } };
			Item(vehicle, "Vehicle", v, vehiclePrices[v], false);
			var accessories = vehicle.AddComponent<JeepAssetsImplementation>();
			accessories.JeepAssets = new GameObject[3];
			for (int a = 0; a < 3; a++) accessories.JeepAssets[a] = Obj("Vehicle" + v + "Accessory" + a, vehicle, false);
		}

		var colours = Obj("ColourSelectionManager", panel).AddComponent<ColourSelectionManager>();
		colours.ColorButtons = new GameObject[3];
		// Colour 0 is free and colours 1 and 2 cost 300; the prefix makes the saved key per
		// vehicle, so colour 1 bought on vehicle 0 is saved as "0JeepColor1".
		for (int i = 0; i < 3; i++) Item(colours.ColorButtons[i] = Obj("Colour" + i, colours.gameObject), "JeepColor", i, i == 0 ? 0 : 300, true);
		colours.AreYouSureDialog = Obj("ColourDialog", panel, false);
		colours.DescText = Label("ColourDescText", colours.AreYouSureDialog);
		colours.NotEnoughCoinsDialog = Obj("ColourNoCoinsDialog", panel, false);
		colours.JeepColors = paints;
		colours.SelectedVehicle = bus;

		var accessoryShop = Obj("JeepAssetsManager", panel).AddComponent<JeepAssetsManager>();
		int[] accessoryPrices = { 0, 200, 300 };
		accessoryShop.JeepAssetsBtn = new GameObject[accessoryPrices.Length];
		for (int i = 0; i < accessoryPrices.Length; i++)
		{
			accessoryShop.JeepAssetsBtn[i] = Obj("Accessory" + i, accessoryShop.gameObject);
			Item(accessoryShop.JeepAssetsBtn[i], "Accessory", i, accessoryPrices[i], true);
			accessoryShop.JeepAssetsBtn[i].AddComponent<Toggle>();
		}
		accessoryShop.DiaLog = Obj("AccessoryDialog", panel, false);
		accessoryShop.DescText = Label("AccessoryDescText", accessoryShop.DiaLog);
		accessoryShop.NoCoins = Obj("AccessoryNoCoinsDialog", panel, false);
		accessoryShop.selectedVehicle = bus;

		var envPanel = Obj("EnvSelection", null, false);
		var env = envPanel.AddComponent<EnvSelection>();
		env.busSelection = panel;
		env.LoadingSpin = spin;
		env.BlackOut = blackOut;
		env.TotalCoins = Label("EnvCoinLabel", envPanel);
		Obj("FreeEnvLock", Obj("FreeEnv", envPanel), false);
		// Named like the key PurchaseEnv1 is expected to save; since this object exists, Host
		// turns the word LockEnv1 in a line into it.
		env.LockEnv1 = Obj("LockEnv1", envPanel);
		Obj("LockEnv1Lock", env.LockEnv1);
		bus.levelSelection = envPanel;

		var locks = Obj("LockController").AddComponent<LockController>();
		locks.Menu = Obj("LockMenu", locks.gameObject);
		locks.colours = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			locks.colours[i] = Obj("LockColour" + i, locks.gameObject);
			Obj("LockColour" + i + "Overlay", locks.colours[i], false);
			var item = locks.colours[i].AddComponent<Lock>();
			item.prefix = "Colour";
			item.id = i;
			item.CSM = colours;
		}
	}

	static void LevelSelection()
	{
		var levels = Obj("LevelLockManager").AddComponent<LevelLockManager>();
		levels.viewSlider = Obj("LevelScrollbar", levels.gameObject).AddComponent<Scrollbar>();
		// Scroll step for moveLeft and moveRight; five steps of 0.25 overrun the range, and the
		// Scrollbar keeps its value within 0..1, so the checks expect it to stop at 1 and at 0.
		levels.slideValue = 0.25f;
		levels.buttons = new GameObject[9];
		// Button i is named Level(i + 2), so index 0 is Level2 and index 8 is Level10; each lock
		// child is expected to be removed once its level is saved.
		for (int i = 0; i < 9; i++)
		{
			levels.buttons[i] = Obj("Level" + (i + 2), levels.gameObject);
			levels.buttons[i].AddComponent<Button>();
			Obj("Level" + (i + 2) + "Lock", levels.buttons[i]);
		}
	}

	static void Loading()
	{
		var loader = Obj("LoadingManager").AddComponent<LoadingManager>();
		loader.LevelName = "GamePlay";
		loader.loadingSlider = Obj("LoadingSlider", loader.gameObject).AddComponent<Slider>();
		var help = Obj("LoadingHelpHandler").AddComponent<LoadingHelpHandler>();
		help.Help1 = Obj("Tip1", help.gameObject);
		help.Help2 = Obj("Tip2", help.gameObject);
		help.Help3 = Obj("Tip3", help.gameObject);
	}

	static void GamePlay()
	{
		var controller = Obj("GamePlayController");
		controller.AddComponent<AudioSource>();
		// GameManager and PlayerPositionManager share this object, so a line such as
		// GamePlayController.pauseGame reaches both through SendMessage.
		var game = controller.AddComponent<GameManager>();
		game.pauseMenu = Obj("PauseMenu");
		game.levelFailedMenu = Obj("LevelFailedMenu");
		game.levelCompleteMenu = Obj("LevelCompleteMenu");
		game.levelCompleteSound = new AudioClip { name = "LevelComplete" };
		game.levelFailSound = new AudioClip { name = "LevelFail" };
		var positions = controller.AddComponent<PlayerPositionManager>();
		positions.levels = new LevelInfoRickShaw[10];
		for (int i = 0; i < positions.levels.Length; i++)
		{
			var start = Obj("Level" + (i + 1) + "Start");
			// Level i starts at x = -10(i + 1), so Level4Start, used when currentLevel is 3, is at
			// (-40, 0, 0).
			start.transform.position = At(-10 * (i + 1), 0);
			positions.levels[i] = new LevelInfoRickShaw { RickShawPosition = start.transform };
		}

		// The materials, and one object for each array, are named after the fields they fill.
		var env = Obj("EnviormentSetting").AddComponent<EnviormentSetting>();
		// Material fields get a material named after the field; each GameObject[] field gets one
		// object of that name whose renderer starts on NameAsBuilt; fields of other types stay
		// unset.
		foreach (var field in typeof(EnviormentSetting).GetFields())
		{
			if (field.FieldType == typeof(Material)) field.SetValue(env, new Material { name = field.Name });
			if (field.FieldType != typeof(GameObject[])) continue;
			var part = Obj(field.Name);
			part.AddComponent<Renderer>().material = new Material { name = field.Name + "AsBuilt" };
			field.SetValue(env, new[] { part });
		}
		// Ground here is the object the loop made for a GameObject[] field of that name; the
		// ground check collides the Thresher with it.
		env.Ground[0].tag = "GroundCollider";
		env.leaves = Obj("Leaves", null, false);
		env.Snow = Obj("Snow", null, false);
		env.rain = Obj("Rain", null, false);
		env.BlackOut = Obj("BlackOut", null, false);
		var sky = Obj("uSky").AddComponent<uSkyManager>();
		sky.Timeline = 10;
		// skyManager is not public, so it is set by reflection with instance and non-public flags;
		// Timeline starts at 10, which the season check expects when no season applies.
		typeof(EnviormentSetting).GetField("skyManager", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(env, sky);

		var dude = Obj("Farmer");
		dude.tag = "Player";
		var farmer = dude.AddComponent<FarmerController>();
		farmer.Dude = dude;
		farmer.GamePlayController = controller;
		// Every public GameObject field still null, except selectedVehicle, gets a shown object
		// named after the field, which is how names like SelectButton, JoyStick and Maincamera
		// exist for the checks.
		foreach (var field in typeof(FarmerController).GetFields())
			if (field.FieldType == typeof(GameObject) && field.GetValue(farmer) == null && field.Name != "selectedVehicle")
				field.SetValue(farmer, Obj(field.Name));
		string[] kinds = { "TractorTrolley", "Thresher", "Tractor" };
		farmer.vehicles = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			farmer.vehicles[i] = Obj(kinds[i]);
			// Vehicles stand at x 20, 40 and 60 with an exit child 3 units further along z, and
			// the Farmer is expected at that exit after leaving.
			farmer.vehicles[i].transform.position = At(20 * (i + 1), 0);
			Obj(kinds[i] + "Exit", farmer.vehicles[i]).transform.position = At(20 * (i + 1), 3);
		}
		// Index 1 is the Thresher, so only it carries a GroundCollider, given the controller.
		farmer.vehicles[1].AddComponent<GroundCollider>().gp = controller;
		Obj("Hazard").AddComponent<GameFail>().GameFailed = game.levelFailedMenu;
	}
}

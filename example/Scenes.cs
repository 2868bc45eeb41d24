// The scenes that Unity would load, built by the host: each holds the objects its scripts look up, with the
// Inspector's values and button wiring. 1 main menu, 2 level selection, 3 loading, 4 and up a level.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Every index from 4 up builds the same Level scene; 0 or a negative index only prints "no
	/// scene" and builds nothing.
	/// </summary>
	public static void Build(int level)
	{
		if (level == 1)
			Menu();
		else if (level == 2)
			LevelSelection();
		else if (level == 3)
			Loading();
		else if (level >= 4)
			Level();
		else
			Console.WriteLine("no scene " + level);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		// The parent is set before localPosition, so x, y and z are local to the parent: the
		// parent setter keeps the world position, and the next line overwrites it. An inactive
		// object stays in GameObject.all, but GameObject.Find skips it, so scripts can reach it
		// only through the fields set in this class.
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static GameObject Button(string name, Action onClick, GameObject parent = null, bool active = true)
	{
		GameObject g = Make(name, parent, active);
		UnityEngine.UI.Button button = g.AddComponent<UnityEngine.UI.Button>();
		// With a null onClick the button gets no listener; Right, Left and Cam are made this way
		// and only handed to IndicatorManager.
		if (onClick != null)
			button.onClick.AddListener(onClick);
		return g;
	}

	static GameObject Box(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		GameObject g = Make(name, parent, true, x, y, z);
		g.tag = tag;
		g.AddComponent<BoxCollider>();
		return g;
	}

	static void Menu()
	{
		GameObject menu = Make("Menu");
		menu.AddComponent<AudioSource>();
		MainMenuScene m = menu.AddComponent<MainMenuScene>();
		m.click = new AudioClip { name = "click" };
		m.exitDailog = Make("ExitDialog", null, false);
		m.Play = Button("Play", m.Playbutton);
		m.Exit = Button("Exit", m.confomExit);
		// Rate is the only menu button not stored on MainMenuScene; it is reached only by its
		// click.
		Button("Rate", m.rateGame);
		m.More = Button("More", m.moreGames);
		// Yes and No are children of the inactive ExitDialog, so they stay inactive in the
		// hierarchy until the dialog is shown.
		m.yes = Button("Yes", m.ExitbuttonYes, m.exitDailog);
		m.no = Button("No", m.ExitbuttonNo, m.exitDailog);
	}

	static void LevelSelection()
	{
		GameObject selection = Make("LevelSelection");
		selection.AddComponent<AudioSource>();
		LevelSelectionScript s = selection.AddComponent<LevelSelectionScript>();
		s.touch = new AudioClip { name = "touch" };
		s.Levels = new Transform[3];
		s.locks = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// The loop variable is copied so that each lambda keeps its own value: Level1 passes
			// 0, Level2 passes 1 and Level3 passes 2. A for loop shares one variable, so capturing
			// i itself would make every button pass 3.
			int index = i;
			s.Levels[i] = Button("Level" + (i + 1), () => s.CheckLevelIslocked(index)).transform;
			// Each lock starts hidden; Levels and locks share an index, so lock i belongs to
			// button Level(i+1).
			s.locks[i] = Make("Lock" + (i + 1), null, false).transform;
		}
		s.BackButton = Button("Back", s.backButton);
		s.Loading = Make("Loading", null, false);
	}

	static void Loading()
	{
		GameObject loader = Make("Loader");
		LevelLoader l = loader.AddComponent<LevelLoader>();
		// These names match the Truck and Trailer objects that Level builds; the tests expect them
		// stored as TruckName and TrailerName.
		l.truckName = "Truck";
		l.trailerName = "Trailer";
		Button("Quit", loader.AddComponent<ApplicationManager>().Quit);
	}

	// The gameplay scene: one serves every level.
	static void Level()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameController game = camera.AddComponent<GameController>();
		// Both panels start hidden; the end of a round shows one of them.
		game.levelCompletePanel = Make("LevelComplete", null, false);
		game.gameOverPanel = Make("GameOver", null, false);
		SmoothFollow follow = camera.AddComponent<SmoothFollow>();
		// The HUD camera sits at (1000, 0, -10); the pedals below are placed at x 998 to 1002 and
		// z 0, in front of it and far from the level near the origin.
		Make("hcamera", null, true, 1000, 0, -10).AddComponent<Camera>();
		Button("Pause", () => game.Pause(true));
		Button("Resume", () => game.Pause(false));

		// The HUD pedals, in front of the HUD camera.
		GameObject controls = Make("Controls");
		Pedal("Gas", controls, 1002, 0, "Race-1");
		Pedal("Break", controls, 998, 0, "Brake-1");
		Pedal("gear", controls, 1000, 2, "drive-1");

		// The trailer is a separate object 8 units behind the truck, not its child; its tyres and
		// load slots are its children.
		GameObject trailer = Box("Trailer", null, "Untagged", 0, 0, -8);
		GameObject truck = Box("Truck", null, "Truck");
		truck.AddComponent<Rigidbody>().mass = 2000;
		truck.AddComponent<AudioSource>();
		// The parts go under the truck itself, so its wheels are found as Truck/Wheel0 and so on;
		// steering starts off, and boarding turns it on.
		CarControllerV2 truckController = Vehicle(truck, truck, false);
		truckController.isTrailer = true;
		truckController.TrailerTyre = new[] { Make("TrailerTyre0", trailer).transform, Make("TrailerTyre1", trailer).transform, Make("TrailerTyre2", trailer).transform };
		IndicatorControl indicators = truck.AddComponent<IndicatorControl>();
		indicators.rightIndicatorLight = Make("RightLight", truck, false);
		indicators.rightIndicatorLight.AddComponent<AudioSource>();
		indicators.leftIndicatorLight = Make("LeftLight", truck, false);
		indicators.leftIndicatorLight.AddComponent<AudioSource>();
		indicators.innerCam = Make("InnerCam", truck, false);
		indicators.rightInner = Make("RightInner", truck, false);
		indicators.leftInner = Make("LeftInner", truck, false);
		truck.AddComponent<IndicatorManager>().buttons = new IndicatorManager.controlButtons { rightButton = Button("Right", null), leftButton = Button("Left", null), camButton = Button("Cam", null) };
		truck.AddComponent<CarCollision>();
		// Chassis and FIRE_TRUCK are both colliders under the truck; a hit on FIRE_TRUCK against
		// terrain ends the round, while Truck/Chassis against terrain does not.
		Box("Chassis", truck);
		Box("FIRE_TRUCK", truck);
		Make("FireTruckBody", truck);

		GameObject max = Make("Max", null, true, 5, 0, 0);
		CarGrab grab = max.AddComponent<CarGrab>();
		grab.Max = max;
		grab.controls = controls;
		grab.joustick = Make("Joystick");
		// Sit and Leave both start hidden.
		grab.sitButton = Button("Sit", grab.isNear, null, false);
		grab.leaveButton = Button("Leave", grab.leaveCar, null, false);
		grab.camSwitch0 = Make("CamSwitch0", null, false);
		grab.camSwitch1 = Make("CamSwitch1", null, false);
		// The camera returns to these follow values when the player leaves the truck.
		follow.target = max.transform;
		follow.distance = 3.25f;
		follow.height = 0.75f;

		Help help = Make("Help").AddComponent<Help>();
		help.raceHelp = Button("RaceHelp", help.racehelpHide);
		// Only RaceHelp starts shown; every later hint starts hidden, and the hints are clicked in
		// this order.
		help.brakeHelp = Button("BrakeHelp", help.brakeHelpHide, null, false);
		help.clutchHelp = Button("ClutchHelp", help.clutchHelphide, null, false);
		help.gearHelp = Button("GearHelp", help.gearHrlpHide, null, false);
		help.indicatorHelp = Button("IndicatorHelp", help.indicatorHelpHide, null, false);
		help.steerHelp = Button("SteerHelp", help.steerhelpHide, null, false);

		// The cars to load onto the trailer: the first drivable, the next waiting.
		CarLoad load = Box("LoadZone", null, "Untagged", 0, 0, -20).AddComponent<CarLoad>();
		// A car, its slot on the trailer and its parking spot share index i.
		load.controls = controls;
		load.cars = new GameObject[2];
		load.positions = new GameObject[2];
		load.parkings = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// For i = 1: Car2 stands at (15, 0, -20), kinematic, with its controller and steering
			// off. Its Slot2 is at trailer-local (0, 1, -2) and its Parking2 at (-10, 0, -30).
			GameObject car = Make("Car" + (i + 1), null, true, 10 + 5 * i, 0, -20);
			car.AddComponent<Rigidbody>().isKinematic = i > 0;
			Box("Chassis", car);
			car.AddComponent<AntiRollBar>();
			car.AddComponent<AntiRollBar>();
			// The wheel parts go under a child named wheels0 or wheels1 rather than under the car
			// itself.
			Vehicle(car, Make("wheels" + i, car), i == 0).enabled = i == 0;
			load.cars[i] = car;
			load.positions[i] = Make("Slot" + (i + 1), trailer, true, 0, 1, 2 - 4 * i);
			load.parkings[i] = Make("Parking" + (i + 1), null, true, -10, 0, -20 - 10 * i);
		}
		// Parking starts on Parking1's spot; the arrow points at it, and the tests expect it to
		// move to Parking2 once Car1 is loaded.
		GameObject parking = Make("Parking", null, true, -10, 0, -20);
		Make("Arrow", null, true, 0, 3, 0).AddComponent<ArrowLook>().target = parking.transform;

		GameObject walker = Make("Walker", null, true, 20, 0, 0);
		walker.AddComponent<CharacterController>();
		walker.AddComponent<Animation>();
		CharactersScript pedestrian = walker.AddComponent<CharactersScript>();
		// The walker's two targets lie 8 units to either side of it along z.
		pedestrian.charcterTargets = new[] { Make("Target1", null, true, 20, 0, 8), Make("Target2", null, true, 20, 0, -8) };
		// A [SerializeField] private, set as the Inspector would.
		typeof(CharactersScript).GetField("speed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(pedestrian, 4f);

		// These boxes all sit at the origin, where the truck is; only their tags tell them apart.
		Box("Junction", null, "square");
		Box("Stop", null, "stop");
		Box("Terrain", null, "terrain");
		Box("Wall");
		Box("Water", null, "water");
		Box("River", null, "Untagged", 50, -1, 0).AddComponent<Drowned>();
		GameObject jet = Box("Jet", null, "Untagged", 0, 10, 30);
		jet.AddComponent<Rigidbody>();
		// Fire starts hidden under the jet; the jet's camera is its child, 6 units behind and 2
		// above.
		jet.AddComponent<Hitting>().fire = Make("Fire", jet, false);
		Make("Jet Camera", jet, true, 0, 2, -6);
		// AddComponent returns the component, so .gameObject leads back to the new object, and
		// ChangeColor is added beside the renderer.
		Make("Tree").AddComponent<Renderer>().gameObject.AddComponent<ChangeColor>();
		Make("Lamp").AddComponent<Light>().gameObject.AddComponent<ChangeColor>();

		// The controllers look the pedals up as they start; then the player is on foot, without them.
		Engine.Step();
		// GameObject.Find matches only objects active in the hierarchy, so this line must follow
		// the step; after it the pedals, as children of Controls, are hidden too.
		controls.SetActive(false);
	}

	static void Pedal(string name, GameObject controls, float x, float y, string sprite)
	{
		GameObject pedal = Box(name, controls, "Untagged", x, y, 0);
		// The tests read this sprite's name, for example Race-1 turning to Race-2 while Gas is
		// held.
		pedal.AddComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("GearAndBreak/" + sprite, typeof(Sprite));
	}

	// Steering, controller, four wheels with tyres and two front disks under parts.
	static CarControllerV2 Vehicle(GameObject car, GameObject parts, bool steering)
	{
		car.AddComponent<AccelerometerInput>();
		// Rotation stays off for a car that is not meant to steer; the truck's Rotation is
		// switched on once the player sits in it.
		car.AddComponent<Rotation>().enabled = steering;
		CarControllerV2 c = car.AddComponent<CarControllerV2>();
		c.wheels = new Transform[4];
		c.tyre = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			c.wheels[i] = Make("Wheel" + i, parts).transform;
			// Only the wheels get a WheelCollider; the tyres and disks are bare transforms.
			c.wheels[i].gameObject.AddComponent<WheelCollider>();
			c.tyre[i] = Make("Tyre" + i, parts).transform;
		}
		// There are two disks, for wheels 0 and 1; Disk0's local rotation follows Wheel0's steer
		// angle.
		c.frdisks = new[] { Make("Disk0", parts).transform, Make("Disk1", parts).transform };
		return c;
	}
}

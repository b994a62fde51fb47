// The game's two scenes, built in code as the engine would load them from the scene files: just the objects
// that the scripts look up or bind, named as the fields that hold them; the art is left blank.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes {
	/// <summary>
	/// The guard keeps repeated Open calls from adding the scenes twice; Menu is index 0 and Race
	/// index 1, the index the level buttons lead to.
	/// </summary>
	public static void Register() {
		if (Engine.BuildList.Count > 0) return;
		Engine.BuildList.Add(("Menu", Menu));
		Engine.BuildList.Add(("Race", Race));
	}

	/// <summary>
	/// The parent is set before the local position and rotation, so those values are relative to
	/// the parent; turn is a yaw in degrees, and the active state is set last.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, Vector3 position = default, float turn = 0) {
		var o = new GameObject(name);
		o.transform.SetParent(parent?.transform);
		o.transform.localPosition = position;
		o.transform.localRotation = Quaternion.Euler(0, turn, 0);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Makes the object and adds one component of T, returning that component so a script field can
	/// be bound to it.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true, Vector3 position = default) where T : Component, new() =>
		Make(name, parent, active, position).AddComponent<T>();

	/// <summary>
	/// A clip with a name only, enough for the sound that was played to be recognised.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// Makes a parent and fifteen children named name0 to name14, e.g. Lock3, one per level.
	/// </summary>
	static GameObject Icons(string name) {
		var icons = Make(name);
		for (int i = 0; i < 15; i++) Make(name + i, icons);
		return icons;
	}

	static void Menu() {
		var menu = Make("Menu");
		// One "Menu" object carries both menu scripts and the menu's own AudioSource, so
		// Of<AudioSource>("Menu") finds that source.
		var play = menu.AddComponent<Play>();
		var locks = menu.AddComponent<LockUnlockScript>();
		menu.AddComponent<AudioSource>();
		play.bg = Add<AudioSource>("Music");
		play.BG = Add<Image>("BG");
		play.Front = Add<Image>("Front");
		// Every panel but BG and Front starts inactive, as does the Car showroom.
		play.SelectLevel = Add<Image>("SelectLevel", null, false);
		play.Loading = Add<Image>("Loading", null, false);
		play.Select_Environment = Add<Image>("Select_Environment", null, false);
		play.SelectCar = Add<Image>("SelectCar", null, false);
		play.DIalogueBoxW = Add<Image>("DIalogueBoxW", null, false);
		play.ErrorW = Add<Image>("ErrorW", null, false);
		play.SoundOnB = Add<Button>("SoundOnB");
		play.SoundOffB = Add<Button>("SoundOffB");
		play.Previous = Add<Button>("Previous");
		play.Next = Add<Button>("Next");
		play.PurchaseButtonW = Add<Button>("PurchaseButtonW");
		// The price label sits under the purchase button, so it shows and hides with it.
		Add<Text>("Price", play.PurchaseButtonW.gameObject);
		play.TotalMoneyFront = Add<Text>("TotalMoneyFront");
		play.TotalMoney_W = Add<Text>("TotalMoney_W");
		play.Car = Make("Car", null, false);
		play.CarS = new GameObject[4];
		play.Campos = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Car i sits at x = 10i and its camera spot at (10i, 2, -6), e.g. Campos3 at (30, 2,
			// -6); the camera starts at Campos0.
			play.CarS[i] = Make("CarS" + i, play.Car, true, new Vector3(i * 10, 0, 0));
			play.Campos[i] = Make("Campos" + i, null, true, new Vector3(i * 10, 2, -6));
		}
		play.Cam = Make("Cam", null, true, play.Campos[0].transform.position);
		// Prices by car number: car 0 is free, car 3 costs 3000.
		play.CarMoney = new[] { 0, 1000, 2000, 3000 };
		// Play and LockUnlockScript share the same two icon sets.
		play.Lock = locks.Lock = Icons("Lock");
		play.Unlock = locks.Unlock = Icons("Unlock");
		play.ButtonSound = Clip("ButtonSound");
	}

	static void Race() {
		var manager = Make("GameManager");
		var game = manager.AddComponent<Game_Manager>();
		manager.AddComponent<AudioSource>();
		game.BG = Add<AudioSource>("Music");
		game.ButtonSound = Clip("ButtonSound");
		game.CountSound = Clip("CountSound");
		game.PauseI = Add<Image>("PauseI", null, false);
		game.GameOver = Add<Image>("GameOver", null, false);
		game.WinI = Add<Image>("WinI", null, false);
		game.Count = Make("Count", null, false);
		game.RCC = Make("RCC", null, false);
		game.RankT = Add<Text>("RankT");
		game.PlayerRankT = Add<Text>("PlayerRankT");
		game.CompleteTimeT = Add<Text>("CompleteTimeT");
		game.CountDown = Add<Text>("CountDown");
		game.TotalMoneyT = Add<Text>("TotalMoneyT");
		game.MoneyText = Add<Text>("MoneyText");

		game.LevelSelect = Make("LevelSelect");
		game.Levels = new GameObject[15];
		game.WinMoney = new int[15];
		for (int i = 0; i < 15; i++) {
			// Level i pays 100 * (i + 1): level 0 pays 100, level 14 pays 1500.
			game.WinMoney[i] = 100 * (i + 1);
			// Each level is an inactive child of LevelSelect holding a Track with a road, three
			// paths, a finish and a starting grid.
			game.Levels[i] = Make("Level" + i, game.LevelSelect, false);
			var track = Make("Track", game.Levels[i]);
			var road = Make("Road", track);
			road.AddComponent<Fall>();
			road.AddComponent<FallAI>();
			var paths = Make("Paths", track);
			for (int p = 0; p < 3; p++) {
				var path = Add<EditorPathScript>("Path" + p, paths);
				// Path p runs at speed 12 - p (12, 11, 10) at x = (p - 1) * 3, i.e. -3, 0 or 3,
				// with waypoints at z = 25, 50, 75 and 100.
				path.Speed = 12 - p;
				for (int w = 1; w <= 4; w++) path.paths.Add(Make("Waypoint" + w, path.gameObject, true, new Vector3((p - 1) * 3, 0, 25 * w)).transform);
			}
			// The finish stands at z = 100, level with the last waypoints; its two fire objects
			// start inactive.
			var finish = Add<GameWin>("Finish", track, true, new Vector3(0, 0, 100));
			finish.fire = new[] { Make("Fire0", finish.gameObject, false), Make("Fire1", finish.gameObject, false) };
			var grid = Make("Grid", track);
			// Start p lies at x = (p - 1) * 3 and z = -5 * (p + 1): (-3, -5), (0, -10), (3, -15).
			for (int p = 0; p < 3; p++) Make("Start" + p, grid, true, new Vector3((p - 1) * 3, 0, -5 * (p + 1)));
		}

		game.SelectEnvi = Make("SelectEnvi");
		game.Environment = new GameObject[4];
		game.Sky = new Material[4];
		for (int j = 0; j < 4; j++) {
			game.Environment[j] = Make("Environment" + j, game.SelectEnvi);
			// Each of the four environments has a sky material named Sky0 to Sky3, indexed like
			// the environments.
			game.Sky[j] = new Material { name = "Sky" + j };
		}

		game.Cars = Make("Cars");
		for (int k = 0; k < 4; k++) Car(k, game.Cars);

		game.AICars = Make("AICars");
		// The spark is taken out of Engine.Objects, so Find, Show and the frames never see it; it
		// stays reachable only through each AI's HitE field.
		var spark = new GameObject("HitE");
		Engine.Objects.Remove(spark);
		for (int k = 0; k < 4; k++) {
			// The four AI cars start inactive, tagged "AI", each with its own AudioSource bound as
			// A1 and set to follow in Line mode.
			var ai = Make("AI" + k, game.AICars, false);
			ai.tag = "AI";
			ai.AddComponent<Rigidbody>();
			ai.AddComponent<Collider>();
			var follow = ai.AddComponent<PathFollowToScriptEditor>();
			follow.A1 = ai.AddComponent<AudioSource>();
			follow.CollideSound = new[] { Clip("Collide0"), Clip("Collide1") };
			follow.HitE = spark;
			follow.mode = PathFollowToScriptEditor.Mode.Line;
		}

		// The camera and CarCamPos both start at (0, 3, -8).
		game.Cam = Make("Cam", null, true, new Vector3(0, 3, -8));
		game.Cam.AddComponent<SmoothFollow>();
		game.CarCamPos = Make("CarCamPos", null, true, new Vector3(0, 3, -8));
		// The sign stands at (5, 0, 50) with its rotation field set to (0, 90, 0); the banner
		// stands opposite at x = -5.
		Add<Rotate>("Sign", null, true, new Vector3(5, 0, 50)).rotation = new Vector3(0, 90, 0);
		Add<MeshRenderer>("Banner", null, true, new Vector3(-5, 0, 50)).gameObject.AddComponent<SetSortingOrder>();
	}

	static void Car(int k, GameObject cars) {
		// Each car starts inactive and tagged "Player"; its physics body, wheels and suspension
		// are made at the root, not under the car.
		var car = Make("Car" + k, cars, false);
		car.tag = "Player";
		car.AddComponent<AudioSource>();
		car.AddComponent<Collider>();
		var vehicle = car.AddComponent<vehicleController>();
		vehicle.horsepower = 300;
		vehicle.physicsBody = Make("PhysicsBody" + k);
		vehicle.wheels = Make("Wheels" + k);
		// The wheels object is tagged "Tyre" and has its own Collider, apart from the car's.
		vehicle.wheels.tag = "Tyre";
		vehicle.wheels.AddComponent<Collider>();
		vehicle.suspensionBody = Make("Suspension" + k);
		var body = Make("Body", car);
		Make("InCarCam", Make("CamHolder", body), true, new Vector3(0, 1.5f, 0.5f));
		var handlebar = Make("Handlebar", body, true, new Vector3(0, 1, 1));
		Make("Straight", body, true, new Vector3(0, 1, 1));
		// Handlebar, Straight, Right and Left share one point; Right and Left are turned 30
		// degrees each way.
		Make("Right", body, true, new Vector3(0, 1, 1), 30);
		Make("Left", body, true, new Vector3(0, 1, 1), -30);

		var rider = Make("Rider", car);
		rider.AddComponent<Animator>();
		var pose = rider.AddComponent<PlayerControllerScript>();
		var points = new List<Transform>();
		foreach (var name in new[] { "LookAtpoint", "SpinePoint", "ChestPoint", "LeftHandPos", "RightHandPos", "RightArm", "LeftArm" })
			points.Add(Make(name, rider, true, new Vector3(points.Count - 3, 1.5f, 1), points.Count * 10).transform);
		pose.bike = handlebar.transform;
		pose.LookAtpoint = points[0];
		pose.SpinePoint = points[1];
		pose.ChestPoint = points[2];
		pose.LeftHandPos = points[3];
		pose.RightHandPos = points[4];
		pose.RightArm = points[5];
		pose.LeftArm = points[6];

		var rank = car.AddComponent<RankScript>();
		rank.Player = car.transform;
		// The three rank targets start as null entries; P1 and P2 start inactive.
		rank.Target = new Transform[3];
		rank.P1 = Make("P1", car, false);
		rank.P2 = Make("P2", car, false);
	}
}

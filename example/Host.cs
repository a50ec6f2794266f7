// Example host: does Unity's part of running the game's scripts, and no more. For the level the code
// loads it builds the objects that level's scripts expect (blank placeholder art, fields wired as the
// scene would wire them), sends Awake, Start and a first Update, then reads commands, one a line:
//   a handler's name (OnClickItem2, ClickGamePlay, OnClick, ...) goes to every scene object, as an NGUI click;
//   load N loads level N; move TAG METRES moves the car with that tag forward (the driving physics' part).
// After each command it runs a frame, or loads the level a script asked for, and prints what the scene shows.
using System.Linq;
using UnityEngine;

public static class Host {

	static GameObject level; // destroyed once a script loads another level

	static Host () {
		for (int i = 1; i <= 7; i++) {
			Resources.Add("Prefabs/car" + i, Prefab("car" + i, "body"));
			GameObject playerCar = Prefab("PlayerCar" + i, "playerBody");
			playerCar.AddComponent<Car>();
			playerCar.AddComponent<NitroScript>();
			playerCar.AddComponent<CarPosition>();
			Resources.Add("Prefabs/PlayerCar" + i, playerCar);
		}
	}

	public static void Main () {
		Load(0);
		Print();
		for (string line; (line = System.Console.ReadLine()) != null; ) {
			Command(line.Trim());
			Print();
		}
		PlayerPrefs.Save(); // as Unity does when the game quits
	}

	public static void Load (int number) {
		Application.LoadLevel(number);
		level = new GameObject("Level " + number);
		switch (number) {
		case 0:
			TopBar();
			break;
		case 1: // leaderboard: no code loads it
			LeaderBoardListener board = Make<LeaderBoardListener>("LeaderBoard");
			board.BestTime = Make<UILabel>("BestTime");
			board.Level1Coins = Make<UILabel>("Coins");
			break;
		case 2: // profile: no code loads it
			Make<ProfileSceneListener>("Profile").profileLbls = new[] {"Coins", "Tickets", "PlayTime", "CarsOwned", "BestTime"}.Select(n => Make<UILabel>(n)).ToArray();
			break;
		case 3:
		case 8:
			GamePLayUI gamePlay = Make<GamePLayUI>("GamePlay");
			gamePlay.sprtCoundown = Make<UISprite>("CountDown");
			countDowno countDown = gamePlay.gameObject.AddComponent<countDowno>();
			countDown.countMax = 3;
			countDown.lblCountDown = gamePlay.sprtCoundown.gameObject;
			countDown.CarPositionsLbl = new GameObject("CarPositions");
			new GameObject("StartCamera") { tag = "scamera" };
			new GameObject("TopWideCamera") { tag = "twc" };
			RaceManager race = Make<RaceManager>("RaceManager");
			race.carObjects = new GameObject[5]; // the last is the player's, found by RaceManager
			race.lblCarPositions = new UILabel[4];
			for (int i = 0; i < 4; i++) {
				race.carObjects[i] = new GameObject("AI car " + (i + 1)) { tag = i == 0 ? "aicar" : "aicar" + (i + 1) };
				race.carObjects[i].AddComponent<AICarScript>();
				race.carObjects[i].AddComponent<CarPosition>();
				race.lblCarPositions[i] = Make<UILabel>("AI car " + (i + 1) + " place", countDown.CarPositionsLbl);
			}
			race.lblPosition = Make<UILabel>("Your place", countDown.CarPositionsLbl);
			break;
		case 4:
			OuterGarageListener outerGarage = Make<OuterGarageListener>("OuterGarage");
			outerGarage.carPosition = new GameObject("CarPosition");
			outerGarage.LoadingSprite = Hidden("Loading");
			break;
		case 5:
			InitializeTopMenu topBar = TopBar();
			InnerGarageListener innerGarage = Make<InnerGarageListener>("InnerGarage");
			innerGarage.lblPlayerCoins = topBar.lblPlayerCoins;
			innerGarage.lblPlayerTickets = topBar.lblPlayerTickets;
			innerGarage.LockButton = Hidden("LockButton");
			innerGarage.lblCarPrice = Make<UILabel>("CarPrice", innerGarage.LockButton);
			innerGarage.lblcarTickets = Make<UILabel>("CarTickets", innerGarage.LockButton);
			innerGarage.UnLockAllButton = new GameObject("UnLockAllButton");
			innerGarage.sprtBgColorsBar = new GameObject("ColorsBar");
			innerGarage.cylinder = new GameObject("Cylinder");
			((GameObject) Object.Instantiate(Resources.Load("Prefabs/car1"), Vector3.zero, Quaternion.identity)).transform.parent = innerGarage.cylinder.transform;
			innerGarage.MessageBox = MessageBox(out innerGarage.bgSprtMsg);
			innerGarage.sprtCarProp = Make<UISprite>("CarProperties");
			innerGarage.sprtSplash = Hidden("Splash");
			innerGarage.CarSelectionScrollView = new GameObject("CarSelection");
			innerGarage.PaintSelectionScrollView = new GameObject("PaintSelection");
			break;
		case 6:
			LevelSceneListener levels = Make<LevelSceneListener>("LevelSelect");
			levels.MessageBox = MessageBox(out levels.bgSprtMsg);
			levels.lblCarName = Make<UILabel>("CarName");
			levels.LoadingSprite = Hidden("Loading");
			levels.carPic = Make<UISprite>("CarPic");
			levels.lblLevelName = Seven<UILabel>("Level");
			levels.LockBars = Seven<UISprite>("Lock").Select(s => s.gameObject).ToArray();
			break;
		case 10:
			Make<MyCarsListener>("MyCars").carsIcons = Seven<UISprite>("CarIcon");
			break;
		default:
			System.Console.WriteLine("this code holds no scene for level " + number);
			break;
		}
		Send("Awake");
		Send("Start");
		Send("Update");
	}

	public static void Command (string line) {
		string[] words = line.Split(' ');
		if (words[0] == "load") {
			Application.LoadLevel(int.Parse(words[1]));
		} else if (words[0] == "move") {
			Transform car = GameObject.FindWithTag(words[1]).transform;
			car.position = new Vector3(car.position.x, car.position.y, car.position.z + float.Parse(words[2]));
		} else {
			Send(words[0]);
		}
		if (level)
			Send("Update");
		else
			Load(Application.loadedLevel);
	}

	// newest first, so that the player's car counts its move before RaceManager reads it
	static void Send (string message) {
		foreach (GameObject g in Object.FindObjectsOfType<GameObject>().Reverse())
			if (g)
				g.SendMessage(message);
	}

	public static void Print () {
		System.Console.WriteLine("level " + Application.loadedLevel + (GameObject.Find("MessageBox") ? ", message box up" : ""));
		Show<UILabel>(label => label.text);
		Show<UISprite>(sprite => sprite.spriteName);
		Show<UISlider>(slider => slider.sliderValue);
		Show<Renderer>(body => body.material.GetColor("_DiffuseColor"));
	}

	static void Show<T> (System.Func<T, object> value) where T : Component {
		foreach (T component in Object.FindObjectsOfType<T>())
			System.Console.WriteLine("  " + component.gameObject.name + ": " + value(component));
	}

	static T Make<T> (string name, GameObject parent = null) where T : Component, new() {
		GameObject g = new GameObject(name);
		if (parent)
			g.transform.parent = parent.transform;
		return g.AddComponent<T>();
	}

	static GameObject Hidden (string name) {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static T[] Seven<T> (string name) where T : Component, new() {
		return Enumerable.Range(1, 7).Select(i => Make<T>(name + i)).ToArray();
	}

	static GameObject Prefab (string name, string bodyTag) {
		GameObject car = new GameObject(name) { tag = "Car" };
		Make<Renderer>(name + " body", car).gameObject.tag = bodyTag;
		return car;
	}

	static InitializeTopMenu TopBar () {
		InitializeTopMenu topBar = Make<InitializeTopMenu>("TopBar");
		topBar.lblPlayerCoins = Make<UILabel>("Coins");
		topBar.lblPlayerTickets = Make<UILabel>("Tickets");
		topBar.fuelSlider = Make<UISlider>("Fuel");
		return topBar;
	}

	static GameObject MessageBox (out UISprite background) {
		GameObject box = Hidden("MessageBox");
		background = Make<UISprite>("MessageBg", box);
		Make<MessageBoxButtonListener>("OK", box);
		return box;
	}
}

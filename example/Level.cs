// The start: does the host's part for the level scene "Redeveloped_Invasion". It builds the scene as
// the engine's scene file would, runs frames, passes the player's input from standard input, one
// command a line, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds one built scene between commands: Load wires every object the UIManager reads, Run turns
/// one text command into input and frames, and Show prints the state as name: value lines.
/// </summary>
public class Level {

	/// <summary>
	/// One frame is an eighth of a second, so "wait 1" runs 8 frames and "wait 2.5" runs 20.
	/// </summary>
	public const float FrameSeconds = 0.125f;

	public UIManager ui;
	/// <summary>
	/// Every button collider of all four screens, in creation order; a button's index sets its
	/// place on the screen.
	/// </summary>
	List<Collider> buttons = new List<Collider>();

	public static void Main(string[] args){
		// The sublevel must be set before the Level is built, because the scene's first frames run
		// inside the constructor; it is 1 without an argument, and int.Parse throws on an argument
		// that is not a number.
		MainScreenUIManager.subLevelSelectedCounter = args.Length > 0 ? int.Parse(args[0]) : 1;
		Level level = new Level();
		Console.WriteLine(level.Show());
		string line;
		// Stops at end of input or once a scene other than this one is asked for; a request for
		// this scene is rebuilt inside Frame, which clears levelToLoad, so the loop goes on.
		while (Application.levelToLoad == null && (line = Console.ReadLine()) != null) {
			level.Run(line);
			if (Application.levelToLoad == null) {
				Console.WriteLine(level.Show());
			}
		}
	}

	public Level(){
		Load();
	}

	/// <summary>
	/// Also called from Frame when this scene is reloaded, so each step must reset what the
	/// previous build left.
	/// </summary>
	void Load(){
		Engine.Clear();
		// Clearing the list makes the new buttons start again at x 0, and levelToLoad is reset so
		// the reload no longer reads as pending; Time, Input, PlayerPrefs and static fields are
		// kept.
		buttons.Clear();
		Application.levelToLoad = null;

		GameObject play = new GameObject("GamePlayScreen");
		GameObject pause = new GameObject("GamePauseScreen");
		GameObject over = new GameObject("GameOverScreen");
		GameObject completed = new GameObject("LevelCompletedScreen");
		// Each button is a child of its screen, so a ray only hits it while that screen is shown.
		Buttons(play, "Acceleration", "Change_View", "Change_Weapons", "Simple_Control", "GamePause");
		Buttons(pause, "Resume", "MainScreen", "Restart", "GetItOnGplay");
		Buttons(over, "Restart_GameOver", "MainScreen_GameOver", "MoreGames", "GetItOnGplay", "Promotion");
		Buttons(completed, "Resume_LevelCompleted", "MainScreen_LevelCompleted", "Restart_LevelCompleted", "LoadNext_LevelCompleted", "GetItOnGplay", "MoreGames", "Promotion");

		PlayerController player = Add<PlayerController>("Player");
		player.flight = player.gameObject.AddComponent<FlightSystem>();
		player.View = player.gameObject.AddComponent<FlightView>();
		// Index 0 is the chase camera, and SwitchCameras steps from it to the cockpit camera.
		player.View.Cameras = new[] { Add<Camera>("Camera_Chase"), Add<Camera>("Camera_Cockpit") };
		player.flight.WeaponControl = player.gameObject.AddComponent<WeaponController>();
		// The Gun has endless ammo and the Missile 8; SwitchWeapon cycles through them in this
		// order.
		player.flight.WeaponControl.WeaponLists = new[] { Weapon("Gun", true, 0), Weapon("Missile", false, 8) };

		ui = Add<UIManager>("UIManager");
		// The tests for sublevel 21 show these scene values, Target 10 and a clock counted from
		// here, so sublevels outside 1 to 20 keep them.
		ui.Level_time_Counter = 100;
		ui.SecondaryCamera = Add<Camera>("SecondaryCamera");
		ui.Obj_PlayerController = player;
		ui.weapon = player.flight.WeaponControl;
		ui.Obj_DamageManager = Add<DamageManager>("Armour");
		ui.Obj_DamageManager.HP = 100;
		ui.Obj_GameManager = Add<GameManager>("GameManager");
		ui.Obj_EnemySpawner = Add<EnemySpawner>("EnemySpawner");
		ui.Obj_EnemySpawner.enemyCount = 10;
		ui.Obj_ModernIndicator = Add<ModernIndicator>("Indicator");

		ui.Obj_UI_GamePlayScreen = play;
		ui.Obj_UI_GamePauseScreen = pause;
		ui.Obj_UI_GameOverScreen = over;
		ui.Obj_UI_LevelCompletedScreen = completed;
		// Found by name, so it must come after the Buttons calls.
		ui.Obj_Button_LoadNextLevel = Button("LoadNext_LevelCompleted").gameObject;
		// Children of the play screen, so they hide with it.
		ui.Obj_Acclrometer_On = new GameObject("Acclrometer_On", play);
		ui.Obj_Acclrometer_Off = new GameObject("Acclrometer_Off", play);
		ui.Obj_Custom_LoadScreen = new GameObject("Custom_LoadScreen");
		ui.Mat_WaponSelected = new Material { name = "WeaponSelected" };

		ui.Text_AmmoIndicator = Add<TextMesh>("Ammo");
		ui.Text_LifeIndicator = Add<TextMesh>("Life");
		ui.Text_Enemy_Target = Add<TextMesh>("Target");
		ui.Text_Enemy_Killed = Add<TextMesh>("Killed");
		ui.Text_Enemy_Score = Add<TextMesh>("Score");
		ui.Text_Time = Add<TextMesh>("Time");
		ui.Text_Acclaration_Status = Add<TextMesh>("Acclaration_Status");
		ui.Text_EasyControl_Status = Add<TextMesh>("EasyControl_Status");

		// The first frame gives every behaviour Awake, Start and an Update, and the second frame
		// gives another Update; when Load runs from inside Frame, these frames nest in the one
		// that asked for the reload.
		Frame();
		Frame();
	}

	static T Add<T>(string name) where T : Component, new(){
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// The icon is named after the weapon, so Show's icon line tells which weapon is selected.
	/// </summary>
	static WeaponLauncher Weapon(string name, bool infinityAmmo, int ammo){
		WeaponLauncher launcher = Add<WeaponLauncher>(name);
		launcher.Icon = new Texture2D { name = "Icon_" + name };
		launcher.InfinityAmmo = infinityAmmo;
		launcher.Ammo = ammo;
		return launcher;
	}

	void Buttons(GameObject screen, params string[] names){
		foreach (string name in names) {
			Collider button = new GameObject(name, screen).AddComponent<Collider>();
			// Buttons sit side by side, 100 wide, by global index, so none overlap even across
			// screens: Acceleration covers x 0 to 100, and Resume, the sixth button, covers x 500
			// to 600.
			button.screenRect = new Rect(buttons.Count * 100, 0, 100, 50);
			buttons.Add(button);
		}
	}

	// The button of that name that is shown, else the first of that name.
	Collider Button(string name){
		// OrderBy puts shown buttons first, because false sorts before true, and it is stable, so
		// among hidden buttons the earliest wins; it returns null when no button has the name.
		return buttons.Where(b => b.name == name).OrderBy(b => !b.gameObject.activeInHierarchy).FirstOrDefault();
	}

	/// <summary>
	/// A request for this scene is rebuilt here, while a request for any other scene stays set and
	/// stops the loops in Main and in wait.
	/// </summary>
	void Frame(){
		Engine.Frame(FrameSeconds);
		if (Application.levelToLoad != null) {
			Console.WriteLine("loaded: " + Application.levelToLoad);
			if (Application.levelToLoad == "Redeveloped_Invasion") {
				Load();
			}
		}
	}

	void Click(Collider button, bool down){
		Rect rect = button.screenRect;
		// Aims at the centre, so GamePause at x 400 gets (450, 25); the press or release lasts one
		// frame, since the frame loop clears both, and it only hits a button that is shown.
		Input.mousePosition = new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
		Input.mouseButtonDown = down;
		Input.mouseButtonUp = !down;
		Frame();
	}

	public void Run(string line){
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Rejoining the split words drops extra spaces, so "key   Escape" still matches.
		string command = string.Join(" ", word);
		int a, b;
		float f;
		if (word.Length > 1 && word.Length < 4 && word[0] == "click") {
			// "click A" presses and releases on A, while "click A B" presses on A and releases on
			// B.
			Collider press = Button(word[1]), release = Button(word[word.Length - 1]);
			if (press == null || release == null) {
				Console.WriteLine("unknown button: " + (press == null ? word[1] : word[2]));
				return;
			}
			Click(press, true);
			Click(release, false);
		} else if (command == "key Escape") {
			Input.keyDown = KeyCode.Escape;
			Frame();
		} else if (command == "button Fire2") {
			Input.buttonDown = "Fire2";
			Frame();
		} else if (word.Length == 2 && word[0] == "wait" && float.TryParse(word[1], out f)) {
			// Runs the nearest whole number of frames, so "wait 20" runs 160, and stops early once
			// another scene is asked for.
			for (int i = 0; i < Math.Round(f / FrameSeconds) && Application.levelToLoad == null; i++) {
				Frame();
			}
		} else if (word.Length == 2 && word[0] == "hp" && int.TryParse(word[1], out a)) {
			ui.Obj_DamageManager.HP = a;
			Frame();
		} else if (word.Length == 3 && word[0] == "ammo" && int.TryParse(word[1], out a) && float.TryParse(word[2], out f)) {
			// Applies to the weapon selected now, so after Fire2 it sets the Missile's values.
			WeaponLauncher current = ui.weapon.WeaponLists[ui.weapon.CurrentWeapon];
			current.Ammo = a;
			current.ReloadingProcess = f;
			Frame();
		} else if (word.Length == 3 && word[0] == "score" && int.TryParse(word[1], out a) && int.TryParse(word[2], out b)) {
			ui.Obj_GameManager.Killed = a;
			ui.Obj_GameManager.Score = b;
			// score and gameover call UIManager directly and run no frame.
			ui.updateScoreAndKillCount();
		} else if (command == "gameover") {
			ui.gameOverEvent();
		} else {
			Console.WriteLine("unknown command: " + line);
		}
	}

	/// <summary>
	/// Every item is one line, and the text ends with a newline, so a test can match a whole line
	/// between two newlines.
	/// </summary>
	public string Show(){
		GameObject[] objects = { ui.Obj_UI_GamePlayScreen, ui.Obj_UI_GamePauseScreen, ui.Obj_UI_GameOverScreen, ui.Obj_UI_LevelCompletedScreen, ui.Obj_Custom_LoadScreen, ui.Obj_Button_LoadNextLevel, ui.Obj_Acclrometer_On, ui.Obj_Acclrometer_Off };
		TextMesh[] texts = { ui.Text_AmmoIndicator, ui.Text_LifeIndicator, ui.Text_Enemy_Target, ui.Text_Enemy_Killed, ui.Text_Enemy_Score, ui.Text_Time, ui.Text_Acclaration_Status, ui.Text_EasyControl_Status };
		FlightView view = ui.Obj_PlayerController.View;
		List<string> lines = new List<string> { "screen: " + ui.PlayArea_screenCounter, "active: " + string.Join(", ", objects.Where(o => o.activeInHierarchy).Select(o => o.name)) };
		// Line breaks in a text become spaces, so each text stays on one line.
		lines.AddRange(texts.Select(t => t.name + ": " + t.text.Replace("\n", " ")));
		lines.Add("icon: " + ui.Mat_WaponSelected.mainTexture.name);
		lines.Add("camera: " + view.Cameras[view.IndexCamera].name);
		lines.Add("player active: " + ui.Obj_PlayerController.Active);
		lines.Add("indicator active: " + ui.Obj_ModernIndicator.enabled);
		lines.Add("timeScale: " + Time.timeScale);
		lines.Add("cursor locked: " + Screen.lockCursor);
		lines.Add("LevelCompletedCounter: " + PlayerPrefs.GetInt("LevelCompletedCounter"));
		return string.Join("\n", lines) + "\n";
	}
}

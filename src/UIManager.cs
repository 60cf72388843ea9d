/*
 * Runs the in-level HUD and the screen flow for one timed sublevel. Awake reads the static
 * MainScreenUIManager.subLevelSelectedCounter to set the enemy target and time limit. Start then
 * writes the opening HUD text and starts a once-a-second clock. Each frame, Update refreshes armor
 * and ammo and turns mouse clicks into button actions by raycasting through SecondaryCamera,
 * choosing the action by PlayArea_screenCounter. When the clock runs out, the level-completed
 * screen opens, unlocked progress is saved to PlayerPrefs, and an interstitial may be shown; other
 * code reports game over and score changes through the public methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

	/// <summary>
	/// Set only when the clock reaches zero; together with screen state 3, it makes Update hold
	/// timeScale at 0.
	/// </summary>
	private bool isLevelCompleted;

	public bool ShowHowto;

	/// <summary>
	/// Collider names under the cursor at the last press and release; a button acts only when both
	/// names match.
	/// </summary>
	public string MouseButtonDownInfo;
	public string MouseButtonUpInfo;
	/// <summary>
	/// Screen state: 0 is play, 1 is pause, 2 is game over and 3 is level completed. Both the
	/// Escape key and the click dispatch branch on it.
	/// </summary>
	public int PlayArea_screenCounter;

	/// <summary>
	/// Seconds left in the sublevel, set by loadSubLevel in Awake. If the selected sublevel is
	/// outside 1 to 20, it keeps its serialized value.
	/// </summary>
	public int Level_time_Counter;
	private int Time_Mins;
	private int Time_Secs;

	public Camera SecondaryCamera; // for raycasting
	public PlayerController Obj_PlayerController;
	public WeaponController weapon;
	public DamageManager Obj_DamageManager;
	public GameManager Obj_GameManager;

	public EnemySpawner Obj_EnemySpawner;
	public EnemySpawner Obj_EnemySpawner_2;
	public ModernIndicator Obj_ModernIndicator;


	public GameObject Obj_UI_GamePlayScreen;
	public GameObject Obj_UI_GamePauseScreen;
	public GameObject Obj_UI_GameOverScreen;
	public GameObject Obj_UI_LevelCompletedScreen;
	public GameObject Obj_Button_LoadNextLevel;

	public GameObject Obj_Acclrometer_On;
	public GameObject Obj_Acclrometer_Off;

	public Material Mat_WaponSelected;

	public TextMesh Text_AmmoIndicator;
	public TextMesh Text_LifeIndicator;
	public TextMesh Text_Enemy_Target;
	public TextMesh Text_Enemy_Killed;
	public TextMesh Text_Enemy_Score;
	public TextMesh Text_Time;

	public TextMesh Text_Acclaration_Status;
	public TextMesh Text_EasyControl_Status;

	public GameObject Obj_Custom_LoadScreen;


	private void SettingUpPlayAtStart(){
		
		// The cursor is locked during play; pausing, game over and level completion unlock it, and
		// resuming locks it again.
		Screen.lockCursor = true;

		// Preloads the interstitial so it can be ready when the level ends.
		AdmobAd.Instance().LoadInterstitialAd(true);

		isLevelCompleted = false;
		Obj_Custom_LoadScreen.SetActive(false);

		// timeScale is global and survives scene loads, so a Restart pressed from the paused or
		// completed screen would otherwise start the new scene frozen.
		Time.timeScale = 1f;

		PlayArea_screenCounter = 0;

		Text_LifeIndicator.text = ": ARMOR : \n" + Obj_DamageManager.HP;
		Text_Enemy_Killed.text = "Killed : " + Obj_GameManager.Killed;
		Text_Enemy_Score.text = "Score : " + Obj_GameManager.Score;
		// Depends on Awake having run loadSubLevel first, so enemyCount already holds this
		// sublevel's target.
		Text_Enemy_Target.text = "Target : " + Obj_EnemySpawner.enemyCount;

		Obj_PlayerController.SimpleControl = true;
		Obj_PlayerController.Acceleration = false;

		Text_Acclaration_Status.text = "" + Obj_PlayerController.Acceleration;
		Text_EasyControl_Status.text = "" + Obj_PlayerController.SimpleControl;

		Obj_UI_GamePlayScreen.SetActive(true);
		Obj_UI_GamePauseScreen.SetActive(false);
		Obj_UI_GameOverScreen.SetActive(false);
		Obj_UI_LevelCompletedScreen.SetActive(false);
		
		if (Obj_PlayerController) {
			// The selected-weapon material shows the icon of the current weapon; it is refreshed
			// every time the weapon is switched.
			Mat_WaponSelected.mainTexture = weapon.WeaponLists[weapon.CurrentWeapon].Icon;
		}

		Obj_Acclrometer_On.SetActive(false);
		Obj_Acclrometer_Off.SetActive(true);

		//resetting the Timer
		CancelInvoke("clockCounter");
		// Starts with no delay, so the first tick happens at once. For sublevel 1 (30 s), the
		// display shows "00 : 29" at once.
		InvokeRepeating("clockCounter", 0,1);
	
	}


	void Awake(){
		// Determined The Level to be Played
		loadSubLevel ();
	}

	void Start(){
		SettingUpPlayAtStart ();
	}

	void Update(){
	
		Text_LifeIndicator.text = ": ARMOR : \n" + Obj_DamageManager.HP;

        // Shows reload progress when the clip is empty and reloading is under way. For example, a
        // ReloadingProcess of 0.35 gives Floor(65) = "65%". Infinite-ammo weapons leave the text
        // unchanged in both branches.
        if (weapon.WeaponLists[weapon.CurrentWeapon].Ammo <= 0 && weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess > 0f)
        {
            if (!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
            {
                Text_AmmoIndicator.text = ": Reloading : \n" + Mathf.Floor((1 - weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess) * 100) + "%";
            }
        }
        else
        {
            if (!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
            {
                Text_AmmoIndicator.text = weapon.WeaponLists[weapon.CurrentWeapon].Ammo.ToString();
            }
        }
		

		// Only the press's collider name is stored here; the action is decided on release, at the
		// mouse-up check.
		if (Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			Ray ray = SecondaryCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)) {
				if(hit.collider != null) {
					MouseButtonDownInfo=hit.collider.name;
				}
			}
		}
        // A second input for weapon switching that works on any screen, provided the controller's
        // flight reference is set.
        if (Input.GetButtonDown("Fire2") && Obj_PlayerController.flight)
        {
            Obj_PlayerController.flight.WeaponControl.SwitchWeapon();
            if (Obj_PlayerController)
            {
                Mat_WaponSelected.mainTexture = weapon.WeaponLists[weapon.CurrentWeapon].Icon;
            }
        }

		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape toggles only between play and pause; the game-over and level-completed
			// screens ignore it.
			if(PlayArea_screenCounter !=2 && PlayArea_screenCounter !=3){
				if(PlayArea_screenCounter == 1){ // Resume
					resumeTheGame();
					
				}else if(PlayArea_screenCounter == 0){ // Play screen
					pauseTheGame();
					
				}
			}
		}

		if (Input.GetMouseButtonUp(0)) {
			RaycastHit hit;
			Ray ray = SecondaryCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)) {
				if(hit.collider != null) {
					MouseButtonUpInfo=hit.collider.name;

					// Pressing on one button and releasing over another does nothing, because both
					// hits must share a collider name.
					if(MouseButtonUpInfo == MouseButtonDownInfo){

						if(PlayArea_screenCounter ==0){ // Play Screen
							if(MouseButtonUpInfo == "Acceleration"){
								Obj_PlayerController.Acceleration = !Obj_PlayerController.Acceleration;
								Text_Acclaration_Status.text = ""+Obj_PlayerController.Acceleration;
								
								if(Obj_PlayerController.Acceleration){
									Obj_Acclrometer_On.SetActive(true);
									Obj_Acclrometer_Off.SetActive(false);
								}else{
									Obj_Acclrometer_On.SetActive(false);
									Obj_Acclrometer_Off.SetActive(true);
								}
								
							}else if(MouseButtonUpInfo == "Change_View"){
								
								if (Obj_PlayerController.View) {
									Obj_PlayerController.View.SwitchCameras();	
								}
								
							}
							else if(MouseButtonUpInfo == "Change_Weapons"){
								
								if (Obj_PlayerController.flight) {
									Obj_PlayerController.flight.WeaponControl.SwitchWeapon();
									if (Obj_PlayerController) {
										Mat_WaponSelected.mainTexture = weapon.WeaponLists[weapon.CurrentWeapon].Icon;
									}
								}
								
							}else if(MouseButtonUpInfo == "Simple_Control"){
								
								if (Obj_PlayerController.flight) {
									Obj_PlayerController.SimpleControl = !Obj_PlayerController.SimpleControl;
									Text_EasyControl_Status.text = ""+Obj_PlayerController.SimpleControl;
								}
								
							}else if(MouseButtonUpInfo == "GamePause"){	
								pauseTheGame();
							}
							
						}else if(PlayArea_screenCounter ==1){ // Pause Screen
							if(MouseButtonUpInfo == "Resume"){	// Resume Button
								resumeTheGame();
								
							}else if(MouseButtonUpInfo == "MainScreen"){	// Main Screen
								// State and timeScale are reset before the main screen loads,
								// since timeScale carries into the next scene.
								PlayArea_screenCounter = 0;
								
								Time.timeScale = 1f;

								Application.LoadLevel("Redeveloped_MainScreen");
							}else if(MouseButtonUpInfo == "Restart"){	// Restart
								
								Application.LoadLevel("Redeveloped_Invasion");
							}else if(MouseButtonUpInfo == "GetItOnGplay"){
								
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rcjetwars");
							}
							
						}else if(PlayArea_screenCounter == 2){ // GameOver Screen
							
							if(MouseButtonUpInfo == "Restart_GameOver"){
								Application.LoadLevel("Redeveloped_Invasion");
								
							}else if(MouseButtonUpInfo == "MainScreen_GameOver"){
								PlayArea_screenCounter = 0;
								
								Time.timeScale = 1f;
								
	 							Application.LoadLevel("Redeveloped_MainScreen");
								print("Load Main Screen");
							}
							
							else if(MouseButtonUpInfo == "MoreGames"){
								Application.OpenURL("http://games.example/");
							}
							else if(MouseButtonUpInfo == "GetItOnGplay"){	
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rcjetwars");
							}
							else if(MouseButtonUpInfo == "Promotion"){	

							}							
						}else if(PlayArea_screenCounter == 3){ // LevelCompletedScreen Screen
							
							if(MouseButtonUpInfo == "Resume_LevelCompleted"){
								resumeTheGame();
								
							}else if(MouseButtonUpInfo == "MainScreen_LevelCompleted"){
								PlayArea_screenCounter = 0;
								
								Time.timeScale = 1f;

								Application.LoadLevel("Redeveloped_MainScreen");
								print("Load Main Screen");
								
							}else if(MouseButtonUpInfo == "Restart_LevelCompleted"){
								
								Application.LoadLevel("Redeveloped_Invasion");
								
							}else if(MouseButtonUpInfo == "LoadNext_LevelCompleted"){
								
								// The static counter persists across the scene reload, so the new
								// scene's loadSubLevel picks up the next sublevel. At 20 the
								// button does nothing.
								if(MainScreenUIManager.subLevelSelectedCounter < 20){
									MainScreenUIManager.subLevelSelectedCounter = MainScreenUIManager.subLevelSelectedCounter + 1;
									
									Application.LoadLevel("Redeveloped_Invasion");
								}
								
							}
							else if(MouseButtonUpInfo == "GetItOnGplay"){	
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rcjetwars");
							}
							else if(MouseButtonUpInfo == "MoreGames"){
								Application.OpenURL("http://games.example/");
							}
							else if(MouseButtonUpInfo == "Promotion"){	

							}															
						}						
					}
				}
			}
		}

		
		// Forces timeScale back to 0 every frame while the level-completed screen is shown, so
		// nothing that sets it to 1 within this frame can restart play. Its buttons that leave the
		// screen set PlayArea_screenCounter to 0, so "Resume_LevelCompleted" lets the game run.
		if (isLevelCompleted && PlayArea_screenCounter == 3) {
			Time.timeScale = 0f;
		}
	}

	/// <summary>
	/// Runs once a second of game time via InvokeRepeating, which follows Time.timeScale, so the
	/// countdown stops while paused. Running out of time is the win condition here; this
	/// path opens the level-completed screen, not game over.
	/// </summary>
	void clockCounter(){
		// Counts down one second per tick. The `<= 0` test also catches a start value of 0 or
		// less, which completes the level on the first tick.
		Level_time_Counter--;

		
		if(Level_time_Counter <= 0){
					
			Screen.lockCursor = false;
			
			// Stops further ticks so the completion block runs once.
			CancelInvoke("clockCounter");
			
			Time.timeScale = 0f;
			
			isLevelCompleted = true;

			// Shows the interstitial only if the ad listener reports one is ready: a loading
			// overlay appears, and LoadAd waits 3 real seconds before showing the ad.
			if(AdmobAdListener.isReadyToShowInterstitial){
				Time.timeScale = 0f;
				
				Obj_Custom_LoadScreen.SetActive(true);

				StartCoroutine(LoadAd(3));
			}
			
			Text_Time.text = "00 : 00";
			
			Obj_PlayerController.Active = false;
			PlayArea_screenCounter = 3;
			
			Obj_UI_GamePlayScreen.SetActive(false);
			Obj_UI_GamePauseScreen.SetActive(false);
			Obj_UI_LevelCompletedScreen.SetActive(true);
			Obj_UI_GameOverScreen.SetActive(false);
			
			if(Obj_ModernIndicator){
				Obj_ModernIndicator.enabled = false;
			}
			
			 // Hides "load next" on sublevel 20, matching the 20 limit in the
			 // LoadNext_LevelCompleted handler.
			 if(MainScreenUIManager.subLevelSelectedCounter== 20){
					Obj_Button_LoadNextLevel.SetActive(false);
			}else{
				    Obj_Button_LoadNextLevel.SetActive(true);
			}
			
		
			// Finishing sublevel n stores n+1 in "LevelCompletedCounter", unlocking the next one;
			// for example, clearing 7 stores 8. Sublevel 20 is last, so it stores nothing. A higher
			// stored value is kept, so replaying an earlier sublevel does not lower it.
			if(PlayerPrefs.GetInt("LevelCompletedCounter") <= MainScreenUIManager.subLevelSelectedCounter)
			switch(MainScreenUIManager.subLevelSelectedCounter){
				
			case 1:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",2);
				PlayerPrefs.Save();
				
				break;
				
			case 2:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",3);
				PlayerPrefs.Save();
				break;
				
			case 3:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",4);
				PlayerPrefs.Save();
				break;
				
			case 4:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",5);
				PlayerPrefs.Save();
				break;
				
			case 5:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",6);
				PlayerPrefs.Save();
				break;
				
			case 6:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",7);
				PlayerPrefs.Save();
				break;
				
			case 7:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",8);
				PlayerPrefs.Save();
				break;
				
			case 8:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",9);
				PlayerPrefs.Save();
				break;
				
			case 9:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",10);
				PlayerPrefs.Save();
				break;
				
			case 10:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",11);
				PlayerPrefs.Save();
				break;
				
			case 11:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",12);
				PlayerPrefs.Save();
				break;
				
			case 12:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",13);
				PlayerPrefs.Save();
				break;
				
			case 13:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",14);
				PlayerPrefs.Save();
				break;
				
			case 14:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",15);
				PlayerPrefs.Save();
				break;
				
			case 15:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",16);
				PlayerPrefs.Save();
				break;
				
			case 16:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",17);
				PlayerPrefs.Save();
				break;
				
			case 17:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",18);
				PlayerPrefs.Save();
				break;
				
			case 18:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",19);
				PlayerPrefs.Save();
				break;
				
			case 19:
				
				PlayerPrefs.SetInt("LevelCompletedCounter",20);
				PlayerPrefs.Save();
				break;
				
			case 20:
				
				break;
			}
			
			 
		}else{
			
			// Splits the remaining seconds into minutes and seconds and pads each below 10 with a
			// leading zero. For example, 75 gives "01 : 15" and 9 gives "00 : 09".
			Time_Mins = Level_time_Counter / 60;
			Time_Secs = Level_time_Counter % 60;
			
			if(Time_Mins < 10){
				
				if(Time_Secs < 10){
					Text_Time.text = "0" + Time_Mins + " : 0" + Time_Secs;
				}else{
					Text_Time.text = "0" + Time_Mins + " : " + Time_Secs;
				}
				
			}else{
				if(Time_Secs < 10){
					Text_Time.text = "" + Time_Mins + " : 0" + Time_Secs;
				}else{
					Text_Time.text = "" + Time_Mins + " : " + Time_Secs;
				}
			}
			
		}
	}

	/// <summary>
	/// Waits on realtimeSinceStartup because timeScale is 0 here, so scaled-time waits would never
	/// end. Yielding null still resumes the coroutine every frame while time is frozen.
	/// </summary>
	IEnumerator LoadAd(int resumetime)
	{
		Time.timeScale = 0f;
		float pauseEndTime = Time.realtimeSinceStartup + resumetime;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return null;
        }

        // After the ad is shown, the overlay is hidden one real second later by SetLoadingOFF.
        AdmobAd.Instance().ShowInterstitialAd();

		StartCoroutine(SetLoadingOFF(1));
	}

	/// <summary>
	/// Also uses unscaled time, so it works both when the game is frozen (level complete) and when
	/// it is running (game over).
	/// </summary>
	IEnumerator SetLoadingOFF(int resumetime)
	{
		
		float pauseEndTime = Time.realtimeSinceStartup + resumetime;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return null;
		}
		
		Obj_Custom_LoadScreen.SetActive(false);
	}


	/// <summary>
	/// Sets per-sublevel difficulty. Targets rise from 3 to 30, and the time is 30 s for sublevel
	/// 1, 40 s for sublevels 2–4 and 60 s for 5–20. It must run before Start, which displays
	/// enemyCount.
	/// </summary>
	void loadSubLevel(){ 
		switch(MainScreenUIManager.subLevelSelectedCounter){
				
		case 1: 
						
			Obj_EnemySpawner.enemyCount = 3; // Target
			Level_time_Counter = 30;
			break;
			
		case 2:
			
			Obj_EnemySpawner.enemyCount = 5; // Target
			Level_time_Counter = 40;
			break;
			
		case 3:
		
			Obj_EnemySpawner.enemyCount = 8; // Target
			Level_time_Counter = 40;
			break;
			
			
		case 4:
			
			Obj_EnemySpawner.enemyCount = 12; // Target
			Level_time_Counter = 40;
			break;
			
		case 5:
			
			Obj_EnemySpawner.enemyCount = 14; // Target
			Level_time_Counter = 60;
			break;
			

		case 6:
		
			Obj_EnemySpawner.enemyCount = 16; // Target
			Level_time_Counter = 60;
			break;
			
		case 7:
			
			Obj_EnemySpawner.enemyCount = 18; // Target
			Level_time_Counter = 60;
			break;
			
			
		case 8:
			
			Obj_EnemySpawner.enemyCount = 18; // Target
			Level_time_Counter = 60;
			break;
			
		case 9:
			
			Obj_EnemySpawner.enemyCount = 19; // Target
			Level_time_Counter = 60;
			break;


		case 10:

			Obj_EnemySpawner.enemyCount = 20; // Target
			Level_time_Counter = 60;
			break;			

		case 11:
			
			Obj_EnemySpawner.enemyCount = 20; // Target
			Level_time_Counter = 60;
			break;
			
		case 12:

			Obj_EnemySpawner.enemyCount = 22; // Target
			Level_time_Counter = 60;
			break;
			
			
	    case 13:

			Obj_EnemySpawner.enemyCount = 24; // Target
			Level_time_Counter = 60;
			break;
			
		case 14:

			Obj_EnemySpawner.enemyCount = 24; // Target
			Level_time_Counter = 60;
			break;
			
		case 15:

			Obj_EnemySpawner.enemyCount = 25; // Target
			Level_time_Counter = 60;
			break;
			
		case 16:

			Obj_EnemySpawner.enemyCount = 26; // Target
			Level_time_Counter = 60;
			break;
			
		case 17:

			Obj_EnemySpawner.enemyCount = 27; // Target
			Level_time_Counter = 60;
			break;
		
		case 18:

			Obj_EnemySpawner.enemyCount = 28; // Target
			Level_time_Counter = 60;
			break;
			

		case 19:

			Obj_EnemySpawner.enemyCount = 29; // Target
			Level_time_Counter = 60;
			break;			
			
		case 20:

			Obj_EnemySpawner.enemyCount = 30; // Target
			Level_time_Counter = 60;
			break;			
			
		}
	}

	/// <summary>
	/// Setting timeScale to 0 also halts the InvokeRepeating clock. Update keeps running, so the
	/// pause screen's buttons still respond.
	/// </summary>
	void pauseTheGame(){
		Screen.lockCursor = false;


		PlayArea_screenCounter = 1;
		
		Obj_UI_GamePlayScreen.SetActive(false);
		Obj_UI_GamePauseScreen.SetActive(true);
		Obj_UI_LevelCompletedScreen.SetActive(false);
		
		Obj_PlayerController.Active = false;
		// Unlike the guarded access in clockCounter, this dereferences Obj_ModernIndicator
		// directly, so it must be assigned.
		Obj_ModernIndicator.enabled = false;
		
		Time.timeScale = 0f;
	}
	
	/// <summary>
	/// Used by both pause and level-completed Resume. Setting state 0 ends Update's forced
	/// timeScale of 0, but this method does not restart clockCounter.
	/// </summary>
	void resumeTheGame(){
		Screen.lockCursor = true;

		PlayArea_screenCounter = 0;
		
		Obj_UI_GamePlayScreen.SetActive(true);
		Obj_UI_GamePauseScreen.SetActive(false);
		Obj_UI_LevelCompletedScreen.SetActive(false);
		
		Obj_PlayerController.Active = true;
		Obj_ModernIndicator.enabled = true;
		
		Time.timeScale = 1f;
		
	}

	
	/// <summary>
	/// Public entry for ending the round as a loss. It cancels the clock but leaves timeScale
	/// unchanged, so the scene keeps running behind the game-over screen.
	/// </summary>
	public void gameOverEvent(){

		Screen.lockCursor = false;

		
		PlayArea_screenCounter = 2;

		Obj_PlayerController.Active = false;

		Obj_UI_GamePlayScreen.SetActive(false);
		Obj_UI_GamePauseScreen.SetActive(false);
		Obj_UI_LevelCompletedScreen.SetActive(false);
		Obj_UI_GameOverScreen.SetActive(true);
		
		CancelInvoke("clockCounter");

		if(AdmobAdListener.isReadyToShowInterstitial){
			Obj_Custom_LoadScreen.SetActive(true);
			// Invoke runs on scaled time, so this 2-second delay elapses only while timeScale is
			// above 0.
			Invoke("startFullScreenAdProcess", 2f);
		}
		
	}

	/// <summary>
	/// Invoked after the game-over delay: shows the ad, then hides the loading overlay one real
	/// second later.
	/// </summary>
	void startFullScreenAdProcess(){
		AdmobAd.Instance().ShowInterstitialAd();
		StartCoroutine(SetLoadingOFF(1));
	}

	public void checkForLevelCompletion(){

	}


	/// <summary>
	/// Refreshes killed and score text only when called, unlike armor, which Update rewrites every
	/// frame.
	/// </summary>
	public void updateScoreAndKillCount(){
		Text_Enemy_Killed.text = "Killed : " + Obj_GameManager.Killed;
		Text_Enemy_Score.text = "Score : " + Obj_GameManager.Score;
	}





}

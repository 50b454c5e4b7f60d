/*
 * Draws the in-level HUD and the overlay screens of a tank level with Unity's immediate-mode GUI,
 * laid out on a 1024 by 600 canvas scaled by MGUI.MatrixScale. Start runs a countdown before it
 * enables targeting and play. After that, OnGUI reads the shared level state through TankLibs each
 * frame and draws the health, gun, ammo and reload widgets, or the pause, win, lose and loading
 * screens. When the level finishes, the score is computed and stored once, and the result screen
 * appears two seconds later. Pause and resume work through Time.timeScale, so timed Invoke calls
 * stop while the game is paused.
 */
using UnityEngine;

using static Score;
using static SharedObjects;
using static SharedGUI;
using MyInput;
using static Control;
using static gui;

public class LevelGui : MonoBehaviour {
	private const int SHIELD_SIZE = 64;
	private Libs.TankLibs libs = new Libs.TankLibs();
	private myScore score = new myScore();
	private Objs sharaObj = new Objs();
	private myGUI MyGUI = new myGUI();
	private Joy control = new Joy();
	private Loading.load Load = new Loading.load();
	private MyGUI MGUI = new MyGUI();
	private GUIStyle emptyStyle = new GUIStyle();
	private int death;
	private int shield_top;
	private int activeGUN;
	private GUITexture pauseTxt;
	private GUITexture[] GunButtonTxt;
	private Texture2D[] MainButtons;
	private bool flag, Fade;
	private bool ShowText;
	private bool showLoading;
	private bool canRotate = true;
	private string StartText = string.Empty;
	private int StartTimer = 3;
	/// <summary>
	/// Parts of the victory screen, filled once by CalcScore before ShowText turns the screen on.
	/// </summary>
	private int AcuScore, Health, BonusScore, time, deltaTime, Total;
	private float rotAngle;
	private Vector2 pivotPoint;

	void Start () {
		// Centre of the 128 by 128 spinner box, so RotateAroundPivot turns the icon in place.
		pivotPoint = new Vector2(64, 64);
		MyInput.Input.Initialize();
		MainButtons = MyGUI.MainButtons();
		score.ResetKills();
		// Time.timeScale is global and survives scene loads, and the pause menu can leave it at 0;
		// the countdown's InvokeRepeating runs on scaled time and would never fire at 0.
		Time.timeScale = 1;
		control.TargetStatus = false;
		libs.LevelStarted = false;
		StartText = "3";
		// Trace with StartTimer at 3: the text shows "3", then "2" after 1 s, "1" after 2 s and
		// "FIRE!" after 3 s; at 4 s the timer reaches -1, and the repeat is cancelled and play is
		// enabled.
		InvokeRepeating("StartLevel", 1, 1);
		shield_top = 5;
		useGUILayout = false;
	}

	private void StartLevel(){
		StartTimer--;
		if (StartTimer > 0){
			StartText = StartTimer + string.Empty;
		}
		if (StartTimer == 0){
			StartText = "FIRE!";
		}
		if (StartTimer < 0){
			CancelInvoke("StartLevel");
			control.TargetStatus = true;
			libs.LevelStarted = true;
		}
	}
	void Update () {
		// The first Escape pauses the game; a second Escape while paused quits the application.
		if (UnityEngine.Input.GetKeyUp(KeyCode.Escape)){
			if (libs.Pause){
				Application.Quit();
			}
			libs.Pause = true;
			Time.timeScale = 0;
		}

		if (!libs.Pause && !libs.FinishLevel){
			// When the selected gun has run out, selection falls back to gun 0 in both the local
			// index and the shared gun type.
			if (MyGUI.GetGunNumber(activeGUN) == 0){
				activeGUN = 0;
				libs.SetGunType(0);
			}
		}
	}

	void OnGUI(){
		Matrix4x4 saveMatrix = GUI.matrix;
		// The saved matrix is restored only in the loading branch, where the text must span the
		// real Screen.width.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, MGUI.MatrixScale());

		//countdown
		if (!libs.LevelStarted){
			GUI.Label(new Rect(0, 250, 1024, 100), StartText, MyGUI.TextStyleLarge());		
		}

		// flag stops the finish handling from repeating in each GUI event, so the score is saved
		// and FinishLevel is scheduled only once.
		if (libs.FinishLevel && !flag){
			flag = true;
			if (libs.WinnerLevel){
				score.SetFinishTime();
				CalcScore();
				int TankType = PlayerPrefs.GetInt("TankType");
				// Armor state is stored per tank type, so each tank keeps its own armor between
				// levels.
				PlayerPrefs.SetInt("ArmorStatus" + TankType, sharaObj.GetArmorStatus());
				PlayerPrefs.SetInt("ArmorHealth" + TankType, sharaObj.GetArmorHealth());
			}
			// The delayed FinishLevel sets ShowText, which holds back the win and lose screens
			// until then.
			Invoke("FinishLevel", 2f);
		}

		if (ShowText && libs.LoseLevel){
			GUI.BeginGroup(new Rect(0, 0, 1024, 600));
			GUI.DrawTexture(new Rect(0, 0, 1024, 600), Load.GetFonTexture(), ScaleMode.ScaleToFit, false, 1.0F);
			GUI.EndGroup();
			// back button
			if(GUI.Button(new Rect(200, 300, 245, 70), MainButtons[3], emptyStyle)) {
				showLoading = true;
				Application.LoadLevelAsync(0);
			}
			GUI.Label(new Rect(200, 300, 245, 70), "MAIN BASE", MyGUI.TextStyle());
			//try again
			if(GUI.Button(new Rect(580, 300, 245, 70), MainButtons[3], emptyStyle)) {
				showLoading = true;
				Application.LoadLevelAsync(Application.loadedLevel);
			}
			GUI.Label(new Rect(580, 300, 245, 70), "try again", MyGUI.TextStyle());
			
			GUI.Label(new Rect(460, 100, 130, 70), "you lose", MyGUI.TextStyle());
		}

		if (ShowText && libs.WinnerLevel){
			control.TargetStatus = false;
			GUI.BeginGroup(new Rect(0, 0, 1024, 600));
			GUI.DrawTexture(new Rect(0, 0, 1024, 600), Load.GetFonTexture(), ScaleMode.ScaleToFit, false, 1.0F);
			GUI.EndGroup();

			GUIStyle CurrentMyStyle = MyGUI.TextStyle();
			CurrentMyStyle.alignment = TextAnchor.MiddleLeft;

			int tmpX = 400;
			GUI.Label(new Rect(tmpX, 150, 400, 50), "Accuracy  ", CurrentMyStyle);
			GUI.Label(new Rect(tmpX + 200, 150, 400, 50), AcuScore + string.Empty, CurrentMyStyle);
			
			GUI.Label(new Rect(tmpX, 200, 400, 50), "Health  ", CurrentMyStyle);
			GUI.Label(new Rect(tmpX + 200, 200, 400, 50), Health + string.Empty, CurrentMyStyle);
			
			GUI.Label(new Rect(tmpX, 250, 400, 50), "Bonus  ", CurrentMyStyle);
			GUI.Label(new Rect(tmpX + 200, 250, 400, 50), string.Empty + BonusScore, CurrentMyStyle);
			
			GUI.Label(new Rect(tmpX, 300, 400, 50), "Time  ", CurrentMyStyle);
			GUI.Label(new Rect(tmpX + 200, 300, 400, 50), string.Empty + time, CurrentMyStyle);
			
			GUI.Label(new Rect(tmpX, 350, 400, 50), "Total ", CurrentMyStyle);
			GUI.Label(new Rect(tmpX + 200, 350, 400, 50), string.Empty + Total, CurrentMyStyle);
			
			CurrentMyStyle.alignment = TextAnchor.MiddleCenter;

			// back button
			if(GUI.Button(new Rect(50, 500, 245, 70), MainButtons[3], emptyStyle)) {
				showLoading = true;
				Application.LoadLevelAsync(0);
			}
			GUI.Label(new Rect(50, 500, 245, 70), "MAIN BASE", MyGUI.TextStyle());
			//reset button
			if(GUI.Button(new Rect(390, 500, 245, 70), MainButtons[3], emptyStyle)) {
				showLoading = true;
				Application.LoadLevelAsync(Application.loadedLevel);
			}
			GUI.Label(new Rect(390, 500, 245, 70), "Reset", MyGUI.TextStyle());
			// next button
			if(Application.loadedLevel < 45){
				if(GUI.Button(new Rect(730, 500, 245, 70), MainButtons[3], emptyStyle)) {
					showLoading = true;
					Application.LoadLevelAsync(Application.loadedLevel + 1);
				}
				GUI.Label(new Rect(730, 500, 245, 70), "Next level", MyGUI.TextStyle());
			}
			GUI.Label(new Rect(460, 20, 130, 70), "Victory", MyGUI.TextStyle());
		}

		if (!libs.Pause && !libs.FinishLevel){
			if(GUI.Button(new Rect(955, shield_top, SHIELD_SIZE, SHIELD_SIZE), MyGUI.GetPauseTexture(), emptyStyle)) {
				libs.Pause = true;
				Time.timeScale = 0;
			}
			//healthbar
			GUI.Label(new Rect(880, shield_top, SHIELD_SIZE, SHIELD_SIZE), sharaObj.GetHealth()[0], emptyStyle);
			// t is the percent of health lost, and death scales it to pixels. For example, 25 of
			// 100 health gives t = 75 and death = 48, so the group clips the second texture to the
			// top 48 of the 64 pixels. All of this is integer arithmetic.
			int t = 100 - (libs.TankHealth*100/sharaObj.GetTankLive());
			death = SHIELD_SIZE * t/100;
			GUI.BeginGroup(new Rect(880, shield_top, SHIELD_SIZE, death));
			  GUI.Label(new Rect(0, 0, SHIELD_SIZE, SHIELD_SIZE), sharaObj.GetHealth()[1], emptyStyle);
			GUI.EndGroup();

			//GUN buttons
			Texture2D tmpGunText;
			for (int i = 0; i < MyGUI.GetCountsGun(); i++){
				// Guns with ammo get their icon from the shared gun type; empty guns use the local
				// activeGUN instead.
				if (MyGUI.GetGunNumber(i) != 0){
					tmpGunText = MyGUI.GetIcon(i, libs.GetGunType());
				} else {
					tmpGunText = MyGUI.GetIcon(i, activeGUN);
				}
				if (GUI.Button(new Rect(5 + i*70, 5, SHIELD_SIZE, SHIELD_SIZE), tmpGunText, emptyStyle)) {
					activeGUN = i;
					libs.SetGunType(i);
				}
			}
			if (!Fade){
				for (int i = 0; i < MyGUI.GetCountsGun(); i++){
					int num = MyGUI.GetGunNumber(i);
					// A negative count is shown as 99.
					if (num < 0){
						num  = 99;
					}
					GUI.Label(new Rect(32 + i*70, 47, 32, 32), num + string.Empty, MyGUI.CountStyle());
				}
			}
			
			// The clip width follows ReloadStatus: 0.5 shows 64 of the 128 pixels of the texture
			// drawn at -22. The second group below draws the frame at full width.
			GUI.BeginGroup(new Rect(300, 5, 128 * libs.ReloadStatus, 25));
				GUI.DrawTexture(new Rect(0, -22, 128, 128), MyGUI.GetReloadTexture(), ScaleMode.ScaleToFit, true, 1.0F);
			GUI.EndGroup();

			GUI.BeginGroup(new Rect(300, 5, 128, 25));
				GUI.DrawTexture(new Rect(0, 0, 128, 128), MyGUI.GetReloadTexture(), ScaleMode.ScaleToFit, true, 1.0F);
			GUI.EndGroup();
		}

		if (libs.Pause){
			GUI.BeginGroup(new Rect(0, 0, 1024, 600));
			GUI.DrawTexture(new Rect(0, 0, 1024, 600), Load.GetFonTexture(), ScaleMode.ScaleToFit, false, 1.0F);
			GUI.EndGroup();
			GUI.Label(new Rect(0, 100, 1024, 70), "PAUSE", MyGUI.TextStyle());
			//back button
			if(GUI.Button(new Rect(50, 300, 245, 70), MainButtons[3], emptyStyle)) {
				showLoading = true;
				Application.LoadLevelAsync(0);
			}
			GUI.Label(new Rect(50, 300, 245, 70), "MAIN BASE", MyGUI.TextStyle());
			//resume
			if(GUI.Button(new Rect(390, 300, 245, 70), MainButtons[3], emptyStyle)) {
				// The time scale must be restored before Invoke, because Invoke runs on scaled
				// time and would never fire at 0.
				Time.timeScale = 1;
				Invoke("UnPause", 0.1f);
			}
			GUI.Label(new Rect(390, 300, 245, 70), "Resume", MyGUI.TextStyle());
			//try again
			if(GUI.Button(new Rect(730, 300, 245, 70), MainButtons[3], emptyStyle)) {
				showLoading = true;
				Application.LoadLevelAsync(Application.loadedLevel);
			}
			GUI.Label(new Rect(730, 300, 245, 70), "Reset", MyGUI.TextStyle());
		}
		if (showLoading){
			//background
			GUI.BeginGroup(new Rect(0, 0, 1024, 600));
			GUI.DrawTexture(new Rect(0, 0, 1024, 600), Load.GetFonTexture(), ScaleMode.ScaleToFit, false, 1.0F);
			GUI.EndGroup();
			
			MyGUI.TextStyle().alignment = TextAnchor.MiddleCenter;
			// The label is drawn in unscaled screen coordinates after this line, while the spinner
			// group is also placed from Screen.width.
			GUI.matrix = saveMatrix;
			GUI.Label(new Rect(0, 350, Screen.width, 50), "loading", MyGUI.TextStyle());

			// canRotate limits the spinner to one 22.5 degree step every 0.05 s, whatever the
			// frame rate. A full turn takes 16 steps.
			if (canRotate){
				canRotate = false;
				rotAngle += 22.5f;
				Invoke("Next", 0.05f);
			}
			GUI.BeginGroup(new Rect(Screen.width / 2 - SHIELD_SIZE, 100, 128, 128));
			GUIUtility.RotateAroundPivot(rotAngle, pivotPoint);
			GUI.Label(new Rect(0, 0, 128, 128), Load.GetAniTexture(), MyGUI.TextStyle());
			GUI.EndGroup();
			
		}
	}
	private void Next(){
		canRotate = true;
	}
	private void UnPause(){
		libs.Pause = false;
		Fade = false;
	}

	private void FinishLevel(){
		ShowText = true;
		Camera.main.far = 10;
	}
	/// <summary>
	/// Runs once on a win, from the finish handling in OnGUI, after SetFinishTime has stored the
	/// end time that the time part uses.
	/// </summary>
	private void CalcScore(){
		// Each part is a 0..100 percentage. Accuracy is 0 when no shell was released, as bonus is
		// below when no bonus was.
		if (score.GetScore().ReleasedShell == 0){
			AcuScore = 0;
		} else {
			// For example, 6 hits from 8 released shells give 75.
			AcuScore = Mathf.RoundToInt(((float)score.GetScore().HitShell / score.GetScore().ReleasedShell) * 100);
		}
		Health = Mathf.RoundToInt((libs.TankHealth * 100f) / sharaObj.GetTankLive());

		if (score.GetScore().ReleasedBonus == 0){
			BonusScore = 0;
		} else {
			BonusScore = Mathf.RoundToInt((float)score.GetScore().FoundBonus / score.GetScore().ReleasedBonus * 100);
		}
		deltaTime = (int)(score.GetScore().FinishTime - score.GetScore().StartTime);
		// With a level time of 60 and 50 seconds taken, time is 100 + 10 * 5 = 150. After 90
		// seconds it is 100 - 150 = -50, which is clamped to 0. This part alone can go above 100.
		time = 100 + (score.GetLevelTime(Application.loadedLevel) - deltaTime) * 5;
		if (time < 0){
			time = 0;
		}
		Total = AcuScore + Health + BonusScore + time;

		score.SetBestTime(Application.loadedLevel, deltaTime);
		score.SetLevelScore(Application.loadedLevel, Total);
		score.SetTotalScore(Total);
		score.SetLevelKills(Application.loadedLevel);

		int UnlockedLevel = 0;
		// Without a stored key the unlocked level starts at 0. The key is written only when the
		// current scene index is higher, so replaying an earlier level never lowers it.
		if (PlayerPrefs.HasKey("UnlockedLevel")){
			UnlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");	
		}
		if (Application.loadedLevel > UnlockedLevel){
			PlayerPrefs.SetInt("UnlockedLevel", Application.loadedLevel);
		}

	}
}

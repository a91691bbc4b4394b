/*
 * Runs a single scene-wide game controller that owns pause state, level loading, per-level
 * progress and lifetime counters, and writes them to a JSON save in the persistent data folder.
 * Awake reads the save and the level list before Start runs, so Start can load startLevel by name
 * and show the first-play prompt only when no save was read. A level load goes LoadLevel,
 * StartLoadLevel, the WaitLoadLevel coroutine, SetLevel, EndLoadLevel and then Reset, which calls
 * Player.Reset, and that reads the stored stats back through GetLevelStats. Per-level stats sit in
 * numbered fields keyed by currentLevel.number - 1, so level numbers 2 to 5 fill slots 1 to 4 and
 * other numbers fall to the default cases. Menu handlers toggle UI groups, cursor locking and
 * canAccessMenu, which gates the Menu button in Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake to this instance; other scripts reach the manager through it.
	/// </summary>
	public static GameManager Instance { get; private set; }
	void Awake()
	{
		Instance = this;
		// Only Android and iPhone builds set mobile here; on other platforms it keeps its
		// serialized value.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
				mobile = true;
		}
		// firstPlay starts true and Load clears it only when a save file parses to data, so a
		// missing or unreadable save keeps the first-play prompt.
		firstPlay = true;
		Load();
		Application.targetFrameRate = 30; 
		// The physics step matches the 30 fps target, so each rendered frame gets about one fixed
		// update.
		Time.fixedDeltaTime = 1f/30f;

		// This must run in Awake, because Start's LoadLevel(startLevel) searches the list it
		// fills.
		LoadLevels();
	}
	/// <summary>
	/// Area index set by AreaCheck and passed to the HUD name plate; 4 is also AreaCheck's
	/// fallback.
	/// </summary>
	public int Area = 4;
	/// <summary>
	/// Pause and Unpause switch only between Pause and Play; the other values come from outside
	/// callers or from Player.Die, which sets Respawn.
	/// </summary>
	public State GameState;

	public bool mobile;

	public string startLevel;
	public Level currentLevel;

	/// <summary>
	/// Async scene load progress, sampled every 0.1 s by WaitLoadLevel.
	/// </summary>
	public float progress;
	public bool loading = false;
	
	public List<Level> levels = new List<Level>();
	public TextAsset levelsText;

	public GameObject joystick;
	/// <summary>
	/// Set by RestartLevelPressed before the player dies. While it is true, GetLevelStats and
	/// CurrentCheckpoint return checkpoint 0 and Reset runs ResetLevelStats, which clears it.
	/// </summary>
	public bool resettingLevel = false;

	// LEVEL STATS **********************

	public int level1Checkpoint;
	public int level2Checkpoint;
	public int level3Checkpoint;
	public int level4Checkpoint;
	
	/// <summary>
	/// Mid-run timer values per slot, stored by SaveLevelStats and fed back to the HUD by
	/// GetLevelStats; slot N belongs to the level numbered N + 1.
	/// </summary>
	public float level1Time;
	public float level2Time;
	public float level3Time;
	public float level4Time;

	/// <summary>
	/// SetMaxLevel raises this by one when currentLevel.number - 1 is at least its value; at 5 or
	/// more, SaveLevelScore posts the total to the leaderboard.
	/// </summary>
	public int maxLevel = 1;

	public float finalLevel1Time;
	public float finalLevel2Time;
	public float finalLevel3Time;
	public float finalLevel4Time;
	/// <summary>
	/// Best score per slot, indexed by currentLevel.number - 1. Save and Load use indices 1 to 4,
	/// so the list must already hold at least five entries when Awake calls Load.
	/// </summary>
	public List<int> levelScores = new List<int>();
	/// <summary>
	/// Best time per slot with the same indexing; 0 means no time recorded yet, which SaveLevelTime
	/// treats as beaten by any time.
	/// </summary>
	public List<int> levelTimes = new List<int>();

	public int level1Deaths;
	public int level2Deaths;
	public int level3Deaths;
	public int level4Deaths;

	/// <summary>
	/// Bonus flags for the run in progress. ResetLevelStats clears them but leaves the finalNBonusM
	/// flags below alone, and only those final flags feed bonusTotal.
	/// </summary>
	private bool level1Bonus1;
	private bool level1Bonus2;
	private bool level1Bonus3;

	private bool level2Bonus1;
	private bool level2Bonus2;
	private bool level2Bonus3;

	private bool level3Bonus1;
	private bool level3Bonus2;
	private bool level3Bonus3;

	private bool level4Bonus1;
	private bool level4Bonus2;
	private bool level4Bonus3;

	/// <summary>
	/// Bonuses ever collected per slot, set by SetFinalBonus.
	/// </summary>
	public bool final1Bonus1;
	public bool final1Bonus2;
	public bool final1Bonus3;

	public bool final2Bonus1;
	public bool final2Bonus2;
	public bool final2Bonus3;

	public bool final3Bonus1;
	public bool final3Bonus2;
	public bool final3Bonus3;

	public bool final4Bonus1;
	public bool final4Bonus2;
	public bool final4Bonus3;

	public int bonusTotal;
	/// <summary>
	/// Saved to the file; Start shows the bonus button when the loaded save has this set.
	/// </summary>
	public bool appleBonusUnlocked;

	/// <summary>
	/// Egg flags per slot set by SaveEggBonus: eggNumber 1 sets gold, 2 silver, 3 bronze and 4
	/// broken.
	/// </summary>
	public bool level1EggGold;
	public bool level1EggSilver;
	public bool level1EggBronze;
	public bool level1EggBroken;

	public bool level2EggGold;
	public bool level2EggSilver;
	public bool level2EggBronze;
	public bool level2EggBroken;

	public bool level3EggGold;
	public bool level3EggSilver;
	public bool level3EggBronze;
	public bool level3EggBroken;

	public bool level4EggGold;
	public bool level4EggSilver;
	public bool level4EggBronze;
	public bool level4EggBroken;

	/// <summary>
	/// Per-slot cheat marks set by SetCheating and copied into CheatsManager.cheatsUsed when
	/// GetLevelStats restores the slot; ResetLevelStats clears them.
	/// </summary>
	public bool cheatsUsed_Level1;
	public bool cheatsUsed_Level2;
	public bool cheatsUsed_Level3;
	public bool cheatsUsed_Level4;

	/// <summary>
	/// Running sums of levelScores and levelTimes, kept in step by subtracting the old slot value
	/// before adding the new one.
	/// </summary>
	public int totalScore;
	public int totalTime;

	// **********************

	public GameObject MenuButton_grp;
	public GameObject controlsScreen;
	public GameObject cheatScreen_grp;
	public GameObject cheatButton;
	public GameObject bonusButton;
	public GameObject bonusScreen;
	public GameObject keyboardControls_grp;
	public GameObject gamepadControls_grp;
	public bool firstPlay;
	/// <summary>
	/// Raised by SetFinalBonus on the call where bonusTotal first reaches 12.
	/// </summary>
	public bool shouldShowCheatsBanner;
	public GameObject firstPlayControls;

	/// <summary>
	/// Lifetime counters for IncrementAchievement, each tied to one achievement id and written by
	/// Save.
	/// </summary>
	public int playedGameXTimes;
	public int jumpedXtimes;
	public int gotGassedXtimes;
	public int respawnedSameCheckpointXtimes;
	public int duckedXtimes;
	public int squishedXroaches;
	public int diedXtimes;
	public int flickedXswitches;
	public int changedGravityXtimes;
	public int ateXapples;
	public int ateXhotdogs;
	public int rotatedGravXtimes;
	public int readXbulletins;
	public int teleportedXtimes;
	public int rodeXminecarts;

	/// <summary>
	/// False while the controls, cheat or bonus screen is open, so the Menu button can't reopen the
	/// pause menu over them; each screen's close handler sets it back to true.
	/// </summary>
	private bool canAccessMenu = true;

	void Start()
	{
		GameState = State.Play;
		// LoadLevel(startLevel) runs only when LevelManager.Instance is null, so a scene that
		// already has a LevelManager is not reloaded.
		if (LevelManager.Instance == null)
		{
			LoadLevel(startLevel);
		}

		if(appleBonusUnlocked)
		{
			EnableBonusButton();
		}
		if(firstPlay)
		{
			// The coroutine is started by name, so this string must match the method name exactly.
			StartCoroutine("FirstPlay_Co");
		}
	}

	/// <summary>
	/// Waits 0.3 s, then shows the first-play prompt and pauses with a free cursor; the Yes and No
	/// handlers below close it.
	/// </summary>
	IEnumerator FirstPlay_Co()
	{
		yield return new WaitForSeconds(.3f);
		firstPlayControls.SetActive(true);
		Pause();
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
	}
	/// <summary>
	/// Swaps the prompt for the controls screen. The game stays paused until Continue is pressed on
	/// the menu that CloseControls brings back.
	/// </summary>
	public void FirstPlayControlsYesPressed()
	{
		firstPlayControls.SetActive(false);
		ViewControlsFirstPlay();

	}
	public void FirstPlayControlsNoPressed()
	{
		firstPlayControls.SetActive(false);
		Unpause();
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
		Player.Instance.canStart = true;
	}
	/// <summary>
	/// MenuButtonPressed opens the pause menu (its Pause is a no-op because the prompt already
	/// paused), and ControlsButtonPressed then hides the menu behind the controls screen.
	/// </summary>
	public void ViewControlsFirstPlay()
	{
		MenuButtonPressed();
		ControlsButtonPressed();
		Player.Instance.canStart = true;
	}

	void Update()
	{
		// The Menu button toggles the pause menu: it closes the menu through Continue if the menu
		// is shown, and otherwise asks MenuButtonPressed, which may refuse in blocked states.
		if(Input.GetButtonDown("Menu") && canAccessMenu)
		{
			if(MenuButton_grp.activeSelf)
			{
				ContinueButtonPressed();
			}
			else
			{
				MenuButtonPressed();
			}
		}
	}

	/// <summary>
	/// Acts only from Pause. It stores the run's checkpoint and time, then calls GetLevelStats(0),
	/// whose default case zeroes the player's deaths and the HUD time. It then resets the HUD,
	/// camera and gravity and starts the screen fade with loadLevelNumber 1.
	/// </summary>
	public void MainMenu()
	{
		if(GameState == State.Pause)
		{
			SaveLevelStats(Player.Instance.checkpoint, HUDManager.Instance.roundedTime);
			GetLevelStats(0);
			// Lifts the audio pause that Pause had set, while the body is frozen and given state
			// None so it stays put during the fade.
			AudioListener.pause = false;
			Player.Instance.GetComponent<Rigidbody>().isKinematic = true;
			Player.Instance.state = Player.State.None;
			Player.Instance.GetComponent<Rigidbody>().sleepThreshold = 0f;
			GameState = State.Pause;
			if(CheatsManager.Instance.cheatsUsed)
			{
				CheatsManager.Instance.DisableCheats();
			}
			ScreenFadeInOut.Instance.loadLevelNumber = 1;
			ScreenFadeInOut.Instance.EndScene(0);
			Player.Instance.checkpoint = 0;
			HUDManager.Instance.SetLevelTime(970,980,990);
			HUDManager.Instance.ResetDeathTicks();
			HUDManager.Instance.SetHealthBar(1);
			HUDManager.Instance.ResetBonus();
			GameCamera.Instance.CameraShift(-30f,1);
			GravityManager.Instance.SetGravityState(GravityManager.State.Negative);
			GravityManager.Instance.SetRotation(Quaternion.identity);
			GravityManager.Instance.SetGravityLevel(-1.5f);
			GravityManager.Instance.resetSlider = true;
			GravityManager.Instance.canRotate = false;
			HealthIcon.Instance.Reset();
			LevelManager.Instance.FadeMusic();
		}
	}
	/// <summary>
	/// The guard keeps a second call from overwriting the saved velocity with the zero that
	/// SaveVelocity leaves on the body.
	/// </summary>
	public void Pause()
	{
		if (GameState != State.Pause)
		{
			Player.Instance.SaveVelocity();
			GameState = State.Pause;
			AudioListener.pause = true;
		}
	}

	public void Unpause()
	{
		if(GameState == State.Pause)
		{
			// The body is made non-kinematic first, so the restored velocity acts on a dynamic
			// body again.
			Player.Instance.GetComponent<Rigidbody>().isKinematic = false;
			GameState = State.Play;
			Player.Instance.LoadVelocity();
			AudioListener.pause = false;
		}
	}

	void OnApplicationPause(bool pause)
	{
		// Unity passes false when the app resumes; opening the pause menu then means play does not
		// restart unattended.
		if(!pause)
		{
			MenuButtonPressed();
		}
	}

	public void SaveLevels()
	{
		// The inverse of LoadLevels: serializes the levels list through JsonManager and writes it
		// to the given Levels.json path.
		string jsonString = JsonManager.Json(levels);
		string fullPath = "/Resources/JSON/Levels.json";
		JsonManager.WriteJson(jsonString, fullPath);
	}

	public void LoadLevels()
	{
		string json = levelsText.text;
		// Replaces the levels list wholesale with what LitJson maps from levelsText, so the Level
		// members must match the JSON keys.
		levels = JsonMapper.ToObject<List<Level>>(json);
	}
	
	/// <summary>
	/// Pause is 0, so a default State value reads as Pause.
	/// </summary>
	public enum State : int { Pause = 0, Play, Respawn, Info, Minecart, Finish, Start }

	public void PreviousLevel()
	{
		LoadLevel(currentLevel.number - 1);
	}

	public void ReloadLevel()
	{
		LoadLevel(currentLevel.number);
	}

	public void NextLevel()
	{
		LoadLevel(currentLevel.number + 1);
	}

	public void LoadLevel(int level)
	{
		LoadLevel(FindLevel(level));
	}

	public void LoadLevel(string level)
	{
		LoadLevel(FindLevel(level));
	}

	public void LoadLevel(Level level)
	{
		StartLoadLevel(level);
	}

	private void StartLoadLevel(Level level)
	{
			loading = true;
			MenuManager.Instance.SetPanel(Panel.Type.Loading);
			StartCoroutine(WaitLoadLevel(level));
	}

	/// <summary>
	/// Waits one frame so the loading panel can draw, then loads the scene by name asynchronously
	/// and polls its progress every 0.1 s. SetLevel must run before EndLoadLevel, because Reset
	/// reads currentLevel.number for the area check and for Player.Reset's stats slot.
	/// </summary>
	public IEnumerator WaitLoadLevel(Level level)
	{
		yield return null;
		AsyncOperation load = Application.LoadLevelAsync(level.name);
		
		while(!load.isDone)
		{
			yield return new WaitForSeconds(.1f);
			progress = load.progress;
		}
		
		SetLevel(level);
		EndLoadLevel();
	}
	
	public void EndLoadLevel()
	{
		// Reset runs first to set up the player and HUD; then the level's gold, silver and bronze
		// times go to the HUD and LevelManager starts the level.
		Reset();

		HUDManager.Instance.SetLevelTime(LevelManager.Instance.goldTime,LevelManager.Instance.silverTime,LevelManager.Instance.bronzeTime);
		
		HUDManager.Instance.UpdateDeathTicks();

		LevelManager.Instance.StartLevel();
	}

	/// <summary>
	/// Shared by the level load and the respawn after Die. Player.Reset pulls the slot's stats
	/// through GetLevelStats, so a restart gets checkpoint 0 while resettingLevel is still true;
	/// ResetLevelStats then runs after it and clears the flag.
	/// </summary>
	public void Reset()
	{
		MenuManager.Instance.SetPanel(Panel.Type.HUD);
		GameState = State.Play;

		Player.Instance.Reset();
		GravityManager.Instance.AreaCheck(AreaCheck(currentLevel.number));
		GameCamera.Instance.CameraShift(-30f,1);
		HUDManager.Instance.SetLevelNamePlate(Area);
		HUDManager.Instance.bonusCount = 0;
		HUDManager.Instance.UpdateBonus();
		if(resettingLevel)
		{
			ResetLevelStats();
		}
		ScreenFadeInOut.Instance.loadLevelNumber = 0;
		ScreenFadeInOut.Instance.sceneStarting = true;
	}



	/// <summary>
	/// Maps a level number to an area: 0 and 1 give 0, 2 to 6 give one less than the number (level
	/// 3 gives 2), and any other number gives 4. It also stores the result in Area, which Reset
	/// puts on the HUD name plate.
	/// </summary>
	public int AreaCheck(int levelNumber)
	{
		switch(levelNumber)
		{
		case 0:
			Area = 0;
			break;
		case 1:
			Area = 0;
			break;
		case 2: 
			Area = 1;
			break;
		case 3: 
			Area = 2;
			break;
		case 4: 
			Area = 3;
			break;
		case 5:
			Area = 4;
			break;
		case 6:
			Area = 5;
			break;
		default:
			Area = 4;
			break;

		}
		return Area;
	}
	public Level FindLevel(int level)
	{
		// List.Find returns the first match, so duplicate numbers or names resolve to the earliest
		// entry; when nothing matches it returns the type's default.
		return levels.Find(x => x.number == level);
	}

	public Level FindLevel(string level)
	{
		return levels.Find(x => x.name == level);
	}

	public void SetLevel()
	{
		// Looks up the Level whose name matches the loaded scene's name.
		SetLevel(Application.loadedLevelName);
	}

	public void SetLevel(string level)
	{
		SetLevel(FindLevel(level));
	}

	public void SetLevel(Level level)
	{
		currentLevel = level;
	}

	/// <summary>
	/// Copies the given checkpoint and time, plus the HUD's deaths and bonus flags, into the slot
	/// for currentLevel.number - 1; level 3, for example, writes slot 2. Level numbers outside 2 to
	/// 5 store nothing.
	/// </summary>
	public void SaveLevelStats(int currentCheckpoint, float savedTime)
	{
		switch(currentLevel.number - 1)
		{
		case 1: 
			level1Checkpoint = currentCheckpoint;
			level1Time = savedTime;
			level1Deaths = HUDManager.Instance.deaths;
			level1Bonus1 = HUDManager.Instance.bonus1Got;
			level1Bonus2 = HUDManager.Instance.bonus2Got;
			level1Bonus3 = HUDManager.Instance.bonus3Got;
			break;
		case 2: 
			level2Checkpoint = currentCheckpoint;
			level2Time = savedTime;
			level2Deaths = HUDManager.Instance.deaths;
			level2Bonus1 = HUDManager.Instance.bonus1Got;
			level2Bonus2 = HUDManager.Instance.bonus2Got;
			level2Bonus3 = HUDManager.Instance.bonus3Got;
			break;
		case 3: 
			level3Checkpoint = currentCheckpoint;
			level3Time = savedTime;
			level3Deaths = HUDManager.Instance.deaths;
			level3Bonus1 = HUDManager.Instance.bonus1Got;
			level3Bonus2 = HUDManager.Instance.bonus2Got;
			level3Bonus3 = HUDManager.Instance.bonus3Got;
			break;
		case 4: 
			level4Checkpoint = currentCheckpoint;
			level4Time = savedTime;
			level4Deaths = HUDManager.Instance.deaths;
			level4Bonus1 = HUDManager.Instance.bonus1Got;
			level4Bonus2 = HUDManager.Instance.bonus2Got;
			level4Bonus3 = HUDManager.Instance.bonus3Got;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Unlike the other slot switches, this takes the slot number directly (Player.Reset passes
	/// number - 1). It pushes the slot's stats into Player, the HUD and CheatsManager and returns
	/// the checkpoint, which is forced to 0 while resettingLevel is set. Any other slot zeroes
	/// deaths and time and returns 0.
	/// </summary>
	public int GetLevelStats(int levelNumber)
	{
		int checkpoint = 0;

		switch(levelNumber)
		{
		case 1: 
			checkpoint = level1Checkpoint;
			Player.Instance.checkpoint = level1Checkpoint;
			HUDManager.Instance.currentTime = level1Time;
			HUDManager.Instance.deaths = level1Deaths;
			Player.Instance.playerDeaths = level1Deaths;
			HUDManager.Instance.bonus1Got = level1Bonus1;
			HUDManager.Instance.bonus2Got = level1Bonus2; 
			HUDManager.Instance.bonus3Got = level1Bonus3; 
			CheatsManager.Instance.cheatsUsed = cheatsUsed_Level1;
			break;
		case 2: 
			checkpoint = level2Checkpoint;
			Player.Instance.checkpoint = level2Checkpoint;
			HUDManager.Instance.currentTime = level2Time;
			HUDManager.Instance.deaths = level2Deaths;
			Player.Instance.playerDeaths = level2Deaths;
			HUDManager.Instance.bonus1Got = level2Bonus1;
			HUDManager.Instance.bonus2Got = level2Bonus2; 
			HUDManager.Instance.bonus3Got = level2Bonus3; 
			CheatsManager.Instance.cheatsUsed = cheatsUsed_Level2;
			break;
		case 3: 
			checkpoint = level3Checkpoint;
			Player.Instance.checkpoint = level3Checkpoint;
			HUDManager.Instance.currentTime = level3Time;
			HUDManager.Instance.deaths = level3Deaths;
			Player.Instance.playerDeaths = level3Deaths;
			HUDManager.Instance.bonus1Got = level3Bonus1;
			HUDManager.Instance.bonus2Got = level3Bonus2; 
			HUDManager.Instance.bonus3Got = level3Bonus3; 
			CheatsManager.Instance.cheatsUsed = cheatsUsed_Level3;
			break;
		case 4: 
			checkpoint = level4Checkpoint;
			Player.Instance.checkpoint = level4Checkpoint;
			HUDManager.Instance.currentTime = level4Time;
			HUDManager.Instance.deaths = level4Deaths;
			Player.Instance.playerDeaths = level4Deaths;
			HUDManager.Instance.bonus1Got = level4Bonus1;
			HUDManager.Instance.bonus2Got = level4Bonus2; 
			HUDManager.Instance.bonus3Got = level4Bonus3; 
			CheatsManager.Instance.cheatsUsed = cheatsUsed_Level4;
			break;
		default:
			Player.Instance.playerDeaths = 0;
			HUDManager.Instance.currentTime = 0;
			break;
		}
		if(resettingLevel)
		{
			checkpoint = 0;
		}
		return checkpoint;

	}

	/// <summary>
	/// Reads the stored checkpoint for the current level without touching Player or the HUD, with
	/// the same 0 override during a restart.
	/// </summary>
	public int CurrentCheckpoint()
	{
		int checkpoint;
		
		switch(currentLevel.number - 1)
		{
		case 1: 
			checkpoint = level1Checkpoint;
			break;
		case 2: 
			checkpoint = level2Checkpoint;
			break;
		case 3: 
			checkpoint = level3Checkpoint;
			break;
		case 4: 
			checkpoint = level4Checkpoint;
			break;
		default:
			checkpoint = 0;
			break;
		}
		if(resettingLevel)
		{
			checkpoint = 0;
		}
		return checkpoint;
	}

	/// <summary>
	/// Clears the current slot's run stats and cheat mark, resets the HUD bonuses and death ticks,
	/// puts the level's gold, silver and bronze times back on the HUD and disables cheats. Lifetime
	/// bests such as scores, times, final bonuses and eggs are kept.
	/// </summary>
	public void ResetLevelStats()
	{
		switch(currentLevel.number - 1)
		{
		case 1: 
			level1Checkpoint = 0;
			level1Time = 0;
			level1Deaths = 0;
			level1Bonus1 = false;
			level1Bonus2 = false;
			level1Bonus3 = false;
			cheatsUsed_Level1 = false;
			break;
		case 2: 
			level2Checkpoint = 0;
			level2Time = 0;
			level2Deaths = 0;
			level2Bonus1 = false;
			level2Bonus2 = false;
			level2Bonus3 = false;
			cheatsUsed_Level2 = false;

			break;
		case 3: 
			level3Checkpoint = 0;
			level3Time = 0;
			level3Deaths = 0;
			level3Bonus1 = false;
			level3Bonus2 = false;
			level3Bonus3 = false;
			cheatsUsed_Level3 = false;
			break;
		case 4: 
			level4Checkpoint = 0;
			level4Time = 0;
			level4Deaths = 0;
			level4Bonus1 = false;
			level4Bonus2 = false;
			level4Bonus3 = false;
			cheatsUsed_Level4 = false;
			break;
		default:
			break;
		}
		HUDManager.Instance.ResetBonus();
		HUDManager.Instance.ResetDeathTicks();
		Player.Instance.playerDeaths = 0;
		HUDManager.Instance.SetLevelTime(LevelManager.Instance.goldTime,LevelManager.Instance.silverTime,LevelManager.Instance.bronzeTime);
		CheatsManager.Instance.DisableCheats();
		resettingLevel = false;
	}

	/// <summary>
	/// Unlocks one more level only when the current slot has caught up with maxLevel. With maxLevel
	/// 2, a call on level 3 (slot 2) raises it to 3, while a call on level 2 (slot 1) leaves it at
	/// 2.
	/// </summary>
	public void SetMaxLevel()
	{
		if(currentLevel.number - 1 >= maxLevel)
		{
			maxLevel += 1;
		}
	}

	/// <summary>
	/// Keeps the higher score per slot and drops the fraction when storing it. With an old value of
	/// 300, a new score of 450.7 stores 450 and adds 150 to totalScore. The leaderboard post
	/// happens whether or not the score improved, once maxLevel is at least 5.
	/// </summary>
	public void SaveLevelScore(float currentLevelScore)
	{
		int integerLevel = currentLevel.number - 1;
		if(currentLevelScore > levelScores[integerLevel])
		{
			totalScore -= levelScores[integerLevel];
			levelScores[integerLevel] = (int)currentLevelScore;
			totalScore += levelScores[integerLevel];
		}
		if(maxLevel >= 5)
		{
			SocialManager.Instance.AddLeaderboardScore(totalScore, "CgkItIbG_5QOEAIQBQ");
			
		}
	}
	/// <summary>
	/// Keeps the lower time per slot, with 0 meaning unset. A first finish in 73.9 stores 73; a
	/// later 80 is ignored; a later 70.5 stores 70 and lowers totalTime by 3.
	/// </summary>
	public void SaveLevelTime(float  currentLevelTime)
	{
		int integerLevel = currentLevel.number - 1;
		if(currentLevelTime < levelTimes[integerLevel] || levelTimes[integerLevel] == 0)
		{
			totalTime -= levelTimes[integerLevel];
			levelTimes[integerLevel] = (int)currentLevelTime;
			totalTime += levelTimes[integerLevel];
		}
	}

	/// <summary>
	/// bonusTotal counts each of the 12 level bonuses once across all runs, since a flag already
	/// set never counts again. previousBonusTotal makes the achievement fire only on the call that
	/// reaches 12.
	/// </summary>
	public void SetFinalBonus()
	{
		int previousBonusTotal = bonusTotal;
		// The HUD bonus flags include any that GetLevelStats restored from the slot, so bonuses
		// collected before leaving and resuming a level still count here.
		switch(currentLevel.number - 1)
		{
		case 1: 
			if(!final1Bonus1 && HUDManager.Instance.bonus1Got)
			{
				final1Bonus1 = HUDManager.Instance.bonus1Got;
				bonusTotal+=1;
			}
			if(!final1Bonus2 && HUDManager.Instance.bonus2Got)
			{
				final1Bonus2 = HUDManager.Instance.bonus2Got;
				bonusTotal+=1;
			}
			if(!final1Bonus3 && HUDManager.Instance.bonus3Got)
			{
				final1Bonus3 = HUDManager.Instance.bonus3Got;
				bonusTotal+=1;
			}
			break;
		case 2: 
			if(!final2Bonus1 && HUDManager.Instance.bonus1Got)
			{
				final2Bonus1 = HUDManager.Instance.bonus1Got;
				bonusTotal+=1;
			}
			if(!final2Bonus2 && HUDManager.Instance.bonus2Got)
			{
				final2Bonus2 = HUDManager.Instance.bonus2Got;
				bonusTotal+=1;
			}
			if(!final2Bonus3 && HUDManager.Instance.bonus3Got)
			{
				final2Bonus3 = HUDManager.Instance.bonus3Got;
				bonusTotal+=1;
			}
			break;
		case 3: 
			if(!final3Bonus1 && HUDManager.Instance.bonus1Got)
			{
				final3Bonus1 = HUDManager.Instance.bonus1Got;
				bonusTotal+=1;
			}
			if(!final3Bonus2 && HUDManager.Instance.bonus2Got)
			{
				final3Bonus2 = HUDManager.Instance.bonus2Got;
				bonusTotal+=1;
			}
			if(!final3Bonus3 && HUDManager.Instance.bonus3Got)
			{
				final3Bonus3 = HUDManager.Instance.bonus3Got;
				bonusTotal+=1;
			}
			break;
		case 4: 
			if(!final4Bonus1 && HUDManager.Instance.bonus1Got)
			{
				final4Bonus1 = HUDManager.Instance.bonus1Got;
				bonusTotal+=1;
			}
			if(!final4Bonus2 && HUDManager.Instance.bonus2Got)
			{
				final4Bonus2 = HUDManager.Instance.bonus2Got;
				bonusTotal+=1;
			}
			if(!final4Bonus3 && HUDManager.Instance.bonus3Got)
			{
				final4Bonus3 = HUDManager.Instance.bonus3Got;
				bonusTotal+=1;
			}
			break;
		default:
			break;
		}

		if(bonusTotal == 12 && previousBonusTotal < 12)
		{
			shouldShowCheatsBanner = true;
			SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQJQ");
		}
	}

	/// <summary>
	/// Sets one egg flag for the current slot; eggNumber values other than 1 to 4, and levels
	/// outside 2 to 5, change nothing. Once all four gold flags are set, the gold-egg achievement
	/// is requested on every call, not only on the call that completes the set.
	/// </summary>
	public void SaveEggBonus(int eggNumber)
	{
		switch(currentLevel.number - 1)
		{
		case 1:
			if(eggNumber == 1)
			{
				level1EggGold = true;
			}
			else if(eggNumber == 2)
			{
				level1EggSilver = true;
			}
			else if(eggNumber == 3)
			{
				level1EggBronze = true;
			}
			else if(eggNumber == 4)
			{
				level1EggBroken = true;
			}

			break;
		case 2:
			if(eggNumber == 1)
			{
				level2EggGold = true;
			}
			else if(eggNumber == 2)
			{
				level2EggSilver = true;
			}
			else if(eggNumber == 3)
			{
				level2EggBronze = true;
			}
			else if(eggNumber == 4)
			{
				level2EggBroken = true;
			}
			break;
		case 3:
			if(eggNumber == 1)
			{
				level3EggGold = true;
			}
			else if(eggNumber == 2)
			{
				level3EggSilver = true;
			}
			else if(eggNumber == 3)
			{
				level3EggBronze = true;
			}
			else if(eggNumber == 4)
			{
				level3EggBroken = true;
			}
			
			break;
		case 4: 
			if(eggNumber == 1)
			{
				level4EggGold = true;
			}
			else if(eggNumber == 2)
			{
				level4EggSilver = true;
			}
			else if(eggNumber == 3)
			{
				level4EggBronze = true;
			}
			else if(eggNumber == 4)
			{
				level4EggBroken = true;
			}
			break;
		default:
			break;
		}

		if(level1EggGold && level2EggGold && level3EggGold && level4EggGold)
		{
			SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQIw");
		}
	}


	/// <summary>
	/// Marks the current slot as cheated, so GetLevelStats can restore CheatsManager.cheatsUsed
	/// when the level is resumed.
	/// </summary>
	public void SetCheating()
	{
		switch(currentLevel.number - 1)
		{
		case 1:
			cheatsUsed_Level1 = true;
			break;
		case 2:
			cheatsUsed_Level2 = true;
			break;
		case 3:
			cheatsUsed_Level3 = true;
			break;
		case 4:
			cheatsUsed_Level4 = true;
			break;
		default:
			break;
		}
	}

	///*****************************

	public void MenuButtonPressed()
	{
		// Opening is refused while finishing, riding a minecart, teleporting, dying or in map
		// mode; in those cases the menu stays hidden and the game keeps running.
		if(GameState != State.Finish && GameState != State.Minecart && Player.Instance.state != Player.State.Teleport && 
		   Player.Instance.state != Player.State.Death && !GameCamera.Instance.inMapMode)
		{
			if(GameState == State.Info)
			{
				Info_BUTTON.Instance.helpActive();
			}
			Pause();
			MenuButton_grp.SetActive(true);
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}
	}

	/// <summary>
	/// Unpause does nothing unless GameState is Pause, but the menu is hidden and the cursor
	/// relocked in every case.
	/// </summary>
	public void ContinueButtonPressed()
	{
		Unpause();
		MenuButton_grp.SetActive(false);
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
	}

	public void ControlsButtonPressed()
	{
		// Blocks the Menu button until CloseControls. The controls achievement is requested each
		// time this screen opens.
		canAccessMenu = false;
		controlsScreen.SetActive(true);
		MenuButton_grp.SetActive(false);
		SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQKA");
	}
	/// <summary>
	/// The keyboard and gamepad handlers are the two tabs of the controls screen; each shows its
	/// own group and hides the other.
	/// </summary>
	public void KeyboardButtonPressed()
	{
		keyboardControls_grp.SetActive(true);
		gamepadControls_grp.SetActive(false);
	}
	public void GamepadButtonPressed()
	{
		gamepadControls_grp.SetActive(true);
		keyboardControls_grp.SetActive(false);
	}
	public void CloseControls()
	{
		canAccessMenu = true;
		controlsScreen.SetActive(false);
		MenuButton_grp.SetActive(true);
	}

	/// <summary>
	/// Restarts the level through a death. resettingLevel makes the respawn's Reset use checkpoint
	/// 0 and then wipe the slot's stats. Unpause runs first, so GameState leaves Pause and the body
	/// is dynamic before Die sets Respawn.
	/// </summary>
	public void RestartLevelPressed()
	{
		resettingLevel = true;
		Unpause();
		MenuButton_grp.SetActive(false);
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
		Player.Instance.consecutiveRespawns = 0;
		SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQJw");
		Player.Instance.Die();

	}

	/// <summary>
	/// MainMenu acts only if GameState is still Pause; this handler does not unpause, so pressing
	/// it from the open pause menu qualifies.
	/// </summary>
	public void LevelSelectButtonPressed()
	{
		MenuButton_grp.SetActive(false);
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
		Player.Instance.consecutiveRespawns = 0;
		MainMenu();
	}
	
	public void QuitButtonPressed()
	{
		// Levels numbered 1 or lower have no stats slot, so only higher levels record their
		// position and time before Save writes the file.
		if(currentLevel.number > 1)
		{
			SaveLevelStats(Player.Instance.checkpoint, HUDManager.Instance.roundedTime);
		}
		Save();
		Application.Quit();
	}

	/// <summary>
	/// Sets full volume only from muted; in either case the menu closes and play resumes. The
	/// disable handler below mirrors this.
	/// </summary>
	public void SoundEnableButtonPressed()
	{
		if(AudioListener.volume == 0)
		{
			AudioListener.volume = 1;
			ContinueButtonPressed();
		}
		else
		{
			ContinueButtonPressed();
		}
	}
	
	public void SoundDisableButtonPressed()
	{
		if(AudioListener.volume == 1)
		{
			AudioListener.volume = 0;
			ContinueButtonPressed();
		}
		else
		{
			ContinueButtonPressed();
		}
	}

	public void LeaderboardsButtonPressed()
	{
		Social.ShowLeaderboardUI();
	}

	public void AchievementsButtonPressed()
	{
		Social.ShowAchievementsUI();
	}
	public void EnableCheatButton()
	{
		cheatButton.SetActive(true);
	}
	/// <summary>
	/// Saves at once so the unlock survives a quit. Start also calls this when the loaded save
	/// already had the flag, which rewrites the file.
	/// </summary>
	public void EnableBonusButton()
	{
		bonusButton.SetActive(true);
		appleBonusUnlocked = true;
		Save();
	}
	public void CheatButtonPressed()
	{
		canAccessMenu = false;

		MenuButton_grp.SetActive(false);
		cheatScreen_grp.SetActive(true);
	}

	public void CheatBackButtonPressed()
	{
		canAccessMenu = true;
		cheatScreen_grp.SetActive(false);
		MenuButton_grp.SetActive(true);
	}
	public void BonusButtonPressed()
	{
		canAccessMenu = false;
		bonusScreen.SetActive(true);
		MenuButton_grp.SetActive(false);
		
	}
	public void CloseBonusScreen()
	{
		canAccessMenu = true;
		bonusScreen.SetActive(false);
		MenuButton_grp.SetActive(true);
	}
	/// <summary>
	/// The id selects both the counter to raise and the achievement to unlock. Nothing is counted
	/// when not logged in or while cheats are active. The unlock is requested only on the call
	/// where a counter reaches its exact threshold, such as the 1000th jump, and later counts don't
	/// request it again. Unknown ids are ignored.
	/// </summary>
	public void IncrementAchievement(string name)
	{
		if (! SocialManager.Instance.loggedIn || CheatsManager.Instance.cheatsUsed)
		{
			return;
		}

		switch(name)
		{
		case "CgkItIbG_5QOEAIQKQ":
			playedGameXTimes++;
			if(playedGameXTimes == 20)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQKQ");
			}
			break;

		case "CgkItIbG_5QOEAIQLQ":
			duckedXtimes++;
			if(duckedXtimes == 30)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQLQ");
			}
			break;

		case "CgkItIbG_5QOEAIQKg":
			jumpedXtimes++;
			if(jumpedXtimes == 1000)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQKg");
			}
			break;

		case "CgkItIbG_5QOEAIQNw":
			teleportedXtimes++;
			if(teleportedXtimes == 10)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQNw");
			}
			break;

		case "CgkItIbG_5QOEAIQLw":
			diedXtimes++;
			if(diedXtimes == 100)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQLw");
			}
			break;

		case "CgkItIbG_5QOEAIQMQ":
			changedGravityXtimes++;
			if(changedGravityXtimes == 500)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQMQ");
			}
			break;

		case "CgkItIbG_5QOEAIQNA":
			rotatedGravXtimes++;
			if(rotatedGravXtimes == 100)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQNA");
			}
			break;

		case "CgkItIbG_5QOEAIQLA":
			respawnedSameCheckpointXtimes++;
			if(respawnedSameCheckpointXtimes == 15)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQLA");
			}
			break;

		case "CgkItIbG_5QOEAIQLg":
			squishedXroaches++;
			if(squishedXroaches == 20)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQLg");
			}
			break;

		case "CgkItIbG_5QOEAIQKw":
			gotGassedXtimes++;
			if(gotGassedXtimes == 25)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQKw");
			}
			break;

		case "CgkItIbG_5QOEAIQMw":
			ateXhotdogs++;
			if(ateXhotdogs == 3)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQMw");
			}
			break;

		case "CgkItIbG_5QOEAIQMg":
			ateXapples++;
			if(ateXapples == 40)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQMg");
			}
			break;

		case "CgkItIbG_5QOEAIQNQ":
			readXbulletins++;
			if(readXbulletins == 20)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQNQ");
			}
			break;

		case "CgkItIbG_5QOEAIQOA":
			rodeXminecarts++;
			if(rodeXminecarts == 30)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQOA");
			}
			break;

		case "CgkItIbG_5QOEAIQMA":
			flickedXswitches++;
			if(flickedXswitches == 30)
			{
				SocialManager.Instance.UnlockAchievement("CgkItIbG_5QOEAIQMA");
			}
			break;

		default:
				break;
		}
	}

	/// <summary>
	/// Copies every stored field into PlayerData and overwrites playerInfo.dat in the persistent
	/// data folder using Unity's JsonUtility. Scores and best times come from indices 1 to 4 of
	/// levelScores and levelTimes; index 0 is not stored.
	/// </summary>
	public void Save()
	{
		PlayerData data = new PlayerData();
		data.level1Checkpoint = level1Checkpoint;
		data.level2Checkpoint = level2Checkpoint;
		data.level3Checkpoint = level3Checkpoint;
		data.level4Checkpoint = level4Checkpoint;

		data.level1Time = level1Time;
		data.level2Time = level2Time;
		data.level3Time = level3Time;
		data.level4Time = level4Time;

		data.level1Score = levelScores[1];
		data.level2Score = levelScores[2];
		data.level3Score = levelScores[3];
		data.level4Score = levelScores[4];

		data.finalLevel1Time = levelTimes[1];
		data.finalLevel2Time = levelTimes[2];
		data.finalLevel3Time = levelTimes[3];
		data.finalLevel4Time = levelTimes[4];

		data.totalTime = totalTime;
		data.totalScore = totalScore;

		data.level1Deaths = level1Deaths;
		data.level2Deaths = level2Deaths;
		data.level3Deaths = level3Deaths;
		data.level4Deaths = level4Deaths;
		data.maxLevel = maxLevel;

		data.level1Bonus1 = level1Bonus1;
		data.level1Bonus2 = level1Bonus2;
		data.level1Bonus3 = level1Bonus3;

		data.level2Bonus1 = level2Bonus1;
		data.level2Bonus2 = level2Bonus2;
		data.level2Bonus3 = level2Bonus3;

		data.level3Bonus1 = level3Bonus1;
		data.level3Bonus2 = level3Bonus2;
		data.level3Bonus3 = level3Bonus3;

		data.level4Bonus1 = level4Bonus1;
		data.level4Bonus2 = level4Bonus2;
		data.level4Bonus3 = level4Bonus3;

		data.final1Bonus1 = final1Bonus1;
		data.final1Bonus2 = final1Bonus2;
		data.final1Bonus3 = final1Bonus3;

		data.final2Bonus1 = final2Bonus1;
		data.final2Bonus2 = final2Bonus2;
		data.final2Bonus3 = final2Bonus3;

		data.final3Bonus1 = final3Bonus1;
		data.final3Bonus2 = final3Bonus2;
		data.final3Bonus3 = final3Bonus3;

		data.final4Bonus1 = final4Bonus1;
		data.final4Bonus2 = final4Bonus2;
		data.final4Bonus3 = final4Bonus3;

		data.bonusTotal = bonusTotal;

		data.appleBonusUnlocked = appleBonusUnlocked;

		data.level1EggGold = level1EggGold;
		data.level1EggSilver = level1EggSilver;
		data.level1EggBronze = level1EggBronze;
		data.level1EggBroken = level1EggBroken;

		data.level2EggGold = level2EggGold;
		data.level2EggSilver = level2EggSilver;
		data.level2EggBronze = level2EggBronze;
		data.level2EggBroken = level2EggBroken;

		data.level3EggGold = level3EggGold;
		data.level3EggSilver = level3EggSilver;
		data.level3EggBronze = level3EggBronze;
		data.level3EggBroken = level3EggBroken;
		
		data.level4EggGold = level4EggGold;
		data.level4EggSilver = level4EggSilver;
		data.level4EggBronze = level4EggBronze;
		data.level4EggBroken = level4EggBroken;

		data.cheatsUsed_Level1 = cheatsUsed_Level1;
		data.cheatsUsed_Level2 = cheatsUsed_Level2;
		data.cheatsUsed_Level3 = cheatsUsed_Level3;
		data.cheatsUsed_Level4 = cheatsUsed_Level4;

		data.playedGameXTimes = playedGameXTimes;
		data.jumpedXtimes = jumpedXtimes;
		data.gotGassedXtimes = gotGassedXtimes;
		data.respawnedSameCheckpointXtimes = respawnedSameCheckpointXtimes;
		data.duckedXtimes = duckedXtimes;
		data.squishedXroaches = squishedXroaches;
		data.diedXtimes = diedXtimes;
		data.flickedXswitches = flickedXswitches;
		data.changedGravityXtimes = changedGravityXtimes;
		data.ateXapples = ateXapples;
		data.ateXhotdogs = ateXhotdogs;
		data.rotatedGravXtimes = rotatedGravXtimes;
		data.readXbulletins = readXbulletins;
		data.teleportedXtimes = teleportedXtimes;
		data.rodeXminecarts = rodeXminecarts;
		
		File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(data));
	}
	
	/// <summary>
	/// Leaves all fields at their current values when the file is missing, when JsonUtility throws
	/// ArgumentException on its text, or when it yields null; only a successful read clears
	/// firstPlay.
	/// </summary>
	public void Load()
	{
		if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
		{
			PlayerData data;
			try
			{
				data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + "/playerInfo.dat"));
			}
			catch (ArgumentException)
			{
				data = null;
			}
			if (data == null)
			{
				return;
			}
			firstPlay = false;
			level1Checkpoint = data.level1Checkpoint;
			level2Checkpoint = data.level2Checkpoint;
			level3Checkpoint = data.level3Checkpoint;
			level4Checkpoint = data.level4Checkpoint;
			
			level1Time = data.level1Time;
			level2Time = data.level2Time;
			level3Time = data.level3Time;
			level4Time = data.level4Time;

			levelTimes[1] = data.finalLevel1Time ;
			levelTimes[2] = data.finalLevel2Time;
			levelTimes[3] = data.finalLevel3Time;
			levelTimes[4] = data.finalLevel4Time;

			levelScores[1] = data.level1Score;
			levelScores[2] = data.level2Score;
			levelScores[3] = data.level3Score;
			levelScores[4] = data.level4Score;

			totalTime = data.totalTime;
			totalScore = data.totalScore;

			level1Deaths = data.level1Deaths;
			level2Deaths = data.level2Deaths;
			level3Deaths = data.level3Deaths;
			level4Deaths = data.level4Deaths;
			maxLevel = data.maxLevel;

			level1Bonus1 = data.level1Bonus1 ;
			level1Bonus2 = data.level1Bonus2 ;
			level1Bonus3 = data.level1Bonus3 ;

			level2Bonus1 = data.level2Bonus1 ;
			level2Bonus2 = data.level2Bonus2 ; 
			level2Bonus3 = data.level2Bonus3 ; 

			level3Bonus1 = data.level3Bonus1 ;
			level3Bonus2 = data.level3Bonus2 ; 
			level3Bonus3 = data.level3Bonus3 ; 

			level4Bonus1 = data.level4Bonus1 ;
			level4Bonus2 = data.level4Bonus2 ; 
			level4Bonus3 = data.level4Bonus3 ;

			final1Bonus1 = data.final1Bonus1;
			final1Bonus2 = data.final1Bonus2;
			final1Bonus3 = data.final1Bonus3;

			final2Bonus1 = data.final2Bonus1;
			final2Bonus2 = data.final2Bonus2;
			final2Bonus3 = data.final2Bonus3;

			final3Bonus1 = data.final3Bonus1;
			final3Bonus2 = data.final3Bonus2;
			final3Bonus3 = data.final3Bonus3;

			final4Bonus1 = data.final4Bonus1;
			final4Bonus2 = data.final4Bonus2;
			final4Bonus3 = data.final4Bonus3;

			bonusTotal = data.bonusTotal;

			appleBonusUnlocked = data.appleBonusUnlocked;

			level1EggGold = data.level1EggGold;
			level1EggSilver = data.level1EggSilver ;
			level1EggBronze = data.level1EggBronze ;
			level1EggBroken = data.level1EggBroken ;

			level2EggGold = data.level2EggGold ; 
			level2EggSilver = data.level2EggSilver ;
			level2EggBronze = data.level2EggBronze ;
			level2EggBroken = data.level2EggBroken ;

			level3EggGold = data.level3EggGold ; 
			level3EggSilver = data.level3EggSilver ;
			level3EggBronze = data.level3EggBronze ;
			level3EggBroken = data.level3EggBroken ;

			level4EggGold = data.level4EggGold ;			
			level4EggSilver = data.level4EggSilver; 
			level4EggBronze = data.level4EggBronze ;
			level4EggBroken = data.level4EggBroken ;


			cheatsUsed_Level1 = data.cheatsUsed_Level1;
			cheatsUsed_Level2 = data.cheatsUsed_Level2;
			cheatsUsed_Level3 = data.cheatsUsed_Level3;
			cheatsUsed_Level4 = data.cheatsUsed_Level4;

			playedGameXTimes = data.playedGameXTimes;
			jumpedXtimes = data.jumpedXtimes;
			gotGassedXtimes = data.gotGassedXtimes;
			respawnedSameCheckpointXtimes = data.respawnedSameCheckpointXtimes;
			duckedXtimes = data.duckedXtimes;
			squishedXroaches = data.squishedXroaches;
			diedXtimes = data.diedXtimes;
			flickedXswitches = data.flickedXswitches;
			changedGravityXtimes = data.changedGravityXtimes;
			ateXapples = data.ateXapples;
			ateXhotdogs = data.ateXhotdogs;
			rotatedGravXtimes = data.rotatedGravXtimes;
			readXbulletins = data.readXbulletins;
			teleportedXtimes = data.teleportedXtimes;
			rodeXminecarts = data.rodeXminecarts;
			
		}
	}
}

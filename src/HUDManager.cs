/*
 * Runs the in-level HUD: a three-dial wristwatch timer, an award bar, egg models that step from
 * gold through silver and bronze to zero as time passes, death ticks, bonus coins and timed
 * banners. Update advances the timer only outside the Start, Pause, Finish, Info and Respawn
 * states. UpdateTime redraws only when the whole second changes, and that redraw turns the dials,
 * checks the egg thresholds and shrinks the award bar. SetLevelTime loads the egg thresholds, and
 * it resets the timer and eggs only when the player has no deaths and no checkpoint.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class HUDManager : MonoBehaviour
{
    public static HUDManager Instance { get; private set; }

	// Health
	public int deaths;
	public Transform healthBar;
	
	//Awards
	public enum AwardState {Gold, Silver, Bronze, Zero};
	public AwardState awardState;
	public Transform awardBar;
	public Animation[] eggs;
	/// <summary>
	/// Height of the award bar: 1 at the start, dropping a third per award stage, and 0 once past
	/// bronze.
	/// </summary>
	float fraction = 1;
	public float goldEggTime;
	public float silverEggTime;
	public float bronzeEggTime;
	/// <summary>
	/// Only set true in this class; once set, fraction is only decremented per second.
	/// </summary>
	public bool timerBarUpdated;
	
	// WristWatch Timer
	public Transform[] dials;
	public float totalTime;
	public float currentTime;
	public float roundedTime;

	//Bonuses
	public bool bonus1Got;
	public bool bonus2Got;
	public bool bonus3Got;
	public int bonusCount;
	public List<GameObject> BonusBanner = new List<GameObject>();
	public List<GameObject> BonusCoins = new List<GameObject>();
	public GameObject keyBanner;
	
	//Joystick
	public GameObject joystick;
	
	//HUD Scaling
	public GameObject HUDScaler;
	
	//Alpha
	public GameObject appleBonusBanner;
	public GameObject cheatsBanner;
	public Texture multiple01_TEX;
	
	// Level Name Plate
	public List<GameObject> LevelNamePlates = new List<GameObject>();
	
	void Awake ()
	{
	    Instance = this;
		
		float width = Screen.width;
		float height = Screen.height;
		float screenInches;
		float aspectRatio;

		// Uses the longer side, so orientation does not matter. Example: 2048 by 1536 at 264 dpi
		// is about 7.8 inches with aspect 1.33, so the HUD is scaled to 0.88.
		if (width >= height)
		{
			screenInches = Screen.width / Screen.dpi;
			aspectRatio = width/height;
		}
		else
		{
			screenInches = Screen.height / Screen.dpi;
			aspectRatio = height/width;
		}

		if (screenInches > 5 && aspectRatio < 1.5)
		{
			HUDScaler.transform.localScale = new Vector3(0.88f, 0.88f, 0.88f);
		}

		deaths = 0;
		keyBanner.SetActive(false);
		
		//alpha
		appleBonusBanner.SetActive(false);
		cheatsBanner.SetActive(false);
	}

	void Update ()
	{
		if(GameManager.Instance.GameState == GameManager.State.Start ||
			GameManager.Instance.GameState == GameManager.State.Pause ||
			GameManager.Instance.GameState == GameManager.State.Finish ||
			GameManager.Instance.GameState == GameManager.State.Info ||
			GameManager.Instance.GameState == GameManager.State.Respawn){
			return; //if form info/pause etc. 
		}

		UpdateTime();
	}
	
	public void SetHealthBar (float value)
	{
		iTween.ScaleTo(healthBar.gameObject, iTween.Hash("z", value,
		                                                 "time", 0));
	}
	
	public void UpdateHealthBar(float value)
	{
		iTween.ScaleTo(healthBar.gameObject, iTween.Hash("z", value,
		                                                 "time", 1));
	}

	public void HealthIcon(float health)
	{
        GetComponent<Renderer>().material.SetTexture ("_MainTex", multiple01_TEX);
    }

	//Shiny New Death Ticks and their Inactive List
	public List<GameObject> DeathTicks = new List<GameObject>();
	public void AddDeathTick()
	{
		// Shows at most 41 ticks, indexes 0 to 40. After that a death adds no tick and deaths
		// stops counting, but the stats are still saved on every call.
		if (deaths < 41)
		{
			DeathTicks[deaths].SetActive(true);
			deaths++;
		}
		
		GameManager.Instance.SaveLevelStats(Player.Instance.checkpoint,roundedTime);
	}

	/// <summary>
	/// Only the first deaths entries are hidden, since only those were shown.
	/// </summary>
	public void ResetDeathTicks()
	{
		for(int i = 0;i<deaths;i++)
		{
			DeathTicks[i].SetActive(false);
		}
		deaths = 0;
	}
	
	public void UpdateDeathTicks()
	{
		for(int i = 0;i<deaths;i++)
		{
			DeathTicks[i].SetActive(true);
		}
	}

	public void SetLevelTime(float goldTime, float silverTime, float bronzeTime)
	{
		// 999 is also the watch's display cap, so the award checks in UpdateTime cover every
		// displayed second.
		totalTime = 999;//minecart bonus room

		goldEggTime = goldTime;
		silverEggTime = silverTime;
		bronzeEggTime = bronzeTime;
		if(Player.Instance.playerDeaths == 0  && Player.Instance.checkpoint == 0)
		{
			currentTime = 0;
			GoldAward();
			awardState = AwardState.Gold;
			fraction = 1;

			foreach (Transform dial in dials)
			{
				dial.localRotation = Quaternion.identity;
			}
		}
	}
	
	/// <summary>
	/// Rebuilds fraction from currentTime in one step, with each stage covering a third. With gold
	/// 30 and silver 60, Silver at 45 seconds gives 2/3 - (1/3)/30*15 = 0.5. Level number 1 keeps
	/// the bar full.
	/// </summary>
	public void UpdateTimerBar()
	{
		fraction = 1;
		if (GameManager.Instance.currentLevel.number != 1)
		{
			if(awardState == AwardState.Gold)
			{
				fraction -= (1f/3)/goldEggTime * currentTime;
			}
			else if(awardState == AwardState.Silver)
			{
				fraction = 2f/3;
				float timeInStage = currentTime - goldEggTime;
				float stageLength = silverEggTime - goldEggTime;
				fraction -= (1f/3) / stageLength * timeInStage;
			}
			else if(awardState == AwardState.Bronze)
			{
				fraction = 1f/3;
				float timeInStage = currentTime - silverEggTime;
				float stageLength = bronzeEggTime - silverEggTime;
				fraction -= (1f/3) / stageLength * timeInStage;
			}
			else
			{
				fraction = 0;
			}
		}
	}

	private float shownTime;
	// Timer
	public void UpdateTime()
	{
		currentTime += Time.deltaTime;
		
		// Floored to whole seconds and clamped to 0..999 so it fits the three dials.
		roundedTime = Mathf.Floor(currentTime);
		
		if (roundedTime < 0)
		{
			roundedTime = 0;
		}
		
		if (roundedTime > 999)
		{
			roundedTime = 999;
		}
		
		if(roundedTime != shownTime)
		{
			string rounded = roundedTime.ToString("000");
			if (roundedTime == 999)
			{
				rounded = roundedTime.ToString("999");
			}
			//***************WRIST WATCH CLOCK****************
			var digits = rounded.ToCharArray().Select(q => new string(q, 1)).ToArray();
			for(int i = 0; i < 3;i++)
			{
				int digit = int.Parse(digits[i]);
				iTween.RotateTo(dials[i].gameObject, iTween.Hash(
					"z", -36 * (digit),
					"time", .75f,
	              	"easeType", iTween.EaseType.easeOutElastic));
			}

			if (roundedTime <= totalTime)
			{
				// The awardState checks make each threshold start its coroutine once, and the
				// thresholds are compared against the floored time.
				if(roundedTime >= goldEggTime && roundedTime < silverEggTime && awardState != AwardState.Silver)
				{
					awardState = AwardState.Silver;
					StartCoroutine("SilverAward");
				}
				if(roundedTime >= silverEggTime && roundedTime < bronzeEggTime && awardState != AwardState.Bronze)
				{
					awardState = AwardState.Bronze;
					StartCoroutine("BronzeAward");
				}
				if(roundedTime >= bronzeEggTime && awardState != AwardState.Zero)
				{
					awardState = AwardState.Zero;
					fraction = 0;
					StartCoroutine("ZeroAward");
				}

				//Timerbar Progress
				if(awardState == AwardState.Gold)
				{
					// Sized so the stage's third empties over its length: with gold 30, the bar
					// loses 1/90 per second and reaches 2/3 at 30 seconds.
					fraction -= (1f/3) / goldEggTime;
					awardBar.localScale = new Vector3(1,fraction,1);
				}
				else if(awardState == AwardState.Silver)
				{
					fraction -= (1f/3) / (silverEggTime - goldEggTime);
					awardBar.localScale = new Vector3(1,fraction,1);
				}
				else if(awardState == AwardState.Bronze)
				{
					fraction -= (1f/3) / (bronzeEggTime - silverEggTime);
					awardBar.localScale = new Vector3(1,fraction,1);
				}
				else
				{
					awardBar.localScale = new Vector3(1,0,1);
				}
			}

			shownTime = roundedTime;
			
			// The first displayed second while timerBarUpdated is false recomputes fraction from
			// currentTime, which resumes the bar partway through a level.
			if (!timerBarUpdated)
			{
				UpdateTimerBar();
				timerBarUpdated = true;
				
			}
			
		}

		
	}
	
	//this is set when starting the game, so the first egg is activated
	void GoldAward()
	{
		foreach (Animation egg in eggs)
		{
			egg.gameObject.SetActive(false);
			egg.gameObject.transform.localScale = Vector3.one;
		}
		eggs[0].gameObject.SetActive(true);
		eggs[0].Rewind();
	}
	
	System.Collections.IEnumerator SilverAward()
	{
		eggs[0].Play("Action");
		
		// Waits for the clip's length before swapping to the next egg; the bronze and zero
		// coroutines follow the same pattern.
		yield return new WaitForSeconds(eggs[0]["Action"].length);
		
		eggs[0].gameObject.SetActive(false);
		eggs[1].gameObject.SetActive(true);

	}
	
	System.Collections.IEnumerator BronzeAward()
	{
		if(eggs[0].gameObject.activeSelf)
		{
			eggs[0].gameObject.SetActive(false);
			eggs[1].gameObject.SetActive(true);
		}
		
		eggs[1].Play("Action");
		
		yield return new WaitForSeconds(eggs[1]["Action"].length);
		
		eggs[1].gameObject.SetActive(false);
		eggs[2].gameObject.SetActive(true);
	}

	System.Collections.IEnumerator ZeroAward()
	{
		if(eggs[0].gameObject.activeSelf)
		{
			eggs[0].gameObject.SetActive(false);
			eggs[2].gameObject.SetActive(true);
		}
		
		eggs[2].Play("Action");

		yield return new WaitForSeconds(eggs[2]["Action"].length);

		eggs[2].gameObject.SetActive(false);
		eggs[3].gameObject.SetActive(true);
		eggs[3].Play("Action");
	}
	
	//Bonuses
	//when we get a bonus, we should trigger the banners and activate the models
	public void GotBonus(int bonusNumber)
	{
		// Each bonus is counted once, and numbers other than 1 to 3 are ignored. The coroutine
		// indexes the lists with bonusNumber - 1.
		if(bonusNumber == 1)
		{
			if(!bonus1Got)
			{
				bonus1Got = true;
				StartCoroutine(Bonus_Coroutine(bonusNumber));
			}
		}
		if(bonusNumber == 2)
		{
			if(!bonus2Got)
			{
				bonus2Got = true;
				StartCoroutine(Bonus_Coroutine(bonusNumber));
			}
		}
		if(bonusNumber == 3)
		{
			if(!bonus3Got)
			{
				bonus3Got = true;
				StartCoroutine(Bonus_Coroutine(bonusNumber));
			}
		}
	}
	
	System.Collections.IEnumerator Bonus_Coroutine(int bonusNumber)
	{
		//play bonus sound here if in game
		Player.Instance.ItemSound(3);
		
		BonusBanner[bonusNumber-1].SetActive(true);
		BonusCoins[bonusNumber-1].SetActive(true);
		bonusCount++;

		yield return new WaitForSeconds(4);
		// Only the banner is hidden again; the coin stays shown until ResetBonus.
		BonusBanner[bonusNumber-1].SetActive(false);
	}
	
	public void ResetBonus()
	{
		bonus1Got = false;
		bonus2Got = false;
		bonus3Got = false;
		BonusCoins[0].SetActive(false);
		BonusCoins[1].SetActive(false);
		BonusCoins[2].SetActive(false);
		bonusCount = 0;
	}
	
	public void UpdateBonus()
	{
		// Re-shows the coins for each set flag and adds one to bonusCount per flag.
		if(bonus1Got)
		{
			BonusCoins[0].SetActive(true);
			bonusCount++;
		}
		if(bonus2Got)
		{
			BonusCoins[1].SetActive(true);
			bonusCount++;
		}
		if(bonus3Got)
		{
			BonusCoins[2].SetActive(true);
			bonusCount++;
		}
	}
	
	public void KeyDestroyed()
	{
		// Started by name, so StopCoroutine can stop it by the same name.
		StartCoroutine("Key_Coroutine");
	}
	
	System.Collections.IEnumerator Key_Coroutine()
	{
		keyBanner.SetActive(true);
		
		//play bonus sound here if in game
		Player.Instance.ItemSound(3);
		
		yield return new WaitForSeconds(6);
		
		keyBanner.SetActive(false);
	}
	
	/// <summary>
	/// Public coroutines, so callers must run them through StartCoroutine; each shows its banner
	/// for 6 seconds.
	/// </summary>
	public System.Collections.IEnumerator AppleBonus_Co ()
	{
		appleBonusBanner.SetActive(true);
		
		//play bonus sound here if in game
		Player.Instance.ItemSound(3);
		
		yield return new WaitForSeconds(6);
		
		appleBonusBanner.SetActive(false);
	}	
	
	public System.Collections.IEnumerator CheatsBanner_Co()
	{
		cheatsBanner.SetActive(true);
		
		//play bonus sound here if in game
		Player.Instance.ItemSound(3);
		
		yield return new WaitForSeconds(6);
		
		cheatsBanner.SetActive(false);
	}

	/// <summary>
	/// Hides the first six plates, then shows the one at index area; any other area leaves all of
	/// them hidden.
	/// </summary>
	public void SetLevelNamePlate(int area)
	{
		//no nameplate
		for(int i = 0;i<6;i++)
		{
			LevelNamePlates[i].SetActive(false);
		}
		switch(area)
		{
		case 0:
			LevelNamePlates[0].SetActive(true);
			break;
		case 1:
			LevelNamePlates[1].SetActive(true);
			break;
		case 2:
			LevelNamePlates[2].SetActive(true);
			break;
		case 3:
			LevelNamePlates[3].SetActive(true);
			break;
		case 4:
			LevelNamePlates[4].SetActive(true);
			break;
		case 5:
			LevelNamePlates[5].SetActive(true);
			break;
		default:
			break;
		}
	}
}

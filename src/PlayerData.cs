/*
 * Holds one player's saved progress as plain fields: checkpoints, times, scores, deaths, bonus
 * flags, egg awards, cheat flags and activity counters for four levels. The constructor sets every
 * field to zero or false, so a new instance is an empty save. The class has no behaviour of its
 * own beyond that constructor.
 */
using UnityEngine;
using System;
/// <summary>
/// Serializable lets serializers that honour this attribute include the class. Being internal, it
/// can only be created inside the same assembly.
/// </summary>
[Serializable]
internal class PlayerData
{
	/// <summary>
	/// Every assignment repeats the C# default for its type, so a field added later but left out of
	/// this list still starts at zero or false.
	/// </summary>
	public PlayerData()
	{
		level1Checkpoint     = 0;
		level2Checkpoint     = 0;
		level3Checkpoint     = 0;
		level4Checkpoint     = 0;
		level1Time           = 0.0f;
		level2Time           = 0.0f;
		level3Time           = 0.0f;
		level4Time           = 0.0f;
		finalLevel1Time      = 0;
		finalLevel2Time      = 0;
		finalLevel3Time      = 0;
		finalLevel4Time      = 0;
		totalTime            = 0;
		totalScore           = 0;
		level1Score          = 0;
		level2Score          = 0;
		level3Score          = 0;
		level4Score          = 0;
		level1Deaths         = 0;
		level2Deaths         = 0;
		level3Deaths         = 0;
		level4Deaths         = 0;
		maxLevel             = 0;
		level1Bonus1         = false;
		level1Bonus2         = false;
		level1Bonus3         = false;
		level2Bonus1         = false;
		level2Bonus2         = false;
		level2Bonus3         = false;
		level3Bonus1         = false;
		level3Bonus2         = false;
		level3Bonus3         = false;
		level4Bonus1         = false;
		level4Bonus2         = false;
		level4Bonus3         = false;
		final1Bonus1         = false ;
		final1Bonus2         = false ;
		final1Bonus3         = false ;
		final2Bonus1         = false ;
		final2Bonus2         = false ;
		final2Bonus3         = false ;
		final3Bonus1         = false ;
		final3Bonus2         = false ;
		final3Bonus3         = false ;
		final4Bonus1         = false ;
		final4Bonus2         = false ;
		final4Bonus3         = false ;
		bonusTotal           = 0;
		appleBonusUnlocked   = false;
		level1EggGold        = false;
		level1EggSilver      = false;
		level1EggBronze      = false;
		level1EggBroken      = false;
		level2EggGold        = false;
		level2EggSilver      = false;
		level2EggBronze      = false;
		level2EggBroken      = false;
		level3EggGold        = false;
		level3EggSilver      = false;
		level3EggBronze      = false;
		level3EggBroken      = false;
		level4EggGold        = false;
		level4EggSilver      = false;
		level4EggBronze      = false;
		level4EggBroken      = false;
		cheatsUsed_Level1    = false;
		cheatsUsed_Level2    = false;
		cheatsUsed_Level3    = false;
		cheatsUsed_Level4    = false;
		playedGameXTimes     = 0;
		jumpedXtimes         = 0;
		gotGassedXtimes      = 0;
		respawnedSameCheckpointXtimes = 0;
		duckedXtimes         = 0;
		squishedXroaches     = 0;
		diedXtimes           = 0;
		flickedXswitches     = 0;
		changedGravityXtimes = 0;
		ateXapples           = 0;
		ateXhotdogs          = 0;
		rotatedGravXtimes    = 0;
		readXbulletins       = 0;
		teleportedXtimes     = 0;
		rodeXminecarts       = 0;
	}	

	public int   level1Checkpoint;
	public int   level2Checkpoint;	
	public int   level3Checkpoint;
	public int   level4Checkpoint;	
	/// <summary>
	/// Per-level times are float, while the final times and totals below are int and hold whole
	/// numbers only.
	/// </summary>
	public float level1Time;
	public float level2Time;	
	public float level3Time;
	public float level4Time;	
	public int finalLevel1Time;
	public int finalLevel2Time;
	public int finalLevel3Time;
	public int finalLevel4Time;
	public int totalTime;	
	public int totalScore;
	public int level1Score;
	public int level2Score;
	public int level3Score;
	public int level4Score;
	public int level1Deaths;
	public int level2Deaths;
	public int level3Deaths;
	public int level4Deaths;
	public int maxLevel;

	/// <summary>
	/// Bonus flags come in threes per level, matching the three bonus numbers HUDManager tracks.
	/// </summary>
	public bool level1Bonus1;
	public bool level1Bonus2;
	public bool level1Bonus3;	
	public bool level2Bonus1;
	public bool level2Bonus2;
	public bool level2Bonus3;
	public bool level3Bonus1;
	public bool level3Bonus2;
	public bool level3Bonus3;
	public bool level4Bonus1;
	public bool level4Bonus2;
	public bool level4Bonus3;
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

	public bool appleBonusUnlocked;	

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

	public bool cheatsUsed_Level1;
	public bool cheatsUsed_Level2;
	public bool cheatsUsed_Level3;
	public bool cheatsUsed_Level4;

	/// <summary>
	/// Plain int counters, so in unchecked arithmetic each wraps past int.MaxValue.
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
}

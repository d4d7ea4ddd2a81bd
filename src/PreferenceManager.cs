/*
 * Stores a shooter game's saved progress in Unity's PlayerPrefs as static key-value pairs: squad
 * ownership and weapons, per-gun stats and upgrade levels, ability levels, player health and
 * power, tutorial and promo flags, audio settings, timestamps, XP-derived player level and
 * finished-level flags. Most values have a set/get pair bound to one key, and the getter supplies
 * a default (a BASE_ constant, a STATCONSTANTS entry, or 0/1) when the key was never written.
 * Upgrade methods read through the getter, add a step and write through the setter, so the first
 * upgrade builds on that default. Indexed values form their key by appending a number to a prefix,
 * and booleans are stored as ints. No method calls PlayerPrefs.Save, so persistence relies on
 * Unity flushing prefs itself.
 */
using System;
using UnityEngine;
/// <summary>
/// All state lives in static members; upgradeAirGunRate and upgradeGrenadeGunRate are instance
/// methods, so they need an instance even though they use no instance fields.
/// </summary>
public class PreferenceManager
{

    //Keys for Squad          
    private const string K_GUN_FOR_SQUAD = "GunForSquad";
    /// <summary>
    /// The numbered constants spell out the keys that setGunForSquad and getGunForSquad build by
    /// appending Id + 1 to the base key, so squad Id 0 maps to GunForSquad1 and Id 3 to
    /// GunForSquad4.
    /// </summary>
    private const string K_GUN_FOR_SQUAD1 = "GunForSquad1";
    private const string K_GUN_FOR_SQUAD2 = "GunForSquad2";
    private const string K_GUN_FOR_SQUAD3 = "GunForSquad3";
    private const string K_GUN_FOR_SQUAD4 = "GunForSquad4";

    /// <summary>
    /// Same scheme as the gun keys: setSquad(0, …) writes HasSquad1, and HasSquad4 belongs to Id 3.
    /// </summary>
    private const string K_HAS_SQUAD = "HasSquad";
    private const string K_HAS_SQUAD1 = "HasSquad1";
    private const string K_HAS_SQUAD2 = "HasSquad2";
    private const string K_HAS_SQUAD3 = "HasSquad3";
    private const string K_HAS_SQUAD4 = "HasSquad4";

    /// <summary>
    /// Gun-unlock keys append Id with no offset, so gun 0 is stored under Gun_Unlocked0, unlike the
    /// squad keys.
    /// </summary>
    private const string Gun_Unlocked = "Gun_Unlocked";


    public static void setGunForSquad(int Id, int GunId)
    {
        // Id is zero-based; the key suffix is Id + 1.
        PlayerPrefs.SetInt(K_GUN_FOR_SQUAD + (Id + 1).ToString(), GunId);
    }

    public static int getGunForSquad(int Id)
    {
        // Returns 0 when no gun was ever assigned to that squad slot.
        return PlayerPrefs.GetInt(K_GUN_FOR_SQUAD + (Id + 1).ToString());
    }

    public static void setSquad(int Id, bool Has_Owned)
    {
        // Ownership is stored as 1 or 0 so that getSquad can read it back with GetInt.
        if (Has_Owned)
        {
            PlayerPrefs.SetInt(K_HAS_SQUAD + (Id + 1).ToString(), 1);
        }
        else
        {
            PlayerPrefs.SetInt(K_HAS_SQUAD + (Id + 1).ToString(), 0);
        }
    }

    public static bool getSquad(int Id)
    {
        int value = PlayerPrefs.GetInt(K_HAS_SQUAD + (Id + 1).ToString(), 0);
        // Any positive stored value counts as owned; a missing key reads as 0 and so as not owned.
        if (value > 0)
            return true;
        return false;
    }

    public static void setGunUnlock(int Id, int Set)
    {
        // The int is stored unchanged; getGunUnlock treats only positive values as unlocked, so 0
        // or a negative value reads as locked.
        PlayerPrefs.SetInt(Gun_Unlocked + Id.ToString(), Set);
    }

    public static bool getGunUnlock(int Id)
    {
        int value = PlayerPrefs.GetInt(Gun_Unlocked + Id.ToString(), 0);
        if (value > 0)
            return true;
        return false;
    }


    public const int RATE_US_COINS = 30;
    public static string Has_Rated_Us = "Has_Rated_Us";
    private const string K_XP = "experience";
    private const string K_XP_Prev_Max = "experiencePrevAfter99";
    private const string K_XP_LEVEL = "experienceLEVEL";
    private const string K_Level = "Level";
    private const string Latest_Level = "Latest_Level";
    private const string K_Hunts = "Hunts";
    private const string K_Random_Level = "RandomLevel";
    private const string K_Special_Level = "SpecialLevel";
    private const string K_AirGunRate1 = "AirGunRate1";
    private const string K_AirGunRate2 = "AirGunRate2";
    private const string K_AirGunRate3 = "AirGunRate3";
    private const string K_AirGunRate4 = "AirGunRate4";
    private const string K_AirGunRate5 = "AirGunRate5";
    private const string K_AirGunCapacity = "AirGunCapacity";
    private const string K_AirGunReloadTime = "AirGunReloadTime";
    private const string K_AirGunZoom = "AirGunZoom";
    private const string K_AirGunStability = "AirGunStability";
    private const string K_AirGunDamage = "AirGunDamage";
    private const string K_AirGunCapacityLevel = "AirGunCapacityLevel";
    private const string K_AirGunZoomLevel = "AirGunZoomLevel";
    private const string K_AirGunStabilityLevel = "AirGunStabilityLevel";
    private const string K_AirGunDamageLevel = "AirGunDamageLevel";
    private const string K_LeaderBoardScore = "LeaderBoardScoreData";
    private const string K_GrenadeGunRate = "GrenadeGunRate";
    private const string K_GrenadeGunAttack = "GrenadeGunAttack";

    private const string K_HeadShot = "HeadShot";
    private const string K_KillShots = "KillShots";
    private const string K_DistanceShot = "DistanceShot";
    private const string K_UnTouchable = "Untouchable";

    private const string K_MinesLevel = "MinesLevel";
    private const string K_Atillary = "AtillaryLevel";
    private const string K_AirStrike = "AirStrikeLevel";
    private const string K_Invisiability = "InvisiabilityLevel";
    private const string K_PlayerCash = "PlayerCash";
    private const string K_PlayerCoins = "PlayerCoins";
    private const string K_PlayerHealth = "PlayerHealth";
    private const string K_PlayerPower = "PlayerPower";

    private const string K_SelectedGun = "SelectedGun";
    private const string K_GunLockStatus = "GunLocked";
    private const string K_GunUpGrading = "GunUpgrading";

    private const string K_GameTutorial = "GameTutorial";
    private const string K_Level3Tutorial = "Level3Tutorial";
    private const string K_Level5Tutorial = "Level5Tutorial";

    private const string K_StoreTutorial = "StoreTutorial";

    public const string Has_LogIn = "Has_LogIn";
    public const string ADS_REMOVED = "Ads_Removed";

    /// <summary>
    /// Lives only in memory: it starts at 0 on each launch and is never written to PlayerPrefs
    /// here.
    /// </summary>
    public static int NumberOfTimesGameIsPlayed = 0;


    /// <summary>
    /// Attack tiers; only tier 1 (5) is used as a default, by getAirGunAttack for any gun name.
    /// </summary>
    public const int BASE_AIR_GUN_ATTACK_1 = 5;
    public const int BASE_AIR_GUN_ATTACK_2 = 7;
    public const int BASE_AIR_GUN_ATTACK_3 = 10;
    public const int BASE_AIR_GUN_ATTACK_4 = 14;

    /// <summary>
    /// Fire-rate tiers; each getAirGunRateN falls back on the tier with the same number, and the
    /// string-keyed getAirGunRate always falls back on tier 1.
    /// </summary>
    public const int BASE_AIR_GUN_RATE_1 = 70;
    public const int BASE_AIR_GUN_RATE_2 = 120;
    public const int BASE_AIR_GUN_RATE_3 = 200;
    public const int BASE_AIR_GUN_RATE_4 = 300;
    public const int BASE_AIR_GUN_RATE_5 = 450;

    public const int BASE_AIR_GUN_CAPACITY_1 = 40;
    public const int BASE_AIR_GUN_CAPACITY_2 = 55;
    public const int BASE_AIR_GUN_CAPACITY_3 = 75;
    public const int BASE_AIR_GUN_CAPACITY_4 = 100;
    public const int BASE_AIR_GUN_CAPACITY_5 = 130;

    public const float BASE_AIR_GUN_RELOAD_TIME_1 = 5;
    public const float BASE_AIR_GUN_RELOAD_TIME_2 = 4.5f;
    public const float BASE_AIR_GUN_RELOAD_TIME_3 = 4;
    public const float BASE_AIR_GUN_RELOAD_TIME_4 = 3.5f;
    public const float BASE_AIR_GUN_RELOAD_TIME_5 = 3;

    public const float STEP_RELOAD_UPDATE = .1f;

    public const int BASE_GRENADE_GUN_ATTACK = 40;
    public const int BASE_GRENADE_GUN_RATE = 10;



    /// <summary>
    /// Starting values: BASE_HEALTH and BASE_POWER are the defaults of the health and power
    /// getters, and the four ability-level constants are the defaults of the matching ability
    /// getters.
    /// </summary>
    public const int BASE_CASH = 1200;
    public const int BASE_COINS = 24;
    public const int BASE_HEALTH = 100;
    public const int BASE_POWER = 100;
    public const int BASE_InvisiabilityLevel = 1;
    public const int BASE_AirStrikeLevel = 1;
    public const int BASE_AtillaryLevel = 1;
    public const int BASE_MinesLevel = 1;
    public const int BASE_HeadShot = 0;
    public const int BASE_KillShot = 0;
    public const int BASE_DistanceShot = 0;
    public const int BASE_Untouchable = 0;
    private const string K_Num_Played = "K_Num_Played";
    #region Level methods

    public static void setLevelNumber(int pLevelNumber)
    {
        PlayerPrefs.SetInt(K_Level, pLevelNumber);
    }

    public static int getLevelNumber()
    {
        // Level counters default to 1, so level numbering starts at 1 rather than 0; the latest,
        // hunts, random and special counters follow the same rule.
        return PlayerPrefs.GetInt(K_Level, 1);
    }

    public static void setLatestLevel(int LevelNumber)
    {
        PlayerPrefs.SetInt(Latest_Level, LevelNumber);
    }

    public static int getLatestLevel()
    {
        return PlayerPrefs.GetInt(Latest_Level, 1);
    }

    public static void setHuntsNumber(int pHuntsNumber)
    {
        PlayerPrefs.SetInt(K_Hunts, pHuntsNumber);
    }

    public static int getHuntsNumber()
    {
        return PlayerPrefs.GetInt(K_Hunts, 1);
    }

    public static void setRandomLevelNumber(int pRandomLevelNumber)
    {
        PlayerPrefs.SetInt(K_Random_Level, pRandomLevelNumber);
    }

    public static int getRandomLevelNumber()
    {
        return PlayerPrefs.GetInt(K_Random_Level, 1);
    }

    public static void setSpecialLevelNumber(int pSpecialLevelNumber)
    {
        PlayerPrefs.SetInt(K_Special_Level, pSpecialLevelNumber);
    }

    public static int getSpecialLevelNumber()
    {
        return PlayerPrefs.GetInt(K_Special_Level, 1);
    }

    #endregion Level methods

    #region Upgrade methods 

    public static void setAirGunRate(string gunRateName, int pLevel)
    {
        // The caller supplies the whole key, so any gun's rate can be written; the numbered
        // variants below pass fixed keys instead.
        PlayerPrefs.SetInt(gunRateName, pLevel);
    }

    public static int getAirGunRate(string gunRateName)
    {
        return PlayerPrefs.GetInt(gunRateName, BASE_AIR_GUN_RATE_1);
    }

    public void upgradeAirGunRate(string gunRateName, int pRate)
    {
        // Example: for a key never written, pRate 30 gives 70 + 30 = 100, because the read falls
        // back on BASE_AIR_GUN_RATE_1.
        setAirGunRate(gunRateName, getAirGunRate(gunRateName) + pRate);
    }

    public static void setAirGunRate1(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate1, pLevel);
    }

    public static int getAirGunRate1()
    {
        return PlayerPrefs.GetInt(K_AirGunRate1, BASE_AIR_GUN_RATE_1);
    }

    public static void upgradeAirGunRate1(int pRate)
    {
        // Builds on the tier-1 default, so the first upgrade by 10 stores 80; the later numbered
        // upgrades do the same from their own tier base.
        setAirGunRate(K_AirGunRate1, getAirGunRate1() + pRate);

    }

    public static void setAirGunRate2(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate2, pLevel);
    }

    public static int getAirGunRate2()
    {
        return PlayerPrefs.GetInt(K_AirGunRate2, BASE_AIR_GUN_RATE_2);
    }

    public static void upgradeAirGunRate2(int pRate)
    {
        setAirGunRate(K_AirGunRate2, getAirGunRate2() + pRate);

    }

    public static void setAirGunRate3(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate3, pLevel);
    }

    public static int getAirGunRate3()
    {
        return PlayerPrefs.GetInt(K_AirGunRate3, BASE_AIR_GUN_RATE_3);
    }

    public static void upgradeAirGunRate3(int pRate)
    {
        setAirGunRate(K_AirGunRate3, getAirGunRate3() + pRate);

    }

    public static void setAirGunRate4(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate4, pLevel);
    }

    public static int getAirGunRate4()
    {
        return PlayerPrefs.GetInt(K_AirGunRate4, BASE_AIR_GUN_RATE_4);
    }

    public static void upgradeAirGunRate4(int pRate)
    {
        setAirGunRate(K_AirGunRate4, getAirGunRate4() + pRate);

    }

    public static void setAirGunRate5(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate5, pLevel);
    }

    public static int getAirGunRate5()
    {
        return PlayerPrefs.GetInt(K_AirGunRate5, BASE_AIR_GUN_RATE_5);
    }

    public static void upgradeAirGunRate5(int pRate)
    {
        setAirGunRate(K_AirGunRate5, getAirGunRate5() + pRate);

    }


    public static void setAirGunCapacity(int index, int pCapacity)
    {
        // The gun index is appended to the prefix, so index 2 uses the key AirGunCapacity2.
        PlayerPrefs.SetInt(K_AirGunCapacity + index.ToString(), pCapacity);
    }

    public static int getAirGunCapacity(int index)
    {
        // The default argument is evaluated before GetInt runs, so an index outside GunMinCapacity
        // throws IndexOutOfRangeException even when the key already exists.
        return PlayerPrefs.GetInt(K_AirGunCapacity + index.ToString(), STATCONSTANTS.GunMinCapacity[index]);
    }

    public static void upgradeAirGunCapacity(int index, int pCapacity)
    {
        // The new value must stay strictly below the maximum. Example: current 90, step 10, max
        // 100 gives 100 < 100, which is false, so nothing is written and the gun never reaches the
        // exact maximum this way.
        if ((getAirGunCapacity(index) + pCapacity) < STATCONSTANTS.GunMaxCapacity[index])
        {
            setAirGunCapacity(index, getAirGunCapacity(index) + pCapacity);
        }
    }

    public static void setAirGunCapacityLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunCapacityLevel + index.ToString(), pLevel);
    }

    public static int getAirGunCapacityLevel(int index)
    {
        // Upgrade levels start at 0 for a gun that was never upgraded.
        return PlayerPrefs.GetInt(K_AirGunCapacityLevel + index.ToString(), 0);
    }

    public static void upgradeAirGunCapacityLevel(int index, int pLevel)
    {
        // Only the current level is checked, so a step of 1 stops at 10, but a larger step can
        // pass it: 9 + 3 stores 12.
        if (getAirGunCapacityLevel(index) < 10)
        {
            setAirGunCapacityLevel(index, getAirGunCapacityLevel(index) + pLevel);
        }
    }

    public static void setLeaderBoardScore(int score)
    {
        PlayerPrefs.SetInt(K_LeaderBoardScore, score);
    }

    public static int getLeaderBoardScore()
    {
        // A score that was never stored reads as 0.
        return PlayerPrefs.GetInt(K_LeaderBoardScore, 0);
    }

    public static void setAirGunZoom(int index, float pZoom)
    {
        PlayerPrefs.SetFloat(K_AirGunZoom + index.ToString(), pZoom);
    }

    public static float getAirGunZoom(int index)
    {
        // Zoom uses float storage, and its default comes from STATCONSTANTS.GunMinZoom, so the
        // same index rule as capacity applies.
        return PlayerPrefs.GetFloat(K_AirGunZoom + index.ToString(), STATCONSTANTS.GunMinZoom[index]);
    }

    public static float getAirGunRateOfFire(int index)
    {
        // Nothing is stored for the rate of fire; it is read straight from the STATCONSTANTS table
        // for that gun index.
        return STATCONSTANTS.GunRateOfFire[index];
    }

    public static void upgradeAirGunZoom(int index, float pZoom)
    {
        // The same strict below-maximum check as capacity: a step that would land exactly on
        // GunMaxZoom is rejected.
        if ((getAirGunZoom(index) + pZoom) < STATCONSTANTS.GunMaxZoom[index])
        {
            setAirGunZoom(index, getAirGunZoom(index) + pZoom);
        }
    }

    public static void setAirGunZoomLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunZoomLevel + index.ToString(), pLevel);
    }

    public static int getAirGunZoomLevel(int index)
    {
        return PlayerPrefs.GetInt(K_AirGunZoomLevel + index.ToString(), 0);
    }

    public static void upgradeAirGunZoomLevel(int index, int pLevel)
    {
        // Capped the same way as the capacity level: the check uses the level before the step is
        // added.
        if (getAirGunZoomLevel(index) < 10)
        {
            setAirGunZoomLevel(index, getAirGunZoomLevel(index) + pLevel);
        }
    }

    public static void setAirGunStability(int index, float pStability)
    {
        PlayerPrefs.SetFloat(K_AirGunStability + index.ToString(), pStability);
    }

    public static float getAirGunStability(int index)
    {
        return PlayerPrefs.GetFloat(K_AirGunStability + index.ToString(), STATCONSTANTS.GunMinStability[index]);
    }

    public static void upgradeAirGunStability(int index, float pStability)
    {
        if ((getAirGunStability(index) + pStability) < STATCONSTANTS.GunMaxStability[index])
        {
            setAirGunStability(index, getAirGunStability(index) + pStability);
        }
    }

    public static void setAirGunStabilityLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunStabilityLevel + index.ToString(), pLevel);
    }

    public static int getAirGunStabilityLevel(int index)
    {
        return PlayerPrefs.GetInt(K_AirGunStabilityLevel + index.ToString(), 0);
    }

    public static void upgradeAirGunStabilityLevel(int index, int pLevel)
    {
        if (getAirGunStabilityLevel(index) < 10)
        {
            setAirGunStabilityLevel(index, getAirGunStabilityLevel(index) + pLevel);
        }
    }

    public static void setAirGunDamage(int index, float pDamage)
    {
        PlayerPrefs.SetFloat(K_AirGunDamage + index.ToString(), pDamage);
    }

    public static float getAirGunDamage(int index)
    {
        return PlayerPrefs.GetFloat(K_AirGunDamage + index.ToString(), STATCONSTANTS.GunMinDamage[index]);
    }

    public static void upgradeAirGunDamage(int index, int pDamage)
    {
        // The int step is added to the stored float damage, and the result must stay strictly
        // under GunMaxDamage[index] before it is written.
        if ((getAirGunDamage(index) + pDamage) < STATCONSTANTS.GunMaxDamage[index])
        {
            Debug.Log("Upgrading++++++++");
            setAirGunDamage(index, getAirGunDamage(index) + pDamage);
        }
    }

    public static void setAirGunDamageLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunDamageLevel + index.ToString(), pLevel);
    }

    public static int getAirGunDamageLevel(int index)
    {
        return PlayerPrefs.GetInt(K_AirGunDamageLevel + index.ToString(), 0);
    }

    public static void upgradeAirGunDamageLevel(int index, int pLevel)
    {
        if (getAirGunDamageLevel(index) < 10)
        {
            setAirGunDamageLevel(index, getAirGunDamageLevel(index) + pLevel);
        }
    }

    public static void setGunUpgrading(int index, int Flag)
    {
        PlayerPrefs.SetInt(K_GunUpGrading + index.ToString(), Flag);
    }

    public static bool getGunUpgrading(int index)
    {
        // Only a stored value of exactly 1 reads as true; 2 or any other nonzero value reads as
        // false.
        return PlayerPrefs.GetInt(K_GunUpGrading + index.ToString(), 0) == 1 ? true : false;
    }

    public static void setGrenadeGunRate(int pLevel)
    {
        PlayerPrefs.SetInt(K_GrenadeGunRate, pLevel);
    }

    public static int getGrenadeGunRate()
    {
        // Defaults to BASE_GRENADE_GUN_RATE, which is 10.
        return PlayerPrefs.GetInt(K_GrenadeGunRate, BASE_GRENADE_GUN_RATE);
    }

    public void upgradeGrenadeGunRate(int pRate)
    {
        setAirGunRate(Constants.currentSelectedGunRate, getGrenadeGunRate() + pRate);

    }


    public static void setAirGunAttack(string GunName, int pAirGunAttack)
    {
        // GunName is used as the whole key with no prefix, so the caller's string alone decides
        // where the value lands.
        PlayerPrefs.SetInt(GunName, pAirGunAttack);
    }

    public static void upgradeAirGunAttack(string GunName, int pAttack)
    {
        setAirGunAttack(GunName, getAirGunAttack(GunName) + pAttack);
    }

    public static int getAirGunAttack(string GunName)
    {
        // Any name that was never written returns the tier-1 attack, 5.
        return PlayerPrefs.GetInt(GunName, BASE_AIR_GUN_ATTACK_1);
    }



    public static void setSelectedGun(int gunId)
    {
        PlayerPrefs.SetInt(K_SelectedGun, gunId);
    }

    public static int getSelectedGun()
    {
        // Overrides the stored choice: while Constants.Selected_Level is 2 or lower and a
        // HudScript exists in the scene, gun 4 is reported whatever was saved.
        if (Constants.Selected_Level <= 2 && GameObject.FindObjectOfType<HudScript>())
            return 4;
        // Defaults to gun 1 when no selection was saved.
        return PlayerPrefs.GetInt(K_SelectedGun, 1);
    }
    public static void ResetGunSelection()
    {
        // Writes 1, the same value getSelectedGun returns for an unset key, so the reset and a
        // fresh install read alike.
        PlayerPrefs.SetInt(K_SelectedGun, 1);
    }
    public static void setMinesLevel(int pMinesLevel)
    {
        PlayerPrefs.SetInt(K_MinesLevel, pMinesLevel);
    }

    public static void upgradeMinesLevel(int pLevel)
    {
        // Ability upgrades have no cap: with the default of 1, one call with pLevel 1 stores 2,
        // and repeated calls keep adding.
        setMinesLevel(getMinesLevel() + pLevel);
    }

    public static int getMinesLevel()
    {
        return PlayerPrefs.GetInt(K_MinesLevel, BASE_MinesLevel);
    }

    public static void setAtillaryLevel(int pAtillaryLevel)
    {
        PlayerPrefs.SetInt(K_Atillary, pAtillaryLevel);
    }

    public static void upgradeAtillaryLevel(int pLevel)
    {
        setAtillaryLevel(getAtillaryLevel() + pLevel);
    }

    public static int getAtillaryLevel()
    {
        return PlayerPrefs.GetInt(K_Atillary, BASE_AtillaryLevel);
    }

    public static void setInvisiabilityLevel(int pInvisiabilityLevel)
    {
        PlayerPrefs.SetInt(K_Invisiability, pInvisiabilityLevel);
    }

    public static void upgradeInvisiabilityLevel(int pLevel)
    {
        setInvisiabilityLevel(getInvisiabilityLevel() + pLevel);
    }

    public static int getInvisiabilityLevel()
    {
        return PlayerPrefs.GetInt(K_Invisiability, BASE_InvisiabilityLevel);
    }

    public static void setAirStrikeLevel(int pAirStrikeLevel)
    {
        PlayerPrefs.SetInt(K_AirStrike, pAirStrikeLevel);
    }

    public static void upgradeAirStrikeLevel(int pLevel)
    {
        setAirStrikeLevel(getAirStrikeLevel() + pLevel);
    }

    public static int getAirStrikeLevel()
    {
        return PlayerPrefs.GetInt(K_AirStrike, BASE_AirStrikeLevel);
    }


    public static void setPlayerHealth(int pHealth)
    {
        PlayerPrefs.SetInt(K_PlayerHealth, pHealth);
    }

    public static int getPlayeHealth()
    {
        // Defaults to BASE_HEALTH, which is 100.
        return PlayerPrefs.GetInt(K_PlayerHealth, BASE_HEALTH);
    }

    public static void UpdatePlayerHealth(int pHealth)
    {
        // pHealth is a signed delta with no clamping: -30 on the default of 100 stores 70, and a
        // large negative value can take the result below 0.
        setPlayerHealth(getPlayeHealth() + pHealth);
    }

    public static void setPlayerPower(int pPower)
    {
        PlayerPrefs.SetInt(K_PlayerPower, pPower);
    }

    public static int getPlayePower()
    {
        return PlayerPrefs.GetInt(K_PlayerPower, BASE_POWER);
    }

    public static void UpdatePlayerPower(int pPower)
    {
        // Works like UpdatePlayerHealth, starting from BASE_POWER, which is 100.
        setPlayerPower(getPlayePower() + pPower);
    }

    public static bool getGameTutorialShowin()
    {
        return true;
    }

    public static void setGameTutorialShown()
    {
        PlayerPrefs.SetInt(K_GameTutorial, 1);
    }

    public static bool getLevel3TutorialShowin()
    {
        return true;
    }

    public static void setLevel3TutorialShown()
    {
        PlayerPrefs.SetInt(K_Level3Tutorial, 1);
    }

    public static bool getLevel5TutorialShowin()
    {
        return true;
    }

    public static void setLevel5TutorialShown()
    {
        PlayerPrefs.SetInt(K_Level5Tutorial, 1);
    }


    public static bool getStoreTutorialShown()
    {
        return true;
    }

    public static void setStoreTutorialShowin()
    {
        PlayerPrefs.SetInt(K_StoreTutorial, 1);
    }

    private const string K_Promo = "PromoWeapon";
    private const string K_Promo_Twice = "PromoWeaponTwice";
    public static bool getIsPromoShown()
    {
        // Only a stored value of exactly 1 counts as shown.
        return PlayerPrefs.GetInt(K_Promo, 0) == 1;
    }
    public static void setIsPromoShown()
    {
        PlayerPrefs.SetInt(K_Promo, 1);
    }
    public static void resetIsPromoShown()
    {
        // Clears only the first promo flag; the PromoWeaponTwice flag is left as it was.
        PlayerPrefs.SetInt(K_Promo, 0);
    }

    public static bool getIsPromoShownTwice()
    {
        return PlayerPrefs.GetInt(K_Promo_Twice, 0) == 1;
    }
    public static void setIsPromoShownTwice()
    {
        PlayerPrefs.SetInt(K_Promo_Twice, 1);
    }
    #endregion Upgrade methods


    #region Reward Systems

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="PreferenceManager"/> has rated us.
    /// </summary>
    /// <value><c>true</c> if has rated us; otherwise, <c>false</c>.</value>
    public static bool HasRatedUs
    {
        get
        {
            // True only when the stored value is exactly 1; an unset key reads as false.
            return PlayerPrefs.GetInt(Has_Rated_Us, 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt(Has_Rated_Us, 1);
        }
    }

    public static bool HasLogIn
    {
        get
        {
            return PlayerPrefs.GetInt(Has_LogIn, 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt(Has_LogIn, 1);
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="PreferenceManager"/> ads removed.
    /// </summary>
    /// <value><c>true</c> if ads removed; otherwise, <c>false</c>.</value>
    public static bool AdsRemoved
    {
        get
        {
            return PlayerPrefs.GetInt(ADS_REMOVED, 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt(ADS_REMOVED, 1);
        }
    }

    #endregion Reward Systems

    #region Sound Settings

    private const string SOUND = "sound";
    private const string MUSIC = "music";
    private const string NOTIFICATION = "NOTIFICATION";

    public static bool getSoundStatus()
    {
        // Sound, music and notifications default to 1, so each reads as enabled until it is turned
        // off.
        return PlayerPrefs.GetInt(SOUND, 1) == 1;
    }

    public static void setSoundStatus(bool flag)
    {
        // The flag is stored as 1 or 0, matching the == 1 test in the getter.
        PlayerPrefs.SetInt(SOUND, flag ? 1 : 0);
    }

    public static bool getMusicStatus()
    {
        return PlayerPrefs.GetInt(MUSIC, 1) == 1;
    }

    public static void setMusicStatus(bool flag)
    {
        PlayerPrefs.SetInt(MUSIC, flag ? 1 : 0);
    }

    public static bool getNotificationStatus()
    {
        return PlayerPrefs.GetInt(NOTIFICATION, 1) == 1;
    }

    public static void setNotificationStatus(bool flag)
    {
        PlayerPrefs.SetInt(NOTIFICATION, flag ? 1 : 0);
    }

    #endregion Sound Settings

    #region Leaderboard Settings
    private const string LEADERBOARDCOUNT = "LEADERBOARDCOUNT";
    private const int leaderboardShowCount = 5;
    public static bool ShouldShowLeaderboard()
    {
        // The stored count is raised on every call, even when the method returns false.
        int showCount = PlayerPrefs.GetInt(LEADERBOARDCOUNT, 0);
        PlayerPrefs.SetInt(LEADERBOARDCOUNT, showCount + 1);
        // Compares the count from before the increment, so the first five calls (counts 0 to 4)
        // return true and every later call returns false.
        if (showCount < leaderboardShowCount)
            return true;
        return false;
    }
    #endregion Leaderboard Settings

    #region Kill Shots

    public static void setKillShot(int pKIllShot)
    {
        PlayerPrefs.SetInt(K_KillShots, pKIllShot);
    }

    public static void upgradeKillShots(int pKillshot)
    {
        // Kill shots accumulate from a default of 0; the stored total is the sum of all the steps
        // passed in.
        setKillShot(getKillShots() + pKillshot);
    }

    public static int getKillShots()
    {
        return PlayerPrefs.GetInt(K_KillShots, 0);
    }

    #endregion Kill Shots

    #region XP And Levels

    /// <summary>
    /// Cumulative XP thresholds: getXP_LEVEL returns the first index whose entry is greater than
    /// the player's XP, so entry i acts as the ceiling of level i. The first entry, -1, means any
    /// XP of -1 or more starts at level 1.
    /// </summary>
    private static int[] MAX_XP_VALS = { -1, 5, 9, 12, 17, 22, 32, 36, 42, 59, 79, 85, 90, 95, 100, 110, 120, 
        8274, 9786, 11442, 13242, 15186, 17274, 19650, 22314, 25266, 28506, 32034, 35850, 39954, 44346, 49026, 53994, 59250, 65082, 71490, 78474, 86034, 94170, 102882, 112170, 122034, 132474, 143490, 155082, 167250, 179994, 193314, 207210, 221682, 236730, 252354, 268842, 286194, 304410, 323490, 343434, 364242, 385914, 408450, 431850, 456114, 481242, 507234, 534090, 561810, 590394, 619842, 650154, 681330, 713370, 746274, 780042, 814962, 851034, 888258, 926634, 966162, 1006842, 1048674, 1091658, 1135794, 1181082, 1227522, 1275114, 1323858, 1373754, 1424802, 1477002, 1530354, 1584858, 1640514, 1697322, 1755282, 1814394, 1874658, 1936074, 1998642, 2062362, 2127234 };

    /// <summary>
    /// Bundles the same three values that getXP_LEVEL(ref, ref) produces: level, current XP and the
    /// threshold of that level.
    /// </summary>
    public struct XP_DETAILS
    {
        public int level;
        public int xp;
        public int xpLimit;
    }

    private static void setXP(int xp)
    {
        PlayerPrefs.SetInt(K_XP, xp);
    }

    public static int getXP()
    {
        // Reads the experience key; getXP_LEVEL takes its XP from Constants.getPlayerXp instead,
        // not from this getter.
        return PlayerPrefs.GetInt(K_XP, 0);
    }

    private static void setXP_LEVEL(int lvl)
    {
        PlayerPrefs.SetInt(K_XP_LEVEL, lvl);
    }

    /// <summary>
    /// Gets the XP_ LEVE.
    /// </summary>
    /// <returns>The XP_ LEVE.</returns>
    public static int getXP_LEVEL()
    {
        // Throwaway locals for the ref overload; their starting values of 1 are overwritten before
        // the level is returned.
        int xp = 1;
        int xpLim = 1;
        return PreferenceManager.getXP_LEVEL(ref xp, ref xpLim);
    }

    public static int getXP_LEVEL(ref int xp, ref int xpLim)
    {

        // The caller's xp argument is replaced by the XP from Constants, so its incoming value is
        // ignored.
        xp = Constants.getPlayerXp();
        for (int i = 0; i < MAX_XP_VALS.Length; i++)
        {
            // Example: XP 10 is not below -1, 5 or 9 but is below 12 at index 3, so the method
            // returns level 3 with xpLim 12; XP 0 returns level 1 with xpLim 5.
            if (xp < MAX_XP_VALS[i])
            {
                xpLim = MAX_XP_VALS[i];
                return i;
            }
        }

        // Above the last table entry, the method extrapolates from the gap between the last two
        // entries (2127234 - 2062362 = 64872).
        int max1 = MAX_XP_VALS[MAX_XP_VALS.Length - 1];
        int max2 = MAX_XP_VALS[MAX_XP_VALS.Length - 2];

        int inc0 = max1 - max2;

        int xpAdder = 1152;

        int level = 100;
        // Each further level widens the gap by xpAdder. For level 101 the ceiling is 2127234 +
        // 64872 + 1152 = 2193258, so XP 2150000 loops once and returns 101. XP exactly equal to
        // 2127234 skips the loop and returns 100.
        while (xp > max1)
        {
            max2 = max1;
            max1 = max2 + inc0 + xpAdder;
            inc0 = max1 - max2;
            level++;
        }

        // xpLim becomes the ceiling of the returned level, whether it came from the table or from
        // extrapolation.
        xpLim = max1;
        return level;
    }

    private static void setXP_Prev(int lvl)
    {
        PlayerPrefs.SetInt(K_XP_Prev_Max, lvl);
    }

    public static int getXP_Prev()
    {
        // Returns -1 when no previous maximum was ever stored.
        return PlayerPrefs.GetInt(K_XP_Prev_Max, -1);
    }

    #endregion XP And Levels

    #region Timers

    private const string GAME_CLOSE_TIME = "gameclosetime";

    private const string Fuel_VALUE_TAG = "adrenalineValue";

    private const string Promo_Timer_Tag = "promotimertag";


    public static void setPromoTimer(System.DateTime t)
    {
        // The DateTime is stored as an invariant-culture string so that it parses back the same on
        // any device locale; the default format keeps only whole seconds.
        PlayerPrefs.SetString(Promo_Timer_Tag, t.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public static System.DateTime getPromoTimer()
    {
        string val = PlayerPrefs.GetString(Promo_Timer_Tag, string.Empty);
        // A promo timer that was never set returns DateTime.MinValue instead of failing to parse.
        if (val == string.Empty)
        {
            return DateTime.MinValue;
        }
        return System.DateTime.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
    }

    public static void setGameCloseTime()
    {
        // Records local time from DateTime.Now, so any comparison with it needs local time too.
        PlayerPrefs.SetString(GAME_CLOSE_TIME, System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public static System.DateTime getGameCloseTime()
    {
        string val = PlayerPrefs.GetString(GAME_CLOSE_TIME, string.Empty);
        if (val == string.Empty)
        {
            // DateTime.MinValue marks a game that was never closed, so callers can tell a first
            // launch apart.
            return System.DateTime.MinValue;
        }

        return System.DateTime.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
    }

    public static void setEnergyValue(float value)
    {
        PlayerPrefs.SetFloat(Fuel_VALUE_TAG, value);
    }

    public static float getEnergyValue()
    {
        // Energy defaults to 1.0 when no value was stored.
        return PlayerPrefs.GetFloat(Fuel_VALUE_TAG, 1.0f);
    }


    public static void setGenericTimerValue(string id, float value)
    {
        // Each timer gets its own key from the base tag, "Generic" and the id, so the id "A" maps
        // to adrenalineValueGenericA.
        PlayerPrefs.SetFloat(Fuel_VALUE_TAG + "Generic" + id, value);
    }

    public static float getGenericTimerValue(string id)
    {
        // Timers that were never written read as 0.
        return PlayerPrefs.GetFloat(Fuel_VALUE_TAG + "Generic" + id, 0.0f);
    }

    #endregion Timers

    public static int x;



    public const string SNIPER_3D_LEVEL_PLAYED = "SNIPER_3D_LEVEL_PLAYED";

    public static bool GetHasFinishedLevel(int level)
    {
        // The level number is appended to the key, so level 3 uses SNIPER_3D_LEVEL_PLAYED3; any
        // nonzero stored value reads as finished.
        var value = PlayerPrefs.GetInt(SNIPER_3D_LEVEL_PLAYED + level, 0);
        if (value == 0)
        {
            return false;
        }
        return true;
    }

    public static void SetHasFinishedLevel(int level, bool flag)
    {
        if (flag == true)
        {
            PlayerPrefs.SetInt(SNIPER_3D_LEVEL_PLAYED + level, 1);
        }
        else
        {
            PlayerPrefs.SetInt(SNIPER_3D_LEVEL_PLAYED + level, 0);
        }
    }

}

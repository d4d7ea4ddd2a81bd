/*
 * Holds the game's shared settings and the mutable static state that scenes read and write: scene
 * and tag names, sound ids, per-mission kill counters, cached server data and currency accessors.
 * Per-mission state is cleared by reset, which also zeroes counters on LMC. getLevelKP and
 * getLevelCash turn the kill counters into points and cash. Coin and XP reads go through
 * ServerPreference. UI helpers drive Text counters and typing effects as coroutines hosted by a
 * caller's MonoBehaviour. The event helpers build strings that are logged to GAManager and the
 * Unity console.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class Constants
{
	//Game Constants
	public const string PACKAGE_NAME = "com.minolin.frontline.alienshooter";

	public enum Android_Scene
	{
		SPLASH,
		MENU,
		LOADING,
		STORE,
		GAMEPLAY,
		LEVELFAILCOMPLETE
	}
	
	/// <summary>
	/// Mutable at runtime and static, so every reader sees the same value; it starts at SPLASH.
	/// </summary>
	public static Android_Scene Current_Scene = Android_Scene.SPLASH;


	/**
	 * Scene Name Constants
	 **/
	
	public static class SceneName
	{
		public const string Gameplay 	= "Scene1";
		public const string Loading 	= "LoadingScene";
		public const string Menu 		= "Menu";
		public const string ServerHandShake = "ServerLogin";
		public const string Environment = "EnvironmentLoader1";
		public const string Environment1 = "EnvironmentLoader1";
		public const string Level = "Level";
	}

	public static class WeaponDamage
	{
		public const float DEFAULT = 5f;
	}
	

	/// <summary>
	/// Neither const nor initialized here, so both read as 0 until some code assigns them.
	/// </summary>
	public static float AIRSTRIKE_DAMAGE;
	public static float MINE_DAMAGE;
	
	/**
	 * Different Medal Object Constants
	 **/
	public enum Medals{BRONZE, SILVER, GOLD};


	//Tags
	public const string T_PLAYER = "Player";
	public const string T_ENEMY = "enemy";
	public const string T_TUTORIAL_ENEMY = "TutorialEnemy";
	public const string T_ENEMY_DEAD = "dead";
	public const string T_SPAWNMANAGER = "SpawnManager";
	public const string T_STORE = "Store";
	public const string T_HUD = "Hud";

	public const string N_A_EXPLOSION = "A_Explosion";
	public const string N_MINE = "Mine";
	public const string T_ENV_LOCATOR = "EnvironmentPositionLocator";

	public const int AIR_STRIKE_BASE_DAMAGE = 30;
	public const int SPECIAL_POWER_DAMAGE_UPGRADE = 5;
	public const float CASH_REWARD_TO_XP = 0.005f;
  // Sound IDs
  public const string Sound_AutoReload = "AutoReload";
  public const string Sound_AutoShot = "AutoShot";
  public const string Sound_DragonAlerted = "DragonAlerted";
  public const string Sound_DragonClaw = "DragonClaw";
  public const string Sound_DragonDie = "DragonDie";
  public const string Sound_DragonFire = "DragonFire";
  public const string Sound_DragonIdle = "DragonIdle";
  public const string Sound_DragonScream = "DragonScream";
  public const string Sound_DragonScreamFlying = "DragonScreamFlying";
  public const string Sound_SniperReload = "SniperReload";
  public const string Sound_SniperShot = "SniperShot";
  public const string Sound_GameplayBG = "GameplayBG";
  public const string Sound_GameplayBGDragon = "GameplayBGDragon";
  public const string Sound_Gun = "Gun";

  public static bool IsFirstBulletFired = false;
  public static bool LevelFail = false;
  public static int ShouldRateUsShow = 0;
	//HARD CODED
	public const int DIRECTION_FRONT = 0;
	public const int DIRECTION_BACK = 1;
	public const int DIRECTION_LEFT = 2;
	public const int DIRECTION_RIGHT = 3;
	
	public const int LEVELS_IN_BUILD = 30;

	//Main Menu
	public const int TOTAL_LEVEL_POSITIONS = 8;
	public const int TOTAL_GUNS = 12;


  public static int ENV_ID = 0;
  public static string ENV_TAG = "Preloaded";
  public static bool PlayPressed = false;
  public static bool SNIPER_3D_GAMEPLAY_TUTORIAL;
  public static bool StoreFromMenu;
  public static bool LevelSwitchFromMenu;
  public static bool IsLevelSelected = false;
	public static bool GotoGunshop = false;

	public const int NOT_FOUND = 404;
	public const string N_EXITTRIGGER = "ExitTrigger";

  public static bool DoubleFoldBegin = false;

	public const int SG_1 = 8;
	public const int SG_2 = 9;
	public const int SG_3 = 10;
	public const int SG_4 = 11;
	
	public const int SG_5 = 20;
	public const int SG_6 = 21;
	public const int SG_7 = 22;
	public const int SG_8 = 23;

  public static bool IsKillShotDone = false;
  public static bool DontPause = false;
  public static bool IsKilledByPlayer = false;

	//Constants
  public static bool isTutorialSpawningPaused; //If 3sec animation is played, spawning should not go ahead
  public static bool isPlayerMoving; //true - player goes forward, false - player goes back. Used for ExitTrigger in 3D gameplay

	public enum Bullet_Pattern{STRAIGHT, FOLLOW};

	public const int WEAPON_PURCHASE_CURRENCY_CASH = 1;
	public const int WEAPON_PURCHASE_CURRENCY_GOLD = 2;

	public static string INAPP_CURRENCY = "USD";
	
	/**
	 * Display health and energy refill costs for every mission
	 **/
	public const int ENERGY_REFILL_COST = 10;
	public const int HEALTH_REFILL_COST = 10;

  public static bool IsSpecialHunt = false;

	public const int ExpTriggerLevelForPromo = 11;

  public static int totalEnemies;
  public static bool isGameOver;
  public static int currentCash;
  public static int currentCoin;
	public static int stageBonus;
	public static int killBonus;
	public static string LevelType;
  /// <summary>
  /// Caches for getStore and getHud. While they are unset, each call searches the scene by tag and
  /// returns the found component without storing it.
  /// </summary>
  private static NewStoreScript store;
  private static HudScript hud;

  public static bool KillShotActive = false;
  public static int LV_AIRSTRIKE_1 = 1;
  public static int LV_AIRSTRIKE_2 = 6;
  public static int LV_AIRSTRIKE_3 = 12;
  public static bool missionEnded = false;

	public static string Level_Message = "Dummy Message";
	public static string MissionTitle = "Dummy Title";
	public static string Objective = "Dummy objective";
	public static string Target = "Dummy Target";
	public static string Intel = "Dummy Intel";
	
	public static int levelKillPoints = 0;
	public static string WinMessage = "Dummy String";
	public static string FailMessage = "Dummy String";

	public static int Level_XP = 0;
	public static int Selected_Level = 0;
  public static int Special_Selected_Level = 0;
	public static bool CurrentLevelRequiresSniper = true;
    public static bool MenuFromPause = false;
    // Level Objective Checks
  public static bool IsFirstTime = true;
  public static bool CashSelected = false;
  public static bool CivillianWasCop = false;

  public static int CurrentGun = 3;

  //Weapons and upgrades
  public static int totalSpawn = 0;

  public static string GunAttack1 = "AirGunAttack1";
  public static string GunAttack2 = "AirGunAttack2";
  public static string GunAttack3 = "AirGunAttack3";
  public static string GunAttack4 = "AirGunAttack4";
  public static string currentSelectedGunAttack = "AirGunAttack1";

  public static string GunRate1 = "AirGunRate1";
  public static string GunRate2 = "AirGunRate2";
  public static string GunRate3 = "AirGunRate3";
  public static string GunRate4 = "AirGunRate4";
  public static string currentSelectedGunRate = "AirGunRate1";
  public static bool isGotHit = false;
  public static bool isAmazonBuild = false;
  public static bool BeginPressed = false;
  public static bool ZoomPressed = false;
  public static bool ZoomControllerPressed = false;
  public static bool PlayerHasFired = false;
  public static bool isFirstFire = true;

  public static bool FlyingDragonAttackStart = false;
    public static bool FireDragonAttackStart = false;


  public static int RATEUS_COUNTER = 0;
  public static int SHOW_RATEUS_VALUE = 3;

  public static bool isDeadByBite = false;

  public static int KIll_count_dragons = 0;
  public static int Total_Dragons = 0;

  public static int kill_count_soldier = 0;
  public static int kill_count_rocket = 0;
  public static int kill_count_tank = 0;
  public static int kill_count_copter = 0;
  public static int kill_count_copCar = 0;
  public static int kill_count_classic1 = 0;
  public static int kill_count_classic2 = 0;
  public static int kill_count_planeMg = 0;
  public static int kill_count_planeRocket = 0;
  public static int kill_count_drone = 0;
  public static int kill_count_bomberMirage = 0;
  public static int Bullet_Fired = 0;
  public static int CashReward = 0;
  public static int HeadShots = 0;
  public static int WingShots = 0;
  public static int CurrentEpisode = 0;

  public static float TIME_PER_KILL = 20.0f;

//network transactions
  public static string GangName = string.Empty;
  public static gangBO CachedServerData_GangBO = null;
  public static List<GunData> CachedServerData_Weapons = null;
  public static int CURRENT_EPISODE = 1;
  public static bool ShouldShowLevelUp = false;
  public static bool isComingFromTutorial = false;
  public static bool isComingFromGameplay = false;
  public static bool shoulShowSuggestionScreen = false;
  public static WeaponInfo discountedWeaponInfo = null;
  public static bool shouldShowPromoWeapon = false;
  public static bool hasPlayedWithPromo = false;

  /// <summary>
  /// All three start at -2. As plain statics they keep their values across scene loads within one
  /// run.
  /// </summary>
  public static float DailyTimer = -2;
  public static float WeeklyTimer = -2;
  public static float MonthlyTimer = -2;

  public static string EventFlowString = string.Empty;
  public static string EventFlowString2 = string.Empty;
  public static string EventTutorialString = string.Empty;
  public static string EventTutorialFinish = string.Empty;
  public static string EventInAp = string.Empty;

  /// <summary>
  /// Created once. Entries added to it stay for the whole run, because the dictionary is static and
  /// nothing here clears it.
  /// </summary>
  public static Dictionary<string, string> InApp_PriceList = new Dictionary<string, string>();

  /// <summary>
  /// Returns radians, not degrees, from Mathf.Atan2 of the offset from startVect to destVect, in
  /// the range -π to π. Example: start (0,0) and dest (0,1) give 1.5708; dest (-1,0) gives π.
  /// </summary>
  public static float getAngle(Vector2 destVect, Vector2 startVect)
  {
      float xDiff = destVect.x - startVect.x;
      float yDiff = destVect.y - startVect.y;

      float finalAngle = Mathf.Atan2(yDiff, xDiff);

      return finalAngle;
  }    

  /// <summary>
  /// Call before a mission starts: clears the game-over flag, the bonuses, mission cash and coins,
  /// and LMC's escape count, unit count and gameplayOver. Only the soldier, rocket, tank, copter
  /// and cop-car counters are zeroed; the other kill counters, Bullet_Fired, HeadShots and
  /// WingShots keep their values.
  /// </summary>
  public static void reset()
  {
      isGameOver = false;

      kill_count_copCar = kill_count_copter = kill_count_rocket = kill_count_soldier = kill_count_tank = 0;
      LMC.g_enemiesEscaped = 0;
      LMC.totalEnemyUnitsInScene = 0;
      LMC.gameplayOver = false;
      killBonus = 0;
      currentCash = currentCoin = 0;
      stageBonus = 0;
  }

  public static float ClampAngle(float angle, float min, float max)
  {
      // Brings all three angles into [0, 360), so that, for example, -30 becomes 330 and the
      // half-circle tests below compare like with like.
      angle = Mathf.Repeat(angle, 360);
      min = Mathf.Repeat(min, 360);
      max = Mathf.Repeat(max, 360);
      bool inverse = false;
      float tmin = min;
      float tangle = angle;
      // Lower-bound test. Values above 180 are folded down by 180, and inverse flips for each
      // fold, which decides whether angle lies past min. Example: angle 10 with min -30 (330): min
      // folds to 150, inverse is true, and 10 < 150 keeps angle.
      if (min > 180)
      {
          inverse = !inverse;
          tmin -= 180;
      }
      if (angle > 180)
      {
          inverse = !inverse;
          tangle -= 180;
      }
      bool result = !inverse ? tangle > tmin : tangle < tmin;
      if (!result)
      {
          angle = min;
      }

      // Upper-bound test, using the same folding against max. Example: angle 50 with max 30 needs
      // no folds; 50 < 30 fails, so 30 is returned, while angle 10 passes and 10 is returned. The
      // result is always in [0, 360).
      inverse = false;
      tangle = angle;
      float tmax = max;
      if (angle > 180)
      {
          inverse = !inverse;
          tangle -= 180;
      }
      if (max > 180)
      {
          inverse = !inverse; tmax -= 180;
      }

      result = !inverse ? tangle < tmax : tangle > tmax;
      if (!result)
      {
          angle = max;
      }
      return angle;
  }

  /// <summary>
  /// Adds 360 once to a negative input, then returns the plain absolute difference without
  /// wrapping. Example: a = -10 (becomes 350) and b = 10 give 340, not 20; inputs below -360 stay
  /// negative.
  /// </summary>
  public static float AngleDiff(float a, float b)
  {
      if (a < 0)
      {
          a = 360 + a;
      }
      if (b < 0)
      {
          b = 360 + b;
      }
      return Mathf.Abs(a - b);
  }

  /// <summary>
  /// The weights 1, 2, 4, 10 and 20 are the same values as LMC.kpArray. Example: 3 soldiers and 1
  /// tank give 3 + 20 = 23.
  /// </summary>
  public static int getLevelKP()
  {
      return  (kill_count_soldier * 1) + 
              (kill_count_rocket * 2) + 
              (kill_count_copCar * 4) + 
              (kill_count_copter * 10) + 
              (kill_count_tank * 20);
  }
  /// <summary>
  /// Only these five counters earn cash here. Example: 2 soldiers and 1 copter give 20 + 125 = 145.
  /// </summary>
  public static int getLevelCash()
  {
      return (kill_count_soldier * 10) + (kill_count_rocket * 15) + (kill_count_copCar * 65) + (kill_count_copter * 125) + (kill_count_tank * 365);
  }

  /// <summary>
  /// If no object carries the Store tag, FindGameObjectWithTag returns null and the GetComponent
  /// call throws. Call this only in scenes that contain the store.
  /// </summary>
  public static NewStoreScript getStore()
  {
      if (!store)
          return GameObject.FindGameObjectWithTag(Constants.T_STORE).GetComponent<NewStoreScript>();
      else
          return store;
  }
  public static HudScript getHud()
  {
      if (!hud)
          return GameObject.FindGameObjectWithTag(Constants.T_HUD).GetComponent<HudScript>();
      else
          return hud;
  }
  /// <summary>
  /// Finds the object tagged SoundContainer, then its child named id. A missing container or child
  /// makes the chain throw rather than return null.
  /// </summary>
  public static AudioSource getAudioFromContainer(string id)
  {
	  return GameObject.FindGameObjectWithTag ("SoundContainer").transform.FindChild (id).GetComponent<AudioSource> ();
  }
  /// <summary>
  /// mono must be an active MonoBehaviour, because the coroutine runs on it and stops if it is
  /// disabled or destroyed.
  /// </summary>
  public static void AnimateText(MonoBehaviour mono, Text txt, float from, float to, float time)
  {
      mono.StartCoroutine(animateTextCoroutine(txt, from, to, time));
  }
	
	public static void TextTyper(MonoBehaviour mono, string _sourceText, Text destination, float timeOfTyping, float startDelay = 0.0f)
	{
      destination.text = _sourceText;
	}

  /// <summary>
  /// Stopping by name only affects a coroutine that was started on the same mono with the string
  /// overload of StartCoroutine.
  /// </summary>
  public static void StopTextTyper(MonoBehaviour mono)
  {
      mono.StopCoroutine("TextTyperCoroutine");
  }
		
	/// <summary>
	/// Waits 0.1 s, clears the text and waits startDelay. It then appends one character per step,
	/// playing the type sound when a SoundManager with a typeSound exists. Example: "Hi" with
	/// timeOfTyping 0.05 at time scale 1 shows H, then Hi about 0.05 s later.
	/// </summary>
	private static System.Collections.IEnumerator TextTyperCoroutine(string _sourceText, Text destination, float timeOfTyping, float startDelay)
	{
		//Initialize and animation delay:
		yield return new WaitForSeconds(0.1f);
		destination.text = string.Empty;
		yield return new WaitForSeconds(startDelay);
		//Animate text itself:
		int counter = 0;
        while (counter < _sourceText.Length) {
			
			    destination.text += _sourceText[counter];

        if (SoundManager.GetInstance() && SoundManager.GetInstance().typeSound != null)
        {
            SoundManager.GetInstance().typeSound.Play();
        }

			  counter++;
			  yield return new WaitForSeconds(timeOfTyping * Time.timeScale);
		}
	}
  /// <summary>
  /// Speed is in units per second: counting from 0 to 100 over 2 s gives 50, shown frame by frame
  /// as whole numbers. Counting up plays the coin sound every frame, while counting down is silent.
  /// When from equals to, speed is 0 and only the final assignment runs.
  /// </summary>
  private static System.Collections.IEnumerator animateTextCoroutine(Text txt, float from, float to, float time)
  {
      float speed = (to - from) / time;

      if (speed > 0)
      {
          while (from < to)
          {
              from += speed * Time.deltaTime;
              yield return null;

              if (SoundManager.GetInstance())
              {
                  SoundManager.GetInstance().Play(SoundManager.Sound.COIN);
              }
              txt.text = ((int)from).ToString();
          }
      }
      else
      {
          while (from > to)
          {
              from += speed * Time.deltaTime;
              yield return null;
              txt.text = ((int)from).ToString();
          }
      }
      // The running float can stop short of the target or pass it, so the exact target is written
      // once the loop ends.
      txt.text = ((int)to).ToString();
  }

  /// <summary>
  /// Linear search that returns the first weapon with a matching id. Returns null if the server
  /// list has not been cached yet or holds no such id.
  /// </summary>
  public static GunData GetWeaponInfo(int id)
  {
      if (null == CachedServerData_Weapons)
          return null;

      for (int i = 0; i < CachedServerData_Weapons.Count; i++)
      {
          if (CachedServerData_Weapons[i].id == id)
              return CachedServerData_Weapons[i];
      }
      return null;
  }


  /// <summary>
  /// Stored as 1 for true and 0 for false.
  /// </summary>
  public static void setIsGunUnLocked(int index, bool flag)
  {
      PreferenceManager.setGunUnlock(index, flag ? 1 : 0);
  }
  /// <summary>
  /// Gun id 1 counts as unlocked whatever the stored preference says.
  /// </summary>
  public static bool getIsGunUnLocked(int gunId)
  {
      if (gunId == 1)
          return true;

      return PreferenceManager.getGunUnlock(gunId);
  }  

  public static void setPlayerCoins(int pCoins)
  {
      ServerPreference.SetGold(pCoins);
  }  
  public static int getPlayerCoins()
  {
      return ServerPreference.GetGold();
  }
  /// <summary>
  /// Read-modify-write with no lower bound, so spending more than the balance stores a negative
  /// total.
  /// </summary>
  public static void decrementPlayerCoins(int decrementBy)
  {
      setPlayerCoins(getPlayerCoins() - decrementBy);
  }
  public static void incrementPlayerCoins(int incrementBy)
  {
      setPlayerCoins(getPlayerCoins() + incrementBy);
  }

  public static void setPlayerCash(int pCash)
  {
      // Does nothing until the gang data from the server has been cached.
      if (null == CachedServerData_GangBO)
          return;

      CachedServerData_GangBO.CashInHand = pCash;
  }
  public static int getPlayerCash()
  {
      return ServerPreference.GetCash();
  }
  public static void decrementPlayerCash(int decrementBy)
  {
      setPlayerCash(getPlayerCash() - decrementBy);
  }
  public static void incrementPlayerCash(int incrementBy)
  {
      setPlayerCash(getPlayerCash() + incrementBy);
  }

  public static int getPlayerXp()
  {
      return ServerPreference.GetXP();
  }

  /// <summary>
  /// Greedy word wrap: each word joins the current line if the joined line stays within lineLength;
  /// otherwise the line is flushed with a newline. Every line after the first starts without a
  /// space, but the very first starts with one, which the final Substring removes. Example: "aa bb
  /// cc" with 5 gives "aa\nbb cc". A word longer than lineLength sits alone on its own line.
  /// </summary>
  public static string ResolveTextSize(string input, int lineLength)
  {
      // Split string by char " "         
      string[] words = input.Split(" "[0]);

      // Prepare result
      string result = "";

      // Temp line string
      string line = "";

      // for each all words        
      foreach (string s in words)
      {
          // Append current word into line
          string temp = line + " " + s;

          // If line length is bigger than lineLength
          if (temp.Length > lineLength)
          {

              // Append current line into result
              result += line + "\n";
              // Remain word append into new line
              line = s;
          }
          else
          {
              // Append current word into line
              line = temp;
          }
      }

      // Append last line into result        
      result += line;

      // Remove first " " char
      return result.Substring(1, result.Length - 1);
  }
  //use as Debug.Log(...); LogGAEvent(...);
  public static void LogGAEvent(string str)
  {
      // Sends the text to the analytics manager first, then writes the same text to the console.
      SingeltonBase<GAManager>.Instance.LogDesignEvent(str);
      Debug.Log(str);
  }

  
  /// <summary>
  /// Appends only once. If str already contains append, it is left unchanged and nothing is logged;
  /// otherwise the whole accumulated string is logged, not only the new part.
  /// </summary>
  public static void AppendAndLog(ref string str, string append)
  {
      if (!str.Contains(append))
      {
          str += append;
          LogGAEvent(str);
      }
  }

  /// <summary>
  /// Appends and logs only when root already occurs in str, so later steps of a flow are recorded
  /// only after its starting marker is present.
  /// </summary>
  public static void AppendIfContainsAndLog(ref string str, string append, string root)
  {
      if (str.Contains(root))
      {
          str += append;
          LogGAEvent(str);
      }
  }

  /// <summary>
  /// A flow string that begins with a colon is not reported; any other value goes to the console
  /// and to GAManager.
  /// </summary>
  public static void ReportEventFlowString()
  {
      if (!EventFlowString.StartsWith(":"))
      {
          Debug.Log(EventFlowString);
          SingeltonBase<GAManager>.Instance.LogDesignEvent(EventFlowString);
     }
  }
}

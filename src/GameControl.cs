/*
 * Game state held by one GameControl instance reached through the static control field: kill
 * counts, records, lives, bombs, coins and menu-ad tracking, plus audio and language settings in
 * PlayerPrefs. Awake picks the instance, seeds prefs on first launch, then loads every data group.
 * Each Load method reads its binary file from the persistent data path. When the file is absent,
 * it resets that group to defaults and writes it straight away. Audio and language prefs are
 * created with defaults the first time they are read.
 */
using System;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Serialized shape of the kill-count file. Its fields map one to one onto GameControl's killed*
/// fields in SavePlayerData and LoadPlayerData.
/// </summary>
[Serializable]
class PlayerData
{
	public int enemies;
	public int wanderers;
	public int threequarters;
	public int ghosts;
	public int lazies;
}

public class GameControl : MonoBehaviour {
	/// <summary>
	/// Each name is appended directly to Application.persistentDataPath, so the leading slash is
	/// required.
	/// </summary>
	private const string SAVING_PATH = "/playerdata.min";
	private const string ITEMS_SAVING_PATH = "/itemdata.min";
	private const string RECORD_SAVING_PATH = "/recorddata.min";
	private const string COIN_SAVING_PATH = "/coindata.min";
	private const string MENU_AD_DATE_SAVING_PATH = "/menu.min";

	private const string FIRST_TIME_PREF = "first_time";
	private const string MUSIC_PREF = "music";
	private const string FX_PREF = "fx";
	private const string MENU_AD_IMPRESSIONS_PREF = "menu_ad_impressions";
	private const string LANGUAGE = "language";

	/// <summary>
	/// PlayerPrefs has no bool type, so flags are stored as these ints.
	/// </summary>
	private const int TRUE = 1;
	private const int FALSE = 0;
	
	public static GameControl control;
	
	/// <summary>
	/// Defaults used when a data file is missing. StartingCoins is 0 because it has no initializer,
	/// and StartingBombs also offsets the bomb price index.
	/// </summary>
	public static int StartingLives = 3;
	public static int StartingBombs = 1;
	public static int StartingCoins;
	
	/// <summary>
	/// These are public so other scripts can reach them through control, but hidden in the
	/// Inspector. The killed* and record* groups are saved in separate files.
	/// </summary>
	[HideInInspector]
	public int killedEnemies;
	[HideInInspector]
	public int recordEnemies;
	[HideInInspector]
	public int killedWanderers;
	[HideInInspector]
	public int killedThreequarters;
	[HideInInspector]
	public int killedGhosts;
	[HideInInspector]
	public int killedLazies;
	
	[HideInInspector]
	public int recordWanderers;
	[HideInInspector]
	public int recordThreequarters;
	[HideInInspector]
	public int recordGhosts;
	[HideInInspector]
	public int recordLazies;
			
	[HideInInspector]
	public int lives;
	[HideInInspector]
	public int coins;
	[HideInInspector]
	public int bombs;

	/// <summary>
	/// Bomb prices, looked up by getNextBombCost from the number of bombs owned.
	/// </summary>
	private int [] BombsCosts = { 0, 50, 125, 300, 500 };

	[HideInInspector]
	public DateTime lastMenuAd;
	[HideInInspector]
	public int menuAdImpressions;
	
	void Awake()
	{
		// The first Awake claims the singleton, and any later GameControl object is destroyed. The
		// prefs check and Load below still run, against the first instance.
		if (control == null)
		{			
			control = this;
		}
		else if (control != this)
		{
			Destroy(gameObject);   
		}
		
		// A missing key and a stored TRUE both count as first launch.
		if (!PlayerPrefs.HasKey(FIRST_TIME_PREF) || PlayerPrefs.GetInt(FIRST_TIME_PREF) == TRUE)
		{
			control.initPrefs();
		}
		
		control.Load();
		
	}
	
	// executed just once when the game is downloaded in this smartphone
	private void initPrefs()
	{
		control.setAudio(GameAudio.MUSIC, true);
		control.setAudio(GameAudio.FX, true);
		// FALSE is written so that later launches skip this setup.
		PlayerPrefs.SetInt(FIRST_TIME_PREF, FALSE);

		initLanguage();
	}
	
	private void initPlayerData()
	{
		control.killedEnemies = 0;
		control.killedWanderers = 0;
		control.killedThreequarters = 0;
		control.killedGhosts = 0;
		control.killedLazies = 0;
		
		SavePlayerData();
	}
	
	private void initCoinData()
	{
		control.coins = StartingCoins;
		SaveCoinData();
	}

	private void initItemData()
	{
		control.bombs = StartingBombs;
		control.lives = StartingLives;
		SaveItemData();
	}
	
	private void initRecordData()
	{
		control.recordEnemies = 0;
		control.recordGhosts = 0;
		control.recordLazies = 0;
		control.recordThreequarters = 0;
		control.recordWanderers = 0;
		
		SaveRecordData();
	}

	private void initMenuAdData()
	{
		control.menuAdImpressions = 0;
		control.lastMenuAd = TimeManager.getDateTime().Subtract(TimeSpan.FromHours(9));
		saveMenuAdDate();
	}
	/// <summary>
	/// Resets every group to its defaults and rewrites every file.
	/// </summary>
	private void initialize()
	{
		initPlayerData();
		initItemData();
		initRecordData();
		initCoinData();
		initMenuAdData();
	}

	/// <summary>
	/// Writes every group, in the same order that Load reads them.
	/// </summary>
	private void Save()
	{
		SavePlayerData();
		SaveItemData();
		SaveRecordData();
		SaveCoinData();
		saveMenuAdDate();
	}
	
	/// <summary>
	/// Each Load call fills its fields from file or, if the file is missing, resets and saves
	/// defaults.
	/// </summary>
	private void Load()
	{
		LoadPlayerData();
		LoadItemData();
		LoadRecordData();
		LoadCoinData();
		LoadMenuAdData();

		// Runs after the data loads. getLanguage may itself create the language pref on first
		// read.
		LocalizationEditor.LEManager.CurrentLocSet = control.getLanguage();
	}
	
	public void SavePlayerData()
	{
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create overwrites any existing file, so each Save replaces the whole group.
		FileStream file = File.Create(Application.persistentDataPath + SAVING_PATH);
		
		PlayerData save = new PlayerData();
		save.enemies = control.killedEnemies;
		save.wanderers = control.killedWanderers;
		save.ghosts = control.killedGhosts;
		save.threequarters = control.killedThreequarters;
		save.lazies = control.killedLazies;
		bf.Serialize(file, save);
		file.Close();
	}
	
	public void LoadPlayerData()
	{
		if (File.Exists(Application.persistentDataPath + SAVING_PATH))
		{
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file = File.OpenRead(Application.persistentDataPath + SAVING_PATH);
			
			PlayerData load = (PlayerData)bf.Deserialize(file);
			
			control.killedEnemies = load.enemies;
			control.killedWanderers = load.wanderers;
			control.killedGhosts = load.ghosts;
			control.killedLazies = load.lazies;
			control.killedThreequarters = load.threequarters;
			
			file.Close();
		}
		else
		{
			// Missing file: the counts are zeroed and the file is written immediately.
			control.initPlayerData();
		}
	}
	
	public void SaveRecordData()
	{
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + RECORD_SAVING_PATH);
		
		RecordData save = new RecordData();
		save.enemies = control.recordEnemies;
		save.wanderers = control.recordWanderers;
		save.ghosts = control.recordGhosts;
		save.threequarters = control.recordThreequarters;
		save.lazies = control.recordLazies;
		bf.Serialize(file, save);
		file.Close();
	}
	
	public void LoadRecordData()
	{
		if (File.Exists(Application.persistentDataPath + RECORD_SAVING_PATH))
		{
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file = File.OpenRead(Application.persistentDataPath + RECORD_SAVING_PATH);
			
			RecordData load = (RecordData)bf.Deserialize(file);
			
			control.recordEnemies = load.enemies;
			control.recordWanderers = load.wanderers;
			control.recordGhosts = load.ghosts;
			control.recordLazies = load.lazies;
			control.recordThreequarters = load.threequarters;
			
			file.Close();
		}
		else
		{
			// Missing file: the records are zeroed and saved.
			control.initRecordData();
		}
	}
	
	public void SaveItemData()
	{
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + ITEMS_SAVING_PATH);
		
		ItemData save = new ItemData();
		save.bombs = control.bombs;
		save.lives = control.lives;
		bf.Serialize(file, save);
		file.Close();
	}
	
	public void LoadItemData()
	{
		if (File.Exists(Application.persistentDataPath + ITEMS_SAVING_PATH))
		{
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file = File.OpenRead(Application.persistentDataPath + ITEMS_SAVING_PATH);
			
			ItemData load = (ItemData)bf.Deserialize(file);
			
			control.bombs = load.bombs;
			control.lives = load.lives;
			
			file.Close();
		}
		else
		{
			// Missing file: bombs and lives take the static starting values and are saved.
			control.initItemData();
		}
	}
	
	public void SaveCoinData()
	{
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + COIN_SAVING_PATH);
		
		CoinData save = new CoinData();
		save.coins = control.coins;
		save.dummy = UnityEngine.Random.Range(0, save.coins + 1);
		bf.Serialize(file, save);
		file.Close();
	}
	
	public void LoadCoinData()
	{
		if (File.Exists(Application.persistentDataPath + COIN_SAVING_PATH))
		{
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file = File.OpenRead(Application.persistentDataPath + COIN_SAVING_PATH);
			
			CoinData load = (CoinData)bf.Deserialize(file);
			
			control.coins = load.coins;
			
			file.Close();
		}
		else
		{
			// Missing file: coins start at StartingCoins and are saved.
			control.initCoinData();
		}
	}

	/// <summary>
	/// Fails with no changes when coins are short. On success it rewrites both the item file and
	/// the coin file. For example, with bombs 1 and coins 60, the cost is 50, leaving 10 coins and
	/// 2 bombs.
	/// </summary>
	public bool buyBomb()
	{
		int cost = getNextBombCost();

		if (control.coins < cost) return false;

		control.coins -= cost;
		control.bombs++;
		
		control.SaveItemData();
		control.SaveCoinData();
		
		return true;
	}

	public int getNextBombCost()
	{
		// The index is bombs owned beyond StartingBombs, plus one. With StartingBombs 1, bombs 0
		// gives index 0 and cost 0, and bombs 1 gives index 1 and cost 50. From bombs 4 on, the
		// index reaches or passes the last entry, so the price stays at 500.
		int index = control.bombs + 1 - GameControl.StartingBombs;
		if (index < control.BombsCosts.Length)
		{
			return control.BombsCosts[index];
		}
		else
		{
			return control.BombsCosts[BombsCosts.Length-1];
		}
	}

	/// <summary>
	/// Records a new last-ad time, then writes the ad file. The parameterless overload writes the
	/// current time and impression count as they stand.
	/// </summary>
	public void saveMenuAdDate (DateTime date)
	{
		control.lastMenuAd = date;
		saveMenuAdDate();
	}
	
	public void saveMenuAdDate ()
	{
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + MENU_AD_DATE_SAVING_PATH);
		
		DateData save = new DateData();
		save.lastClick = control.lastMenuAd;
		save.impressions = control.menuAdImpressions;
		bf.Serialize(file, save);
		file.Close();
	}
	
	public void LoadMenuAdData()
	{
		if (File.Exists(Application.persistentDataPath + MENU_AD_DATE_SAVING_PATH))
		{
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file = File.OpenRead(Application.persistentDataPath + MENU_AD_DATE_SAVING_PATH);
			
			DateData load = (DateData)bf.Deserialize(file);
			
			control.lastMenuAd = load.lastClick;
			control.menuAdImpressions = load.impressions;

			file.Close();
		}
		else
		{
			// Missing file: the impression count is zeroed and the last ad time is set nine hours
			// before TimeManager's current time, then saved.
			initMenuAdData();
		}
	}

	public void resetMenuImpressions()
	{
		control.menuAdImpressions = 0;
		saveMenuAdDate();
	}

	/// <summary>
	/// Counts an impression. Once the count reaches maxAdsPerInterval, each call stamps
	/// TimeManager's current time as the last ad; otherwise only the count is saved. For example,
	/// with max 3 the third call stamps the time. The count itself is reset only by
	/// resetMenuImpressions.
	/// </summary>
	public void adWatched (int maxAdsPerInterval)
	{
		control.menuAdImpressions++;

		if (control.menuAdImpressions >= maxAdsPerInterval)
		{
			saveMenuAdDate(TimeManager.getDateTime());
		}
		else
		{
			saveMenuAdDate();
		}
	}

	/// <summary>
	/// Only MUSIC and FX are stored, and other GameAudio values are ignored.
	/// </summary>
	public void setAudio (GameAudio which, bool isOn)
	{
		switch (which)
		{
		case GameAudio.MUSIC: PlayerPrefs.SetInt(MUSIC_PREF, isOn ? TRUE : FALSE); break;
		case GameAudio.FX: PlayerPrefs.SetInt(FX_PREF, isOn ? TRUE : FALSE); break;
		default: break;
		}
	}
	
	public bool isAudioOn (GameAudio which)
	{
		switch (which)
		{
		case GameAudio.MUSIC: return isMusicOn();
		case GameAudio.FX: return areFXOn();
		// Any other channel reads as off.
		default: return false;
		}
	}

	public bool isMusicOn ()
	{
		// If the key is missing it is created as on, and the recursive call then finds it, so it
		// recurses at most once.
		if (PlayerPrefs.HasKey(MUSIC_PREF))
		{
			return PlayerPrefs.GetInt(MUSIC_PREF) == TRUE;
		}
		else
		{
			control.setAudio(GameAudio.MUSIC, true);
			return isMusicOn();
		}
	}
	
	public bool areFXOn ()
	{
		if (PlayerPrefs.HasKey(FX_PREF))
		{
			return PlayerPrefs.GetInt(FX_PREF) == TRUE;
		}
		else
		{
			// Same create-on-first-read rule as isMusicOn.
			control.setAudio(GameAudio.FX, true);
			return areFXOn();
		}
	}

	private void initLanguage()
	{
		// Takes the device language from LanguagesSupported and saves it as the current language.
		changeLanguage(LanguagesSupported.getSystemLanguage());
	}
	
	public string getLanguage()
	{
		// When unset, the system language is saved first and then re-read, and the recursion ends
		// because changeLanguage writes the key.
		if (PlayerPrefs.HasKey(LANGUAGE))
		{
			return PlayerPrefs.GetString(LANGUAGE);
		}
		else
		{
			initLanguage();
			return getLanguage();
		}
	}
	
	public void changeLanguage (string language)
	{
		// Updates the live localization set and the saved preference together, keeping the two in
		// step.
		LocalizationEditor.LEManager.CurrentLocSet = language;
		PlayerPrefs.SetString(LANGUAGE, language);
	}

	public void LogKills()
	{
		// Writes the kill counts and coins to the Unity console.
		Debug.Log("total : " + control.killedEnemies);
		Debug.Log("wanderers : " + control.killedWanderers);
		Debug.Log("ghosts : " + control.killedGhosts);
		Debug.Log("threequarters : " + control.killedThreequarters);
		Debug.Log("lazies : " + control.killedLazies);
		Debug.Log(control.coins);
	}

	public void Log()
	{
		// Writes each count beside its record, followed by coins, lives and bombs.
		Debug.Log("total : " + control.killedEnemies + " record : " + control.recordEnemies);
		Debug.Log("wanderers : " + control.killedWanderers + " record : " + control.recordWanderers);
		Debug.Log("ghosts : " + control.killedGhosts + " record : " + control.recordGhosts);
		Debug.Log("threequarters : " + control.killedThreequarters + " record : " + control.recordThreequarters);
		Debug.Log("lazies : " + control.killedLazies + " record : " + control.recordLazies);
		Debug.Log("coins : " + control.coins);
		Debug.Log("lives : " + control.lives);
		Debug.Log("bombs : " + control.bombs);
	}
}

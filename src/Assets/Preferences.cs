/*
 * A lazily created singleton that caches seven integer settings from PlayerPrefs. The constructor
 * loads them, and each setter changes one cached field and then writes all seven back and flushes.
 * Only the Level getter reloads from storage on each read; the other getters return the cached
 * values.
 */
using UnityEngine;

public class Preferences
{
	private Preferences()
	{
		this.Load();
	}

	public static Preferences Instance
	{
		get
		{
			if (Preferences._instance == null)
			{
				Preferences._instance = new Preferences();
			}
			return Preferences._instance;
		}
	}

	private void Load()
	{
		// Missing keys default to 1 for level, levelUnlock and the three flavour unlocks, and to 0
		// for score and rateUs.
		this._level = PlayerPrefs.GetInt("level", 1);
		this._score = PlayerPrefs.GetInt("score");
		this._rateUs = PlayerPrefs.GetInt("rateUs");
		this._levelUnlock = PlayerPrefs.GetInt("levelUnlock", 1);
		this.flavourUnlock1 = PlayerPrefs.GetInt("flavorUnlock1", 1);
		this.flavourUnlock2 = PlayerPrefs.GetInt("flavorUnlock2", 1);
		this.flavourUnlock3 = PlayerPrefs.GetInt("flavorUnlock3", 1);
	}

	/// <summary>
	/// Every setter writes all seven cached values, so a key changed in PlayerPrefs by other code
	/// is overwritten with the cached value by any setter here.
	/// </summary>
	private void Save()
	{
		PlayerPrefs.SetInt("level", this._level);
		PlayerPrefs.SetInt("rateUs", this._rateUs);
		PlayerPrefs.SetInt("levelUnlock", this._levelUnlock);
		PlayerPrefs.SetInt("score", this._score);
		PlayerPrefs.SetInt("flavorUnlock1", this.flavourUnlock1);
		PlayerPrefs.SetInt("flavorUnlock2", this.flavourUnlock2);
		PlayerPrefs.SetInt("flavorUnlock3", this.flavourUnlock3);
		PlayerPrefs.Save();
	}

	public int Level
	{
		get
		{
			// Reading Level reloads all seven fields, which also refreshes the values the other
			// getters return.
			this.Load();
			return this._level;
		}
		set
		{
			this._level = value;
			this.Save();
		}
	}

	public int Score
	{
		get
		{
			return this._score;
		}
		set
		{
			this._score = value;
			this.Save();
		}
	}

	public void Reset()
	{
		// DeleteAll removes every PlayerPrefs key, including the flags written through
		// PlayerPrefsX. Load then restores the defaults, for example level 1 and score 0.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		this.Load();
	}

	public int RateUs
	{
		get
		{
			return this._rateUs;
		}
		set
		{
			this._rateUs = value;
			this.Save();
		}
	}

	public int LevelUnlock
	{
		get
		{
			return this._levelUnlock;
		}
		set
		{
			this._levelUnlock = value;
			this.Save();
		}
	}

	public int UnlockFlavour1
	{
		get
		{
			return this.flavourUnlock1;
		}
		set
		{
			this.flavourUnlock1 = value;
			this.Save();
		}
	}

	public int UnlockFlavour2
	{
		get
		{
			return this.flavourUnlock2;
		}
		set
		{
			this.flavourUnlock2 = value;
			this.Save();
		}
	}

	public int UnlockFlavour3
	{
		get
		{
			return this.flavourUnlock3;
		}
		set
		{
			this.flavourUnlock3 = value;
			this.Save();
		}
	}

	private static Preferences _instance;

	private int _level = 1;

	private int _score;

	private int _rateUs;

	private int _levelUnlock = 1;

	private int flavourUnlock1 = 1;

	private int flavourUnlock2 = 1;

	private int flavourUnlock3 = 1;
}

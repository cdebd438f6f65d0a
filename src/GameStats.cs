/*
 * Keeps the game's persistent progress flags in PlayerPrefs as the strings "True" and "False":
 * level locks, per-level item locks, two level timers, sound and ad removal. Each getter writes a
 * default when its key is absent and then rereads the stored string, so the first read on a fresh
 * install creates the key. Setters write straight through to PlayerPrefs, and the backing fields
 * only mirror the last value read or written. The unlock methods batch these setters and also
 * write a few decoration keys that have no property here.
 */
using UnityEngine;

public class GameStats : MonoBehaviour
{
	string isLevel2locked;
	string isLevel5TimerStarted;
	string isLevel3locked;
	string isLevel6TimerStarted;
	string isLevel4locked;
	string isLevel5locked;
	string isLevel6locked;
	string isLevel7locked;

	string level1ItemLocked;
	string level2ItemLocked;
	string level3ItemLocked;
	string level4ItemLocked;
	string level5ItemLocked;
	string level6ItemLocked;

	string isSoundOn;

	string adsRemoved;
	/// <summary>
	/// Defaults to "True", so level 2 starts locked; MapScreen compares against the exact string
	/// "False", so any other stored text, including lowercase "false", keeps the level locked.
	/// </summary>
	public string IsLevel2locked
	{
		get
		{
			// Writing the default before reading means HasKey is true for every later read, even
			// if nothing ever calls the setter.
			if (!PlayerPrefs.HasKey("IsLevel2locked"))
			{
				PlayerPrefs.SetString("IsLevel2locked", "True");
			}
			isLevel2locked = PlayerPrefs.GetString("IsLevel2locked");
			return isLevel2locked;
		}

		// The value is stored as given with no check, so callers must pass "True" or "False" for
		// the string comparisons elsewhere to work.
		set
		{
			isLevel2locked = value;
			PlayerPrefs.SetString("IsLevel2locked", value);
		}
	}

	/// <summary>
	/// Unlike the lock flags this defaults to "False", so with no stored key the timer counts as
	/// not started.
	/// </summary>
	public string IsLevel5TimerStarted
	{
		get
		{
			if (!PlayerPrefs.HasKey("IsLevel5TimerStarted"))
			{
				PlayerPrefs.SetString("IsLevel5TimerStarted", "False");
			}
			isLevel5TimerStarted = PlayerPrefs.GetString("IsLevel5TimerStarted");
			return isLevel5TimerStarted;
		}

		set
		{
			isLevel5TimerStarted = value;
			PlayerPrefs.SetString("IsLevel5TimerStarted", value);
		}
	}
	public string IsLevel6TimerStarted
	{
		get
		{
			if (!PlayerPrefs.HasKey("IsLevel6TimerStarted"))
			{
				PlayerPrefs.SetString("IsLevel6TimerStarted", "False");
			}
			isLevel6TimerStarted = PlayerPrefs.GetString("IsLevel6TimerStarted");
			return isLevel6TimerStarted;
		}

		set
		{
			isLevel6TimerStarted = value;
			PlayerPrefs.SetString("IsLevel6TimerStarted", value);
		}
	}
	public string IsLevel3locked
	{
		get
		{
			if (!PlayerPrefs.HasKey("IsLevel3locked"))
			{
				PlayerPrefs.SetString("IsLevel3locked", "True");
			}
			isLevel3locked = PlayerPrefs.GetString("IsLevel3locked");
			return isLevel3locked;
		}

		set
		{
			isLevel3locked = value;
			PlayerPrefs.SetString("IsLevel3locked", value);
		}
	}

	public string IsLevel4locked
	{
		get
		{
			if (!PlayerPrefs.HasKey("IsLevel4locked"))
			{
				PlayerPrefs.SetString("IsLevel4locked", "True");
			}
			isLevel4locked = PlayerPrefs.GetString("IsLevel4locked");
			return isLevel4locked;
		}

		set
		{
			isLevel4locked = value;
			PlayerPrefs.SetString("IsLevel4locked", value);
		}
	}

	public string IsLevel5locked
	{
		get
		{
			
			if (!PlayerPrefs.HasKey("IsLevel5locked"))
			{
				PlayerPrefs.SetString("IsLevel5locked", "True");
			}
			isLevel5locked = PlayerPrefs.GetString("IsLevel5locked");
			return isLevel5locked;
		}

		set
		{
			isLevel5locked = value;
			PlayerPrefs.SetString("IsLevel5locked", value);
		}
	}

	public string IsLevel6locked
	{
		get
		{

			if (!PlayerPrefs.HasKey("IsLevel6locked"))
			{
				PlayerPrefs.SetString("IsLevel6locked", "True");
			}
			isLevel6locked = PlayerPrefs.GetString("IsLevel6locked");
			return isLevel6locked;
		}

		set
		{
			isLevel6locked = value;
			PlayerPrefs.SetString("IsLevel6locked", value);
		}
	}
	public string IsLevel7locked
	{
		get
		{

			if (!PlayerPrefs.HasKey("IsLevel7locked"))
			{
				PlayerPrefs.SetString("IsLevel7locked", "True");
			}
			isLevel7locked = PlayerPrefs.GetString("IsLevel7locked");
			return isLevel7locked;
		}

		set
		{
			isLevel7locked = value;
			PlayerPrefs.SetString("IsLevel7locked", value);
		}
	}

	/// <summary>
	/// Item lock flags for levels 1 to 6 default to "True" like the level locks; none of the unlock
	/// methods below changes them.
	/// </summary>
	public string Level1ItemLocked
	{
		get
		{
			if (!PlayerPrefs.HasKey("Level1ItemLocked"))
			{
				PlayerPrefs.SetString("Level1ItemLocked", "True");
			}
			level1ItemLocked = PlayerPrefs.GetString("Level1ItemLocked");
			return level1ItemLocked;
		}

		set
		{
			level1ItemLocked = value;
			PlayerPrefs.SetString("Level1ItemLocked", value);
		}
	}

	public string Level2ItemLocked
	{
		get
		{
			if (!PlayerPrefs.HasKey("Level2ItemLocked"))
			{
				PlayerPrefs.SetString("Level2ItemLocked", "True");
			}
			level2ItemLocked = PlayerPrefs.GetString("Level2ItemLocked");
			return level2ItemLocked;
		}

		set
		{
			level2ItemLocked = value;
			PlayerPrefs.SetString("Level2ItemLocked", value);
		}
	}

	public string Level3ItemLocked
	{
		get
		{
			if (!PlayerPrefs.HasKey("Level3ItemLocked"))
			{
				PlayerPrefs.SetString("Level3ItemLocked", "True");
			}
			level3ItemLocked = PlayerPrefs.GetString("Level3ItemLocked");
			return level3ItemLocked;
		}

		set
		{
			level3ItemLocked = value;
			PlayerPrefs.SetString("Level3ItemLocked", value);
		}
	}

	public string Level4ItemLocked
	{
		get
		{
			if (!PlayerPrefs.HasKey("Level4ItemLocked"))
			{
				PlayerPrefs.SetString("Level4ItemLocked", "True");
			}
			level4ItemLocked = PlayerPrefs.GetString("Level4ItemLocked");
			return level4ItemLocked;
		}

		set
		{
			level4ItemLocked = value;
			PlayerPrefs.SetString("Level4ItemLocked", value);
		}
	}

	public string Level5ItemLocked
	{
		get
		{
			if (!PlayerPrefs.HasKey("Level5ItemLocked"))
			{
				PlayerPrefs.SetString("Level5ItemLocked", "True");
			}
			level5ItemLocked = PlayerPrefs.GetString("Level5ItemLocked");
			return level5ItemLocked;
		}

		set
		{
			level5ItemLocked = value;
			PlayerPrefs.SetString("Level5ItemLocked", value);
		}
	}

	public string Level6ItemLocked
	{
		get
		{
			if (!PlayerPrefs.HasKey("Level6ItemLocked"))
			{
				PlayerPrefs.SetString("Level6ItemLocked", "True");
			}
			level6ItemLocked = PlayerPrefs.GetString("Level6ItemLocked");
			return level6ItemLocked;
		}

		set
		{
			level6ItemLocked = value;
			PlayerPrefs.SetString("Level6ItemLocked", value);
		}
	}

	/// <summary>
	/// Defaults to "True", so sound is on until something stores another value.
	/// </summary>
	public string IsSoundOn
	{
		get
		{
			if (!PlayerPrefs.HasKey("IsSoundOn"))
			{
				PlayerPrefs.SetString("IsSoundOn", "True");
			}
			isSoundOn = PlayerPrefs.GetString("IsSoundOn");
			return isSoundOn;
		}

		set
		{
			isSoundOn = value;
			PlayerPrefs.SetString("IsSoundOn", value);
		}
	}
	/// <summary>
	/// Defaults to "False"; MapScreen shows interstitials only while this reads exactly "False".
	/// </summary>
	public string AdsRemoved
	{
		get
		{
			if (!PlayerPrefs.HasKey("AdsRemoved"))
			{
				PlayerPrefs.SetString("AdsRemoved", "False");
			}
			adsRemoved = PlayerPrefs.GetString("AdsRemoved");
			return adsRemoved;
		}

		set
		{
			adsRemoved = value;
			PlayerPrefs.SetString("AdsRemoved", value);
		}
	}

	/// <summary>
	/// Stores "False" for the level 2 to 6 lock flags through the setters, so both the mirror
	/// fields and PlayerPrefs change; level 1 has no lock flag to clear.
	/// </summary>
	public void UnlockAllLevels()
	{
		IsLevel2locked = "False";
		
		IsLevel3locked = "False";
		
		IsLevel4locked = "False";
		
		IsLevel5locked = "False";

		IsLevel6locked = "False";
    }

	/// <summary>
	/// Writes "True" under five raw keys rather than through properties, so nothing in this class
	/// reads them back; the literals must match whatever code reads these keys.
	/// </summary>
	public void UnlockAllDecorations()
	{
		PlayerPrefs.SetString("Teddy", "True");
		PlayerPrefs.SetString("HikingBag", "True");
		PlayerPrefs.SetString("Xray", "True");
		PlayerPrefs.SetString("DatePurse", "True");
		PlayerPrefs.SetString("Basket", "True");
    }

	/// <summary>
	/// Repeats the writes of UnlockAllLevels and then UnlockAllDecorations inline instead of
	/// calling them, so a change to either must be copied here to keep the three in step.
	/// </summary>
	public void UnlockEverything()
	{
		IsLevel2locked = "False";
		
		IsLevel3locked = "False";
		
		IsLevel4locked = "False";
		
		IsLevel5locked = "False";
		
		IsLevel6locked = "False";

		PlayerPrefs.SetString("Teddy", "True");
		PlayerPrefs.SetString("HikingBag", "True");
		PlayerPrefs.SetString("Xray", "True");
		PlayerPrefs.SetString("DatePurse", "True");
		PlayerPrefs.SetString("Basket", "True");
	}
}

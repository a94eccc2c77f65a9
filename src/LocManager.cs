/*
 * Looks up fixed texts, audio clip paths and string data in static tables keyed by enum. Clips are
 * loaded through Resources by the looked-up path.
 */
using System.Collections.Generic;
using UnityEngine;

public enum LK
{
	KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH,
}

public enum ClipName
{
	DOMINO_CLICK,
}

public enum LocKeyType
{
	NostrumGems_GAME_BTN,
}

public class LocManager : LMMonoSingleton<LocManager>
{
	private static readonly Dictionary<LK, string> mStrings = new Dictionary<LK, string>
	{
		{ LK.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH, "Not enough coins to sit down" },
	};

	private static readonly Dictionary<ClipName, string> mClipPaths = new Dictionary<ClipName, string>
	{
		{ ClipName.DOMINO_CLICK, "Sound/domino_click" },
	};

	// For NostrumGems_GAME_BTN the data is the button sound's path.
	private static readonly Dictionary<LocKeyType, string> mStringData = new Dictionary<LocKeyType, string>
	{
		{ LocKeyType.NostrumGems_GAME_BTN, "Sound/game_btn" },
	};

	/// <summary>
	/// Indexing the dictionary throws KeyNotFoundException for a key with no entry, and the same
	/// holds in the other two lookups.
	/// </summary>
	public string GetString(LK key)
	{
		return mStrings[key];
	}

	/// <summary>
	/// Resources.Load returns null when no clip exists at the path.
	/// </summary>
	public AudioClip LoadAudioClip(ClipName clipName)
	{
		return Resources.Load<AudioClip>(mClipPaths[clipName]);
	}

	public string GetStringData(LocKeyType key)
	{
		return mStringData[key];
	}
}

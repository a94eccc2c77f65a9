using UnityEngine;

public static class UITools
{
	// The take-coin page of the game being played.
	public static string GetGameUIPath()
	{
		return "UITakeCoinPage";
	}

	public static GameObject LoadUIPageGameObj(string path, bool value)
	{
		return mt.bau(mt.wo, path);
	}
}

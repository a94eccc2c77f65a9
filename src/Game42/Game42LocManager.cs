namespace Game42
{
	internal enum SeCode
	{
		CLICK,
		PLAYER_LAST5S,
		UICLOSE,
	}

	internal class Game42LocManager : LMMonoSingleton<Game42LocManager>
	{
		internal string GetSE_Path(SeCode code)
		{
			return "Sound/Game42/" + code.ToString().ToLowerInvariant();
		}
	}
}

/// <summary>
/// Keeps the local player's coin in a single object created together with the manager.
/// </summary>
public class LocalPlayer
{
	public long coin;
}

public class LoginManager : LMMonoSingleton<LoginManager>
{
	private LocalPlayer mLocalPlayer = new LocalPlayer();

	public LocalPlayer GetLocalPlayer()
	{
		return mLocalPlayer;
	}
}

/*
 * Sends the player's cancel-autoplay and sit-down requests to the game server as named commands.
 */
namespace Game42
{
	internal class UIGame42Root : LMMonoSingleton<UIGame42Root>
	{
		internal void CancelRobot()
		{
			GameServer.Send("CancelAutoPlay");
		}

		internal void hai(int a, int chairId)
		{
			GameServer.Send("SitDown", a.ToString(), chairId.ToString());
		}
	}
}

using UnityEngine;

public class LobbyManager : LMMonoSingleton<LobbyManager>
{
	private ClientProto.SC_CMD_ROOM_ENTER_body mRoomInfo;

	// The server answers the join with the room-enter data; an unknown room gets no answer and the
	// room info stays as it was.
	public void SendJoinRoom(string gameId, string roomId, long value)
	{
		string roomEnter = GameServer.Send("JoinRoom", gameId, roomId, value.ToString());
		if (roomEnter != null)
		{
			mRoomInfo = JsonUtility.FromJson<ClientProto.SC_CMD_ROOM_ENTER_body>(roomEnter);
		}
	}

	public ClientProto.SC_CMD_ROOM_ENTER_body GetRoomInfo()
	{
		return mRoomInfo;
	}
}

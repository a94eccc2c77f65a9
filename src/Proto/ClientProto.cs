/*
 * Serializable room data read from JSON: a seated member, the room's private settings text and the
 * room-enter answer.
 */
using System;

namespace ClientProto
{
	[Serializable]
	public class RoomMember
	{
		public int chair;
		public bool bReady;
		public string id;
		public string name;
		public long jetton;
		public string icon;
	}

	[Serializable]
	public class RoomInfo
	{
		/// <summary>
		/// JSON text that RootForPointGame parses again into DominoProto.FixRoomTexasInfo.
		/// </summary>
		public string fixRoomPrivate;
	}

	[Serializable]
	public class SC_CMD_ROOM_ENTER_body
	{
		public int gameid;
		public RoomInfo roomInfo;
	}
}

/*
 * Serializable GAPLE table data read from JSON: each chair's seat state and hand, and each
 * player's result at the compare. Chip amounts are long values.
 */
using System;

namespace GAPLEProto
{
	[Serializable]
	public class ChairStatus
	{
		public bool isPlaying;
		public bool bIsSet;
		public int charId;
		public string playerid;
		public string playerNickName;
		public long totalJetton;
		public long allPacketJetton;
		public int cardCount;
		public int[] holeCards;
		public int[] notHaveDice;
		public jp playerAction;
		public bool willLobby;
		public bool willStandUp;
	}

	[Serializable]
	public class CmpPlayer
	{
		public int CharId;
		public string playerid;
		public string nickName;
		public long finalJetton;
		public long allPacketJetton;
	}
}

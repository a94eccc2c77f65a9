using System;

namespace DominoProto
{
    // The room's private settings (RoomInfo.fixRoomPrivate, JSON)
    [Serializable]
    public class FixRoomTexasInfo
    {
        public long minGold;        // least coin to sit down
        public long maxGold;        // most coin to take to the table
        public int roomCount;       // seats: 5 or 7
        public long pokerIn;        // 入场底注
    }

    // One seat of a history record
    [Serializable]
    public class hisMemberInfo
    {
        public bool bIsSet;         // false: the seat was empty
        public string nickName;
        public long jetton;
        public long winJetton;
    }

    // A player's compare result for one pot
    [Serializable]
    public class PotCmpRes
    {
        public int potIndex;
        public int pokerType;
        public long winJetton;
    }

    // A player's shown hand at the compare
    [Serializable]
    public class CmpPlayer
    {
        public int pokerType;
        public long winJetton;
    }
}

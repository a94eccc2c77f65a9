/*
 * Gives the point-game scene its warning text and its seat views, one array for the 5-seat layout
 * and one for the 7-seat layout. Room count and entry bet are parsed again on every call from the
 * room info that LobbyManager stored.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    // 场景根: the room's seats, its warning line and the seat last clicked
    public class RootForPointGame : LMMonoSingleton<RootForPointGame>
    {
        [SerializeField] private Text mWarningText;
        [SerializeField] private UIPointPlayer[] mPlayerInfos;      // 5人场
        [SerializeField] private UIPointPlayer[] mPlayerInfos_7;    // 7人场

        public int mCurSitNum;                                      // 当前点击的座位号

        public void ShowWaring(string text)
        {
            mWarningText.gameObject.SetActive(true);
            mWarningText.text = text;
        }

        public int GetRoomCount()
        {
            return GetTexasInfo().roomCount;
        }

        public long GetPokerIn()
        {
            return GetTexasInfo().pokerIn;
        }

        /// <summary>
        /// index must lie within the 5-seat array, and GetPlayerInfos_7 serves the 7-seat array the
        /// same way.
        /// </summary>
        public UIPointPlayer GetPlayerInfos(int index)
        {
            return mPlayerInfos[index];
        }

        public UIPointPlayer GetPlayerInfos_7(int index)
        {
            return mPlayerInfos_7[index];
        }

        /// <summary>
        /// Needs a room-enter answer already stored by LobbyManager.SendJoinRoom, because
        /// roomInfo.roomInfo is read directly.
        /// </summary>
        private DominoProto.FixRoomTexasInfo GetTexasInfo()
        {
            ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomInfo();
            return JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomInfo.roomInfo.fixRoomPrivate);
        }
    }
}

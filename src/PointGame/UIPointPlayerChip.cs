using UnityEngine;

namespace PointGame
{
    // 玩家筹码
    public class UIPointPlayerChip : MonoBehaviour
    {
        // Where the seat's chips move: into the pot or back to the player
        public enum LerpType
        {
            ToPot,
            ToPlayer,
        }
    }
}

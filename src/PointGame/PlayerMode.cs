namespace PointGame
{
    // 玩家模式: seated in the round (game) or looking on (watch)
    public enum PlayerMode
    {
        enPlayerMode_Game,
        enPlayerMode_Watch,
    }
}

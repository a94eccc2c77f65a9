namespace PointGame
{
    // 下注动作; None (0) is the state the resets restore
    public enum BetType
    {
        None = 0,
        Call,
        Raise,
        AllIn,
        Fold,
        Check,
    }
}

namespace Example
{
    /// <summary>
    /// The start: builds each scene object the way the Unity scene would, then runs every job as
    /// the table controller and the player would, printing what the UI shows.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            Game42Jobs.Run();
            RulePageJobs.Run();
            PointGameJobs.Run();
            ChatAndRoomJobs.Run();
            return 0;
        }
    }
}

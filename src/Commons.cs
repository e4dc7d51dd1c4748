namespace Commons
{
    /// <summary>
    /// The scene the "GameLoading" scene goes on to once it has loaded.
    /// </summary>
    public static class GlobalLevel
    {
        public static string SyncLevel;
    }
}

namespace client
{
    /// <summary>
    /// Run restarts the clock at the duration, AddAndRun adds it to the time left, Pause holds the
    /// clock at the duration, PauseAndRun stops the clock for the duration and then resumes it.
    /// </summary>
    public enum CountDownMode
    {
        Run,
        AddAndRun,
        Pause,
        PauseAndRun
    }
}

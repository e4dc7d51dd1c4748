namespace client
{
    /// <summary>
    /// A countdown to show: its seconds and how the clock takes them.
    /// </summary>
    public class CountDown
    {
        public int duration;
        public CountDownMode mode;

        public CountDown(int duration, CountDownMode mode = CountDownMode.Run)
        {
            this.duration = duration;
            this.mode = mode;
        }
    }
}

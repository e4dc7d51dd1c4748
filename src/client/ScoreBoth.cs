namespace client
{
    /// <summary>
    /// The two sides' scores: side 1 (actives) and side 2 (passives).
    /// </summary>
    public class ScoreBoth
    {
        public int actives;
        public int passives;

        public ScoreBoth(int actives, int passives)
        {
            this.actives = actives;
            this.passives = passives;
        }
    }
}

namespace client
{
    /// <summary>
    /// A kill of the hero's, for the private notices (BattleEvent.Notice_Private): how it was made,
    /// the kill streak, the score and the streak's bonus score.
    /// </summary>
    public class PrivateKillNotice
    {
        /// <summary>
        /// Normal (1) and HeadShot (2) are the kill types the server and Commander send.
        /// </summary>
        public enum Type
        {
            Normal = 1,
            HeadShot = 2,
            FirstBlood,
            Blow,
            SuperGod,
            KillMatrix,
            Infection,
            Shield,
            Melee,
            Hunter,
            KillHunter
        }

        public Type killtype;
        public int combokill;
        public int score;
        public int comboscore;
    }
}

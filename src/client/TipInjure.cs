using client.data;

namespace client
{
    /// <summary>
    /// A hit on the hero, for the screen tip (BattleEvent.Game_Tip_Injure): the direction it came
    /// from in degrees around the hero, and its effect code. The static part tells what a hit on
    /// another player shows and sounds like; the effect codes are those Level.AddHitEffect knows:
    /// 0 body blood, 1 head blood, 3 a head hit stopped by armour.
    /// </summary>
    public class TipInjure
    {
        public float dir;
        public int hitEFX;

        public const int BodyBlood = 0;
        public const int HeadBlood = 1;
        public const int HeadBump = 3;

        /// <summary>
        /// Audio table ids of the hit sounds, by effect code.
        /// </summary>
        public const int BodyAudio = 102;
        public const int HeadAudio = 103;
        public const int BumpAudio = 104;

        /// <summary>
        /// Hit part 1 is the head; a head with armour left takes the bump instead of blood.
        /// </summary>
        public static int GetHitEFX(PlayerData data, int hitpart)
        {
            if (hitpart == 1)
            {
                return data.ac > 0 ? HeadBump : HeadBlood;
            }
            return BodyBlood;
        }

        public static int GetAudio(PlayerData data, int hitfire)
        {
            switch (hitfire)
            {
                case HeadBump:
                    return BumpAudio;
                case HeadBlood:
                    return HeadAudio;
                default:
                    return BodyAudio;
            }
        }
    }
}

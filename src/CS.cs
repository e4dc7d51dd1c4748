/// <summary>
/// Text ids by screen: BATTLE for the room and match screens (TextPool.Get), CONCEPT for their
/// titles (TextPool.GetConcept).
/// </summary>
public static class CS
{
    public static class BATTLE
    {
        public const int HALL_DETECTING = 5010;
        public const int RANK_SCORE_INFO = 5011;
        public const int RANK_SCORE = 5012;
        public const int FRIENDSHIP_SCORE_INFO = 5013;
        public const int MATCH_SCORE = 5014;
        public const int MATCH_REMAIN = 5015;
    }

    public static class CONCEPT
    {
        public const int RANK_TITLE = 116;
        public const int FRIENDSHIP_TITLE = 117;
    }
}

/// <summary>
/// Text ids of the callboard and banner messages: red packets, bots joining and leaving a side, and
/// the kick votes (VoteTemplate is the concept id of the first vote reason; the others follow it).
/// </summary>
public static class BoardText
{
    public const int RP_FROM = 5020;
    public const int RP_UP_TOP = 5021;
    public const int RP_GOT = 5022;
    public const int RP_MISSED = 5023;
    public const int ROBOT_JOIN_ALLIANCE = 5024;
    public const int ROBOT_JOIN_REBEL = 5025;
    public const int ROBOT_JOIN_NEUTRAL = 5026;
    public const int ROBOT_QUIT_ALLIANCE = 5027;
    public const int ROBOT_QUIT_REBEL = 5028;
    public const int OB_NO_VOTE = 5029;
    public const int NotMemberNoVote = 5030;
    public const int VoteTemplate = 120;
}

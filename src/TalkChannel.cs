/// <summary>
/// The chat channels: everyone, the clan, a friend, and a player who is not a friend.
/// </summary>
public enum TalkChannel
{
    World,
    Society,
    Friend,
    Whisper
}

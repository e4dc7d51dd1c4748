/// <summary>
/// Text ids the room and match screens show on the callboard.
/// </summary>
public static class CallMsgID
{
    public const int NoRoomSelected = 5000;
    public const int TeamIsFull = 5001;
    public const int WatchCanceled = 5002;
}

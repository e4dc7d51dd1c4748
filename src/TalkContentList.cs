/// <summary>
/// The messages of a chat channel (TalkContentItem rows), oldest first.
/// </summary>
public class TalkContentList : ListComponent<TalkMessage>
{
}

/// <summary>
/// A chat message as the chat lists show it.
/// </summary>
public static class TalkContentItem
{
    /// <summary>
    /// Color of a horn broadcast's text.
    /// </summary>
    const string LabaColor = "#ffd200";

    /// <summary>
    /// The message's text as HTML: its emotions are already &lt;img&gt; tags; a horn broadcast
    /// stands out in its color.
    /// </summary>
    public static string FormContent(TalkMessage msg)
    {
        if (msg.type == 0)
            return msg.content;
        return string.Format("<font color='{0}'>{1}</font>", LabaColor, msg.content);
    }
}

namespace client
{
    /// <summary>
    /// A public message: its text id and the values filled into the text.
    /// </summary>
    public class MessageNotice
    {
        public int msgid;
        public object[] detail;

        public MessageNotice(int msgid, object[] detail)
        {
            this.msgid = msgid;
            this.detail = detail;
        }
    }
}

//观战信息结构
public class ObserverMessage
{
    /// <summary>
    /// Public fields with no checks; any value, including null strings, is accepted.
    /// </summary>
    public int roleid;
    public string rolename;
    public string content;
    public int viplevel;
}

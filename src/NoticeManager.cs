using System;
using System.Collections.Generic;
using com.syvanex.user;
using openau;

/// <summary>
/// The activity notices the game server publishes besides the ones of the config table: the
/// server lists their ids, and their texts are asked when the announcement dialog opens.
/// </summary>
public static class NoticeManager
{
    /// <summary>
    /// The ids the server lists, and the notices whose text arrived, by id.
    /// </summary>
    static readonly List<int> noticeIds = new List<int>();
    public static readonly Dictionary<int, DynamicNotice> dynamicNotices = new Dictionary<int, DynamicNotice>();

    /// <summary>
    /// The notices changed since the dialog last built its list.
    /// </summary>
    static bool changed;

    /// <summary>
    /// A notice's text arrived or a notice was taken away.
    /// </summary>
    public static event Action NoticeLoaded;

    /// <summary>
    /// Asks the texts not loaded yet (all of them when reload); true when the notices changed since
    /// the last call, so the list is to be built again.
    /// </summary>
    public static bool RequestDynmic(bool reload)
    {
        LinkedList<int> ids = new LinkedList<int>();
        foreach (int id in noticeIds)
        {
            if (reload || !dynamicNotices.ContainsKey(id))
                ids.AddLast(id);
        }
        if (ids.Count > 0)
            GsServer.Instance.Send(new CsGetActivityNotice(ids));
        bool rebuild = changed;
        changed = false;
        return rebuild;
    }

    /// <summary>
    /// A new session: the notices of the last one are forgotten.
    /// </summary>
    public static void Response(ServerIDResponse response)
    {
        noticeIds.Clear();
        dynamicNotices.Clear();
        changed = true;
    }

    public static void Response(ScActivityNoticeInfo info)
    {
        noticeIds.Clear();
        noticeIds.AddRange(info.noticeids);
        foreach (int id in new List<int>(dynamicNotices.Keys))
        {
            if (!noticeIds.Contains(id))
                dynamicNotices.Remove(id);
        }
        changed = true;
    }

    public static void Response(ScGetActivityNotice notice)
    {
        dynamicNotices[notice.noticeid] = DynamicNotice.From(notice);
        Loaded();
    }

    public static void Response(ScRemoveActivityNotice remove)
    {
        noticeIds.Remove(remove.noticeid);
        dynamicNotices.Remove(remove.noticeid);
        Loaded();
    }

    static void Loaded()
    {
        changed = true;
        if (NoticeLoaded != null) NoticeLoaded();
    }
}

/*
 * Copies a server activity notice into a local model, then turns that model into an activity board
 * entry whose id is shifted by a fixed offset.
 */
using System;
using System.Xml.Serialization;
using com.syvanex.user;
using com.syvanex.data;

/// <summary>
/// 动态公告数据,通过服务器下发
/// </summary>
public class DynamicNotice
{
    /// <summary>
    /// Offset that ToBoard adds to the notice id, so notice 5 becomes board id 100005.
    /// </summary>
    public const int Start = 100000;


    public int id;

    public String name;

    public String title;

    public String content;

    public int type;

    public int status;

    public int desttime;

    public int weight;

    public static DynamicNotice From(ScGetActivityNotice notice)
    {
        DynamicNotice model = new DynamicNotice();

        model.id = notice.noticeid;

        // The notice title becomes name, and its subtitle becomes title.
        model.name = notice.title;

        model.title = notice.subtitle;

        model.content = notice.content;

        model.type = notice.activitytype;

        model.status = notice.status;

        model.desttime = notice.desttime;

        model.weight = notice.weight;

        return model;
    }

    /// <summary>
    /// Only desttime and weight stay off the board, and status is carried over as state.
    /// </summary>
    public ActivityBoard ToBoard()
    {
        ActivityBoard board = new ActivityBoard();

        board.id = Start + this.id;

        board.name = name;

        board.title = title;

        board.content = content;

        board.type = type;

        board.state = status;

        return board;
    }

}

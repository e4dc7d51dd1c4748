/*
 * Carries an in-fight chat message with the sender's display data: room id, role id, content,
 * name, vip level and month card. marshal writes roomid, roleid, content, name, viplevel,
 * monthcard in that order, with both strings as utf-16, and unmarshal reads them in the same
 * order. Because the two strings sit next to each other, swapping their order on one side only
 * would silently exchange name and content. When processed, the values go to WarTalker.Recv with
 * monthcard passed before viplevel. The value methods compare, hash and print all six fields.
 */
using System;
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.chat
{
public class ScChatMessageInFightWatch : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 852001;

    public int roomid;
    public int roleid;
    public string content;
    public string name;
    public int viplevel;
    public int monthcard;

    public ScChatMessageInFightWatch()
    {
        content = String.Empty;
        // Both strings start empty so Equals and GetHashCode, which call content.Equals,
        // name.Equals and their GetHashCode, work on a freshly created instance.
        name = String.Empty;
    }

    public ScChatMessageInFightWatch(
        int _roomid_,
        int _roleid_,
        string _content_,
        string _name_,
        int _viplevel_,
        int _monthcard_
    )
    {
        roomid = _roomid_;
        roleid = _roleid_;
        content = _content_;
        name = _name_;
        viplevel = _viplevel_;
        monthcard = _monthcard_;
    }

    protected override void process()
    {
		// Argument order here is roomid, roleid, name, content, monthcard, viplevel, which differs
		// from the field and wire order.
		WarTalker.Recv(roomid, roleid,name, content,monthcard, viplevel);
    }

    public override int getType()
    {
        return PROTOCOL_TYPE;
    }

    public bool _validator_()
    {
        return true;
    }

    public override OctetsStream marshal(OctetsStream _os_)
    {
        _os_.marshal(roomid);
        _os_.marshal(roleid);
        _os_.marshal(content, "utf-16");
        _os_.marshal(name, "utf-16");
        _os_.marshal(viplevel);
        _os_.marshal(monthcard);
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        roomid = _os_.unmarshal_int();
        roleid = _os_.unmarshal_int();
        content = _os_.unmarshal_String("utf-16");
        name = _os_.unmarshal_String("utf-16");
        viplevel = _os_.unmarshal_int();
        monthcard = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this)
            return true;
        if (_o1_ is ScChatMessageInFightWatch)
        {
            ScChatMessageInFightWatch _o_ = (ScChatMessageInFightWatch)_o1_;
            if (roomid != _o_.roomid) return false;
            if (roleid != _o_.roleid) return false;
            if (!content.Equals(_o_.content)) return false;
            if (!name.Equals(_o_.name)) return false;
            if (viplevel != _o_.viplevel) return false;
            if (monthcard != _o_.monthcard) return false;
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        int _h_ = 0;
        _h_ += roomid;
        _h_ += roleid;
        _h_ += content.GetHashCode();
        // String hashes and int fields are summed; a roomid of 1 and roleid of 2 give the same
        // contribution as roomid 2 and roleid 1, which only costs a hash collision.
        _h_ += name.GetHashCode();
        _h_ += viplevel;
        _h_ += monthcard;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        _s_.Append(roomid).Append(",");
        _s_.Append(roleid).Append(",");
        _s_.Append("T").Append(content.Length).Append(",");
        // Each string shows as T plus its length, so content "ok" and name "Ann" appear as T2 and
        // T3.
        _s_.Append("T").Append(name.Length).Append(",");
        _s_.Append(viplevel).Append(",");
        _s_.Append(monthcard).Append(",");
        _s_.Append(")");
        return _s_.ToString();
    }

    public class Factory : IFactory
    {
        public Factory()
        {
        }

        public Protocol Create()
        {
            return new ScChatMessageInFightWatch();
        }
    }
}
}

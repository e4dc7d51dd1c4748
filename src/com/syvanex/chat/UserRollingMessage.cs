/*
 * Carries a rolling chat message with the sender's profile: content, role id, name, vip level,
 * month card, icon and rank. marshal writes these seven fields in declaration order with both
 * strings as utf-16, and unmarshal reads them in the same order; content comes first here, unlike
 * the in-fight messages. When processed, the whole message object is handed to
 * TalkManager.Response rather than individual fields. Equals, GetHashCode and ToString use all
 * seven fields.
 */
using System;
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.chat
{
public class UserRollingMessage : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 851973;

    public string content;
    public int roleid;
    public string name;
    public int viplevel;
    public int monthcard;
    public int icon;
    public int rank;

    public UserRollingMessage()
    {
        content = String.Empty;
        // content and name both start empty so the value methods, which call members on them, work
        // on a default instance.
        name = String.Empty;
    }

    public UserRollingMessage(
        string _content_,
        int _roleid_,
        string _name_,
        int _viplevel_,
        int _monthcard_,
        int _icon_,
        int _rank_
    )
    {
        content = _content_;
        roleid = _roleid_;
        name = _name_;
        viplevel = _viplevel_;
        monthcard = _monthcard_;
        icon = _icon_;
        rank = _rank_;
    }

    protected override void process()
    {
        // Passes the message itself, so the receiver reads whichever public fields it needs.
        TalkManager.Response(this);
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
        _os_.marshal(content, "utf-16");
        _os_.marshal(roleid);
        _os_.marshal(name, "utf-16");
        _os_.marshal(viplevel);
        _os_.marshal(monthcard);
        _os_.marshal(icon);
        _os_.marshal(rank);
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        content = _os_.unmarshal_String("utf-16");
        roleid = _os_.unmarshal_int();
        name = _os_.unmarshal_String("utf-16");
        viplevel = _os_.unmarshal_int();
        monthcard = _os_.unmarshal_int();
        icon = _os_.unmarshal_int();
        rank = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this)
            return true;
        if (_o1_ is UserRollingMessage)
        {
            UserRollingMessage _o_ = (UserRollingMessage)_o1_;
            if (!content.Equals(_o_.content)) return false;
            if (roleid != _o_.roleid) return false;
            if (!name.Equals(_o_.name)) return false;
            if (viplevel != _o_.viplevel) return false;
            if (monthcard != _o_.monthcard) return false;
            if (icon != _o_.icon) return false;
            if (rank != _o_.rank) return false;
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        int _h_ = 0;
        // Sums the two string hashes and the five ints; equal instances therefore always produce
        // the same sum.
        _h_ += content.GetHashCode();
        _h_ += roleid;
        _h_ += name.GetHashCode();
        _h_ += viplevel;
        _h_ += monthcard;
        _h_ += icon;
        _h_ += rank;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        // Strings appear only as T plus their length, e.g. content "hello" becomes T5.
        _s_.Append("T").Append(content.Length).Append(",");
        _s_.Append(roleid).Append(",");
        _s_.Append("T").Append(name.Length).Append(",");
        _s_.Append(viplevel).Append(",");
        _s_.Append(monthcard).Append(",");
        _s_.Append(icon).Append(",");
        _s_.Append(rank).Append(",");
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
            return new UserRollingMessage();
        }
    }
}
}

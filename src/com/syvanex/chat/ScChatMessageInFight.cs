/*
 * Carries one in-fight chat message made of a room id, a sender role id, text content and a target
 * int. marshal writes the four fields in the order roomid, roleid, content, target, with content
 * as a utf-16 string. unmarshal reads them back in exactly that order, so a change to one method
 * must be mirrored in the other. When processed, the fields go to WarTalker.Recv, which takes
 * target before roleid. Equals, GetHashCode and ToString all cover the same four fields.
 */
using System;
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.chat
{
public class ScChatMessageInFight : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 852000;

    public int roomid;
    public int roleid;
    public string content;
    public int target;

    public ScChatMessageInFight()
    {
        // Starting content as an empty string lets Equals, GetHashCode and ToString call members
        // on it for an instance made by the Factory.
        content = String.Empty;
    }

    public ScChatMessageInFight(
        int _roomid_,
        int _roleid_,
        string _content_,
        int _target_
    )
    {
        roomid = _roomid_;
        roleid = _roleid_;
        content = _content_;
        target = _target_;
    }

    protected override void process()
    {
		WarTalker.Recv(roomid, target, roleid, content);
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
        _os_.marshal(target);
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        roomid = _os_.unmarshal_int();
        roleid = _os_.unmarshal_int();
        content = _os_.unmarshal_String("utf-16");
        target = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this)
            return true;
        if (_o1_ is ScChatMessageInFight)
        {
            ScChatMessageInFight _o_ = (ScChatMessageInFight)_o1_;
            if (roomid != _o_.roomid) return false;
            if (roleid != _o_.roleid) return false;
            if (!content.Equals(_o_.content)) return false;
            if (target != _o_.target) return false;
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        int _h_ = 0;
        _h_ += roomid;
        _h_ += roleid;
        // Adds the ints and the content hash, so instances that are equal field by field hash
        // alike; for example roomid 3, roleid 5 and target 2 add 10 to the content hash.
        _h_ += content.GetHashCode();
        _h_ += target;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        _s_.Append(roomid).Append(",");
        _s_.Append(roleid).Append(",");
        // Shows T and the content length instead of the text, so "hi" prints as T2 and the whole
        // result reads (3,5,T2,2,).
        _s_.Append("T").Append(content.Length).Append(",");
        _s_.Append(target).Append(",");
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
            return new ScChatMessageInFight();
        }
    }
}
}

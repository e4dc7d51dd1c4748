/*
 * Carries one message tied to a friend id and an int time, and converts it to and from an
 * OctetsStream for transfer. marshal writes friendid, time, then the text as a UTF-16 string, and
 * unmarshal must read them back in that same order. Equality and hashing cover all three fields.
 */
namespace com.syvanex.friend
{
using System;
using System.Text;
using com.syvanex.io;


public class FriendMessage : com.syvanex.io.Marshal
{
	public int friendid;
	public int time;
	public string message;

    public FriendMessage()
    {
// Starts as empty rather than null so Equals, GetHashCode and ToString can call methods on message
// before any data is read.
message = System.String.Empty;

    }

    public FriendMessage(int _friendid_, int _time_, string _message_)
    {
	friendid = _friendid_;
	time = _time_;
	message = _message_;
    }

    public bool _validator_()
    {

	return true;
    }
    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
	_os_.marshal(friendid);
	_os_.marshal(time);
	_os_.marshal(message, "utf-16");

	return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
       friendid = _os_.unmarshal_int();
       time = _os_.unmarshal_int();
       message = _os_.unmarshal_String("utf-16");

	return _os_;
    }

    public override bool Equals(object _o1_)
    {
	if (_o1_ == this) return true;
	if (_o1_ is FriendMessage)
	{
		FriendMessage _o_ = (FriendMessage)_o1_;
		if (friendid != _o_.friendid) return false;
		if (time != _o_.time) return false;
		if (!message.Equals(_o_.message)) return false;
		return true;
	}
	return false;
    }

    public override int GetHashCode()
    {
	int _h_ = 0;
	_h_ += friendid;
	_h_ += time;
	_h_ += message.GetHashCode();
	return _h_;
    }

    public override string ToString()
    {
	StringBuilder _sb_ = new StringBuilder();
	_sb_.Append("(");
	_sb_.Append(friendid).Append(",");
	_sb_.Append(time).Append(",");
	// Prints only the text length with a T prefix, so the text "hi" appears as T2.
	_sb_.Append("T").Append(message.Length).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
    }

}
}// namespace com.syvanex.friend

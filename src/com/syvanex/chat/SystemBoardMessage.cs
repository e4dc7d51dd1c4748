/*
 * Carries a single utf-16 text for a system board. Marshalling writes and reads only content. When
 * processed, it passes content to Callboard.Show. Equality and hashing depend on content alone.
 */
using System;
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.chat
{
public class SystemBoardMessage : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 851976;

    public string content;

    public SystemBoardMessage()
    {
        // An empty default keeps content.Equals and content.GetHashCode usable before unmarshal
        // fills the field.
        content = String.Empty;
    }

    public SystemBoardMessage(
        string _content_
    )
    {
        content = _content_;
    }

    protected override void process()
    {
        Callboard.Show(content);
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
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        content = _os_.unmarshal_String("utf-16");
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this)
            return true;
        if (_o1_ is SystemBoardMessage)
        {
            SystemBoardMessage _o_ = (SystemBoardMessage)_o1_;
            if (!content.Equals(_o_.content)) return false;
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        int _h_ = 0;
        _h_ += content.GetHashCode();
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        // Prints T and the length instead of the text, so a 12-character message prints as (T12,).
        _s_.Append("T").Append(content.Length).Append(",");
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
            return new SystemBoardMessage();
        }
    }
}
}

/*
 * A message carrying a message type, a text id and a list of string arguments; when process runs
 * on a received instance, it passes itself whole to ClientManager.Message. On the wire the two
 * ints come first, then the argument count as a compact uint32, then each argument as a UTF-16
 * string.
 */
using System;
using xio;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using com.syvanex.io;

namespace com.syvanex.generial
{
    public class ScMessage : Protocol
    {
        /// <summary>
        /// The list is created here because unmarshal adds to it rather than replacing it.
        /// </summary>
        public ScMessage()
        {
            this.args = new List<string>();
        }

        /// <summary>
        /// Keeps the caller's list itself, so later changes to that list show up in this message.
        /// </summary>
        public ScMessage( int _messagetype_,int _textid_,List<string> _args_ )
        {
            messagetype = _messagetype_;
            textid = _textid_;
            args = _args_;
            
        }

	override protected void process()
        {
            ClientManager.Message(this);
        }

	override public int getType()
        {
            return PROTOCOL_TYPE;
        }

        #region ICloneable 成员

        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.messagetype);
            _os_.marshal(this.textid);
            // The count is written before the items so the reader knows how many strings follow.
            // For args ["a","b"] the stream holds the count 2, then two strings.
            _os_.compact_uint32(args.Count);
            foreach (string _v_ in this.args)
            {
                _os_.marshal(_v_, "utf-16");
            }
            return _os_;
        }

	public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.messagetype = _os_.unmarshal_int();
            this.textid = _os_.unmarshal_int();
            // Counts down from the decoded count. A count of 0 adds nothing, and items are
            // appended after whatever the list already held.
            for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
            {
                String _v_;
                _v_ = _os_.unmarshal_String("utf-16");
                this.args.Add(_v_);
            }
            return _os_;
        }

	public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            else if (_o1_ is ScMessage)
            {
                ScMessage _o_ = (ScMessage)_o1_;
                if (this.messagetype != _o_.messagetype) return false;
                if (this.textid != _o_.textid) return false;
                // List does not override Equals, so this compares list references, not contents.
                if (!this.args.Equals(_o_.args)) return false;
                return true;
            }
            return false;
        }

	public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.messagetype;
            _h_ += this.textid;
            _h_ += this.args.GetHashCode();
            return _h_;
        }

	public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.messagetype).Append(",");
            _sb_.Append(this.textid).Append(",");
            // Appending the list prints its type name, not its items.
            _sb_.Append(this.args).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }    

        public class Factory : IFactory
        {
            public Factory()
            {
            }

	    public Protocol Create()
            {
                return new ScMessage();
            }
        }
        #endregion
        public const int PROTOCOL_TYPE = 720897;

	public int messagetype;
	public int textid;
	public List< String > args;
    }
}

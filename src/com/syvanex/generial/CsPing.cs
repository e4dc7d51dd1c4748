/*
 * A message with no fields: marshal and unmarshal leave the stream untouched, so only its type,
 * PROTOCOL_TYPE, carries meaning, and process does nothing when one is received. Since there is no
 * state, every CsPing equals every other, hashes to 0, compares as 0 and prints as "()".
 */
using System;
using xio;
using System.Text;
using System.Net.Sockets;
using com.syvanex.io;

namespace com.syvanex.generial
{
    public class CsPing : Protocol
    {
        public CsPing()
        {
            {}
        }

	override protected void process()
        {
   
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
            return _os_;
        }

	public override OctetsStream unmarshal(OctetsStream _os_)
        {
            return _os_;
        }

	public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            else if (_o1_ is CsPing)
            {
                return true;
            }
            return false;
        }

	public override int GetHashCode()
        {
            int _h_ = 0;
            return _h_;
        }

	public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(")");
            return _sb_.ToString();
        }
   
        public int CompareTo(CsPing _o_)
        {
            // With nothing to compare, every pair of instances orders as equal.
            if (_o_ == this) return 0;
            int _c_ = 0;
            return _c_;
        }        

        /// <summary>
        /// Creates blank instances; with no fields, a blank instance is already complete.
        /// </summary>
        public class Factory : IFactory
        {
            public Factory()
            {
   
            }

	    public Protocol Create()
            {
                return new CsPing();
            }
        }
        #endregion
        public const int PROTOCOL_TYPE = 720899;
    }
}

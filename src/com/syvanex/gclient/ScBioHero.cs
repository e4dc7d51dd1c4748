/*
 * Sends a list of hero ints as a length-prefixed sequence and hands the decoded message to
 * ClientManager.Response. marshal writes the count with compact_uint32 and then each int.
 * unmarshal reads that count and loops that many times, appending each int.
 */
using System.Collections.Generic;

namespace com.syvanex.gclient
{
	public class ScBioHero : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441970;

		public List<int> heros;

		public ScBioHero()
		{
			// Starts empty so that unmarshal has a list to append to.
			this.heros = new global::System.Collections.Generic.List<int>();
		}

		public ScBioHero(System.Collections.Generic.List<int> _heros_)
		{
			this.heros = _heros_;
		}

		protected override void process()
		{
            global::ClientManager.Response(this);
		}

		public override int getType()
		{
			return 1441970;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Count goes first so the reader knows how many ints follow: [3,7] is written as 2,
			// then 3, then 7.
			_os_.compact_uint32(this.heros.Count);
			foreach (int _v_ in this.heros) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Counts down from the decoded length, and a count of zero leaves the list untouched.
			// Items are added after anything heros already holds, so decoding twice into one
			// instance accumulates entries.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
				int _v_;
				_v_ = _os_.unmarshal_int();
				this.heros.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;

			if (_o1_ is global::com.syvanex.gclient.ScBioHero) {
				global::com.syvanex.gclient.ScBioHero _o_ = (global::com.syvanex.gclient.ScBioHero)_o1_;
				if (!heros.Equals(_o_.heros)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.heros.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.heros).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create() { return new global::com.syvanex.gclient.ScBioHero(); }
		}
	}

}

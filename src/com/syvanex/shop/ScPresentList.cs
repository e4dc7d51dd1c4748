/*
 * Message holding a linked list of PresentInfo entries, serialized as a compact count followed by
 * each entry in list order. Unmarshal appends decoded entries to the current list, so it relies on
 * the empty list the default constructor and Factory supply. process passes the object to
 * GiftManager.Response.
 */
using System;
namespace com.syvanex.shop
{
	public class ScPresentList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048634;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScPresentList();
			}
		}
		public System.Collections.Generic.LinkedList<com.syvanex.shop.PresentInfo> presents;
		public ScPresentList()
		{
			this.presents = new System.Collections.Generic.LinkedList<com.syvanex.shop.PresentInfo>();
		}
		public ScPresentList(System.Collections.Generic.LinkedList<com.syvanex.shop.PresentInfo> _presents_)
		{
			this.presents = _presents_;
		}
		protected override void process()
		{
			GiftManager.Response(this);
		}
		public override int getType()
		{
			return 1048634;
		}
		public bool _validator_()
		{
			// Stops at the first entry whose own check fails; an empty list passes.
			using (System.Collections.Generic.LinkedList<com.syvanex.shop.PresentInfo>.Enumerator enumerator = this.presents.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					com.syvanex.shop.PresentInfo _v_ = enumerator.Current;
					if (!_v_._validator_())
					{
						return false;
					}
				}
			}
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Count goes first so unmarshal knows how many entries follow.
			_os_.compact_uint32(this.presents.Count);
			using (System.Collections.Generic.LinkedList<com.syvanex.shop.PresentInfo>.Enumerator enumerator = this.presents.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					com.syvanex.shop.PresentInfo _v_ = enumerator.Current;
					_os_.marshal(_v_);
				}
			}
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// A count of zero skips the loop and leaves the list as it was.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; _size_--)
			{
				com.syvanex.shop.PresentInfo _v_ = new com.syvanex.shop.PresentInfo();
				_v_.unmarshal(_os_);
				this.presents.AddLast(_v_);
			}
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScPresentList)
			{
				com.syvanex.shop.ScPresentList _o_ = (com.syvanex.shop.ScPresentList)_o1_;
				// LinkedList keeps reference Equals, so two messages with identical entries in
				// separate lists compare unequal.
				return this.presents.Equals(_o_.presents);
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.presents.GetHashCode();
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Appends the list object's ToString, which for LinkedList is its type name rather
			// than the entries.
			_sb_.Append(this.presents).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}

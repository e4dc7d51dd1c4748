/*
 * Carries a status int and a list of ints. It serialises status first, then the list as a compact
 * count followed by each element, and hands the whole message to RechargeManager.Response in
 * process. The default constructor, used by the nested Factory, allocates the empty list that
 * unmarshal appends into.
 */
using System;
using System.Collections.Generic;
using xio;
namespace com
{
	namespace syvanex
	{
		namespace shop
		{
			public class ScFirstAddCashSync : Protocol
			{
				public const int PROTOCOL_TYPE = 1048602;
				public int status;
				public System.Collections.Generic.List<int> used;
				public ScFirstAddCashSync()
				{
					// unmarshal only calls Add on this list, so the list must exist before
					// decoding starts.
					used = new System.Collections.Generic.List<int>();
				}
				public ScFirstAddCashSync(int _status_, System.Collections.Generic.List<int> _used_)
				{
					status = _status_;
					// Stores the caller's list itself, so any later changes the caller makes show
					// up in this message.
					used = _used_;
				}
				protected override void process()
				{
					RechargeManager.Response(this);
				}
				
				public override int getType()
				{
					return PROTOCOL_TYPE;
				}
				
				public bool _validator_()
				{
					return true;
				}
				
				public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
				{
					_os_.marshal(status);
					// For used = [3, 7] the stream gets status, then the compact count 2, then 3
					// and 7 as plain ints.
					_os_.compact_uint32(used.Count);
					foreach (int _v_ in used)
					{
						_os_.marshal(_v_);
					}
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					status = _os_.unmarshal_int();
					// Counts down from the decoded length, so a length of 0 adds nothing. Items
					// are appended after any already in the list, so decoding twice into one
					// instance doubles them.
					for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
					{
						int _v_ = 0;
						_v_ = _os_.unmarshal_int();
						used.Add(_v_);
					}
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScFirstAddCashSync)
					{
						ScFirstAddCashSync _o_ = (ScFirstAddCashSync)_o1_;
						if (status != _o_.status) return false;
						if (!used.Equals(_o_.used)) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					_h_ += status;
					_h_ += used.GetHashCode();
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					_sb_.Append(status).Append(",");
					// StringBuilder.Append(object) uses the list's own ToString. For List<int>
					// that gives the type name, not the elements.
					_sb_.Append(used).Append(",");
					_sb_.Append(")");
					return _sb_.ToString();
				}
				
				public class Factory : com.syvanex.io.IFactory
				{
					public Factory()
					{
					}
					
					public Protocol Create()
					{
						return new ScFirstAddCashSync();
					}
				}
				
			}
		}
	}
}

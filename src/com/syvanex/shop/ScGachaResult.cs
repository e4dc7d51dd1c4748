/*
 * Holds two int lists, gachas and status, and serialises each as a compact count followed by its
 * elements, gachas first. process gives the whole message to ActivityManager.Response. The default
 * constructor, which the nested Factory calls, allocates both empty lists that unmarshal appends
 * to, so decoding relies on an instance built that way.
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
			public class ScGachaResult : Protocol
			{
				public const int PROTOCOL_TYPE = 1048649;
				public System.Collections.Generic.List<int> gachas;
				public System.Collections.Generic.List<int> status;
				public ScGachaResult()
				{
					gachas = new System.Collections.Generic.List<int>();
					status = new System.Collections.Generic.List<int>();
				}
				/// <summary>
				/// Keeps the two given lists by reference. Nothing here checks that they are
				/// non-null or of equal length.
				/// </summary>
				public ScGachaResult(System.Collections.Generic.List<int> _gachas_, System.Collections.Generic.List<int> _status_)
				{
					gachas = _gachas_;
					status = _status_;
				}
				protected override void process()
				{
					ActivityManager.Response(this);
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
					// gachas [5, 6] and status [1] write: count 2, 5, 6, count 1, 1. Each list
					// carries its own count, so their lengths may differ.
					_os_.compact_uint32(gachas.Count);
					foreach (int _v_ in gachas)
					{
						_os_.marshal(_v_);
					}
					_os_.compact_uint32(status.Count);
					foreach (int _v_ in status)
					{
						_os_.marshal(_v_);
					}
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					// Each loop reads its own count before its items, so swapping the loops would
					// mix up the fields. A count of 0 skips the loop.
					for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
					{
						int _v_ = 0;
						_v_ = _os_.unmarshal_int();
						// Adds after any items already present, so decoding into a reused instance
						// keeps the old items too.
						gachas.Add(_v_);
					}
					for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
					{
						int _v_ = 0;
						_v_ = _os_.unmarshal_int();
						status.Add(_v_);
					}
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScGachaResult)
					{
						ScGachaResult _o_ = (ScGachaResult)_o1_;
						if (!gachas.Equals(_o_.gachas)) return false;
						if (!status.Equals(_o_.status)) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					_h_ += gachas.GetHashCode();
					_h_ += status.GetHashCode();
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					// Appending a list calls its ToString, which for List<int> yields the type
					// name rather than the numbers.
					_sb_.Append(gachas).Append(",");
					_sb_.Append(status).Append(",");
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
						return new ScGachaResult();
					}
				}
				
			}
		}
	}
}

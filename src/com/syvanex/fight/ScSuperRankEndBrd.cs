/*
 * Announces the end of a ranking round: a map of int keys to Property records for the winners, a
 * win point value, and an item id with an item time. On the wire the winners map comes first as a
 * compact count plus key/Property pairs, followed by the three ints. unmarshal reads them in that
 * order, and process forwards the result to FightManager.Response.
 */
using System;
using System.Collections.Generic;

using com.syvanex.fight;
using xio;
using com.syvanex.io;
using com.syvanex.user;

namespace com.syvanex.fight
{
	public class ScSuperRankEndBrd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245266;

		public System.Collections.Generic.Dictionary<int, com.syvanex.user.Property> winners;
		public int winpoint;
		public int itemid;
		public int itemtime;

		public ScSuperRankEndBrd()
		{
			// Allocated so unmarshal has a map to add to; winpoint, itemid and itemtime start at
			// zero.
			winners = new System.Collections.Generic.Dictionary<int, com.syvanex.user.Property>();
		}


		public ScSuperRankEndBrd(System.Collections.Generic.Dictionary<int, com.syvanex.user.Property> _winners_,int _winpoint_,int _itemid_,int _itemtime_)
		{
			winners = _winners_;
			winpoint = _winpoint_;
			itemid = _itemid_;
			itemtime = _itemtime_;
		}

		protected override void process()
		{
			FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245266;
		}

		public bool _validator_()
		{
			foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.user.Property> _e_ in winners)
				if (!_e_.Value._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.compact_uint32(winners.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.user.Property> _e_ in winners)
			{
				_os_.marshal(_e_.Key);
				// Each Property follows its key directly and is encoded by its own marshal, so
				// unmarshal must call Property.unmarshal at the same point in the stream.
				_os_.marshal(_e_.Value);
			}
			_os_.marshal(winpoint);
			_os_.marshal(itemid);
			_os_.marshal(itemtime);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			{
				int size = _os_.uncompact_uint32();
				for (; size > 0; --size)
				{
					int _k_;
					// A new Property is created per entry, so each key gets its own object.
					com.syvanex.user.Property _v_ = new com.syvanex.user.Property();
					_k_ = _os_.unmarshal_int();
					_v_.unmarshal(_os_);
					// Add throws ArgumentException if a key repeats within the stream.
					winners.Add(_k_, _v_);
				}
			}
			winpoint = _os_.unmarshal_int();
			itemid = _os_.unmarshal_int();
			itemtime = _os_.unmarshal_int();
			return _os_;
		}


		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSuperRankEndBrd)
			{
				ScSuperRankEndBrd _o_ = (ScSuperRankEndBrd)_o1_;
				if (!winners.Equals(_o_.winners)) return false;
				if (winpoint != _o_.winpoint) return false;
				if (itemid != _o_.itemid) return false;
				if (itemtime != _o_.itemtime) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += winners.GetHashCode();
			_h_ += winpoint;
			_h_ += itemid;
			_h_ += itemtime;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(winners).Append(",");
			_sb_.Append(winpoint).Append(",");
			_sb_.Append(itemid).Append(",");
			_sb_.Append(itemtime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSuperRankEndBrd();
			}
		}
	}
}

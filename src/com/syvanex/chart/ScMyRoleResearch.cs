/*
 * Packs times, position and pageindex into a protocol message. marshal writes the three ints to an
 * OctetsStream and unmarshal reads them back in the same sequence. process forwards the object to
 * UserManager.Response, and Equals, GetHashCode and CompareTo all compare or combine the three
 * fields in one fixed order.
 */
using System.Text;
using com.syvanex.io;
using com.syvanex.chart;

namespace com.syvanex.chart
{
	public class ScMyRoleResearch : xio.Protocol
	{
		/// <summary>
		/// Reported by getType; marshal writes only the fields, not this number.
		/// </summary>
		public const int PROTOCOL_TYPE = 2752526;

		public int times;
		public int position;
		public int pageindex;

		public ScMyRoleResearch()
		{
		}

		public ScMyRoleResearch(int _times_, int _position_, int _pageindex_)
		{
			times = _times_;
			position = _position_;
			pageindex = _pageindex_;
		}

		protected override void process()
		{
			UserManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			// No rule applies to times, position or pageindex, so this returns true for any
			// values.
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(times);
			_os_.marshal(position);
			_os_.marshal(pageindex);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// This read order mirrors marshal; reordering either side alone would shift every
			// value.
			times = _os_.unmarshal_int();
			position = _os_.unmarshal_int();
			pageindex = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;

			if (_o1_ is ScMyRoleResearch)
			{
				ScMyRoleResearch _o_ = (ScMyRoleResearch)_o1_;
				if (times != _o_.times) return false;
				if (position != _o_.position) return false;
				if (pageindex != _o_.pageindex) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash sums the three fields, so equal objects share a hash. Different triples
			// with the same total, such as (2,0,5) and (0,5,2), collide.
			_h_ += times;
			_h_ += position;
			_h_ += pageindex;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(times).Append(",");
			_s_.Append(position).Append(",");
			_s_.Append(pageindex).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public int CompareTo(ScMyRoleResearch _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// times decides first, then position, then pageindex. Two objects with identical
			// fields fall through to 0.
			_c_ = times - _o_.times;
			if (0 != _c_) return _c_;
			_c_ = position - _o_.position;
			if (0 != _c_) return _c_;
			_c_ = pageindex - _o_.pageindex;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScMyRoleResearch();
			}
		}
	}
}

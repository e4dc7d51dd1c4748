/*
 * Carries one page of RoleRaceInfo entries together with pages and pageindex. marshal writes the
 * two ints, the number of entries, and then every entry in list order. unmarshal reads the same
 * layout back, appending entries to data. process forwards the object to UserManager.Response, and
 * _validator_ succeeds only when all entries validate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;
using com.syvanex.chart;

namespace com.syvanex.chart
{
	public class ScRoleRaceChart : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2752531;

		public int pages;
		public int pageindex;
		public LinkedList<RoleRaceInfo> data;

		public ScRoleRaceChart()
		{
			// unmarshal adds entries to data rather than creating it, so this list must exist
			// before reading.
			data = new LinkedList<RoleRaceInfo>();
		}

		public ScRoleRaceChart(int _pages_, int _pageindex_, LinkedList<RoleRaceInfo> _data_)
		{
			pages = _pages_;
			pageindex = _pageindex_;
			// Stores the given list itself, so the message and the caller share one list object.
			data = _data_;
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
			// An empty list validates. Otherwise the first failing RoleRaceInfo makes the whole
			// message fail.
			foreach (RoleRaceInfo _v_ in data)
				if (!_v_._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(pages);
			_os_.marshal(pageindex);
			// For two entries this writes the count 2 and then both entries, after pages and
			// pageindex.
			_os_.compact_uint32(data.Count);
			foreach (RoleRaceInfo _v_ in data)
				_os_.marshal(_v_);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			pages = _os_.unmarshal_int();
			pageindex = _os_.unmarshal_int();
			{
				// The loop counts down from the read count and stops at zero. A count of 0 or less
				// skips it.
				for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
				{
					RoleRaceInfo _v_ = new RoleRaceInfo();
					_v_.unmarshal(_os_);
					// New entries go after any already present, in the order they were read.
					data.AddLast(_v_);
				}
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;

			if (_o1_ is ScRoleRaceChart)
			{
				ScRoleRaceChart _o_ = (ScRoleRaceChart)_o1_;
				if (pages != _o_.pages) return false;
				if (pageindex != _o_.pageindex) return false;
				if (!data.Equals(_o_.data)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += pages;
			_h_ += pageindex;
			_h_ += data.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(pages).Append(",");
			_s_.Append(pageindex).Append(",");
			_s_.Append(data).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				// Factory output starts with an empty list and zero ints, which unmarshal then
				// fills.
				return new ScRoleRaceChart();
			}
		}
	}
}

/*
 * Carries one page of weekly kill chart entries: a page count, a page index and a list of
 * WeekKillInfo records. Encoding and decoding walk the fields in the same order: the two ints
 * first, then a compact record count, then each record. A change to one side must be mirrored in
 * the other. process passes the decoded message to UserManager.Response, and Factory builds the
 * empty instance that unmarshal fills.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.chart
{
	public class ScWeekKillChart : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2752514; //0x2A0002
        public int pages;
        public int pageindex;
        public LinkedList<WeekKillInfo> data;

		public ScWeekKillChart() 
		{
			this.data = new LinkedList<WeekKillInfo>();
		}
		public ScWeekKillChart(int _pages_, int _pageindex_, LinkedList<WeekKillInfo> _data_) 
		{		
            this.pages = _pages_;
            this.pageindex = _pageindex_;
			this.data = _data_;
		}

		protected override void process()
		{
			UserManager.Response(this); 
		}

  		public override int getType() 
  		{
			return PROTOCOL_TYPE;
		}
		
		/// <summary>
		/// Returns false as soon as one record fails its own check; with no records it returns
		/// true.
		/// </summary>
		public bool _validator_()
		{
            foreach (WeekKillInfo _v_ in data)
            {
                if (!_v_._validator_()) return false;
            }
			return true;
		}
			
		public override OctetsStream marshal( OctetsStream _os_ )	
		{
            _os_.marshal(pages);
            _os_.marshal(pageindex);
			// Writing the length ahead of the items lets the reader rebuild exactly this many
			// WeekKillInfo entries.
			_os_.compact_uint32(data.Count);
			foreach (WeekKillInfo _v_ in data)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream  unmarshal( OctetsStream _os_ ) 		
		{
			pages = _os_.unmarshal_int();
			pageindex = _os_.unmarshal_int();
			{
				int size = _os_.uncompact_uint32();
				// For a count of 3 the loop runs with size 3, 2 and 1 and stops at 0, so it reads
				// three records. Each record goes to the end of data, which keeps the order they
				// were written in.
				while (size-- > 0 )
				{
					WeekKillInfo _v_ = new WeekKillInfo();
					_v_.unmarshal(_os_);
					data.AddLast(_v_);
				}
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) {
return true;
}
else if (_o1_ is ScWeekKillChart) {
				ScWeekKillChart _o_ = (ScWeekKillChart)_o1_;
				if (!pages.Equals(_o_.pages)) return false;
				if (!pageindex.Equals(_o_.pageindex)) return false;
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
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(pages).Append(",");
			_sb_.Append(pageindex).Append(",");
			_sb_.Append(data).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory 
		{ 
            public Factory() 
            {
            }
			public xio.Protocol Create() 
			{ 
				return new ScWeekKillChart();
			}	
		}
	}
}

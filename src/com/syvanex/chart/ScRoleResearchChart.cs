/*
 * Carries one page of role research chart entries: a page count, the current page index and a list
 * of RoleResearchInfo records. marshal writes the two ints, then a compact count, then each record
 * in list order, and unmarshal reads them back in that same order, so both methods must change
 * together. process hands a decoded message to UserManager.Response, and Factory supplies the
 * empty instance that decoding fills.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.chart
{
	public class ScRoleResearchChart : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2752525; //0x2A000D
        public int pages;
        public int pageindex;
        public LinkedList<RoleResearchInfo> data;

		public ScRoleResearchChart() 
		{
			this.data = new LinkedList<RoleResearchInfo>();
		}
		public ScRoleResearchChart(int _pages_, int _pageindex_, LinkedList<RoleResearchInfo> _data_) 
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
		/// Checks every record in list order and stops at the first one whose own validator fails;
		/// an empty list passes.
		/// </summary>
		public bool _validator_()
		{
            foreach (RoleResearchInfo _v_ in data)
            {
                if (!_v_._validator_()) return false;
            }
			return true;
		}
			
		public override OctetsStream marshal( OctetsStream _os_ )	
		{
            _os_.marshal(pages);
            _os_.marshal(pageindex);
			// The count goes ahead of the records so that unmarshal knows how many records to read
			// back.
			_os_.compact_uint32(data.Count);
			foreach (RoleResearchInfo _v_ in data)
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
				// Post-decrement runs the body exactly size times, so a count of zero reads
				// nothing. Records are appended to whatever data already holds, and data starts
				// empty on a Factory-made instance.
				while (size-- > 0 )
				{
					RoleResearchInfo _v_ = new RoleResearchInfo();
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
else if (_o1_ is ScRoleResearchChart) {
				ScRoleResearchChart _o_ = (ScRoleResearchChart)_o1_;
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
				return new ScRoleResearchChart();
			}	
		}
	}
}

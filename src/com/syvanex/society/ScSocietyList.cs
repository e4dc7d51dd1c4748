/*
 * Carries one page of society summaries: the page index, the total page count and a linked list of
 * SocietyBriefInfo entries. marshal writes the two ints, a compact count and then each entry.
 * unmarshal reads them back in that order into new entries appended to the existing list, and
 * process passes the result to SocietyManager.Response.
 */
namespace com.syvanex.society
{
	public class ScSocietyList : xio.Protocol 
	{
		/// <summary>
		/// 20 &lt;&lt; 16 is 1310720, plus 22 gives 1310742, the value getType returns.
		/// </summary>
		public const int PROTOCOL_TYPE = (20 << 16) + 22;

		public ScSocietyList()
		{
			// Starts with an empty list because unmarshal appends to whatever list is held instead
			// of replacing it.
			this.societylist = new System.Collections.Generic.LinkedList<com.syvanex.society.SocietyBriefInfo>();
		}
		
		public ScSocietyList(
			int _pageindex_,
			int _totalpage_,
			System.Collections.Generic.LinkedList<com.syvanex.society.SocietyBriefInfo> _societylist_
		)
		{
			this.pageindex = _pageindex_;
			this.totalpage = _totalpage_;
			this.societylist = _societylist_;
		}
		
		protected override void process() 
		{
			SocietyManager.Response( this );
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public int pageindex; // 第几页
		public int totalpage; // 总页数
		public System.Collections.Generic.LinkedList<com.syvanex.society.SocietyBriefInfo> societylist; // 社团列表

		/// <summary>
		/// Fails at the first entry whose own _validator_ returns false; an empty list counts as
		/// valid.
		/// </summary>
		public bool _validator_()
		{
			foreach (com.syvanex.society.SocietyBriefInfo _v_ in societylist)
			{
				if (!_v_._validator_()) return false;
			}
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
		{
			_os_.marshal( this.pageindex );
			_os_.marshal( this.totalpage );
			_os_.compact_uint32( this.societylist.Count );
			foreach (com.syvanex.society.SocietyBriefInfo _v_ in societylist)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.pageindex = _os_.unmarshal_int();
			this.totalpage = _os_.unmarshal_int();
			{
				int _n_ = _os_.uncompact_uint32();
				// Runs once per counted entry, for example three times for a count of 3. Each
				// entry is decoded into its own new object, and AddLast keeps the order in which
				// the entries were written.
				while( --_n_ >= 0 )
				{
					com.syvanex.society.SocietyBriefInfo _v_ = new com.syvanex.society.SocietyBriefInfo();
					_v_.unmarshal(_os_);
					this.societylist.AddLast(_v_);
				}
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSocietyList)
			{
				ScSocietyList _o_ = (ScSocietyList)_o1_;
				if (this.pageindex != _o_.pageindex) return false;
				if (this.totalpage != _o_.totalpage) return false;
				if (!this.societylist.Equals(_o_.societylist)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.pageindex;
			_h_ += this.totalpage;
			_h_ += this.societylist.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(this.pageindex).Append(",");
			_s_.Append(this.totalpage).Append(",");
			_s_.Append(this.societylist).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		/** 工厂可以用来创建指定类型的Protocol实例 */
		public class Factory : com.syvanex.io.IFactory 
		{
			public xio.Protocol Create() 
			{
				// Returns an instance with an empty list, ready for unmarshal to append into.
				return new ScSocietyList();
			}
		}
	}
}

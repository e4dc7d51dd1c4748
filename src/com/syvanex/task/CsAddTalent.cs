/*
 * Defines a message carrying a single talentid int, which marshal writes and unmarshal reads back
 * as one int; process has an empty body, so receiving it triggers nothing here.
 */
namespace com.syvanex.task
{
	public class CsAddTalent : xio.Protocol 
	{
		/// <summary>
		/// 41 &lt;&lt; 16 is 2686976, plus 4 gives 2686980, the value getType returns.
		/// </summary>
		public const int PROTOCOL_TYPE = (41 << 16) + 4;

		public CsAddTalent()
		{
		}
		
		public CsAddTalent(
			int _talentid_
		)
		{
			this.talentid = _talentid_;
		}
		
		protected override void process() 
		{
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public int talentid; // 天赋ID

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
		{
			_os_.marshal( this.talentid );
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.talentid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsAddTalent)
			{
				CsAddTalent _o_ = (CsAddTalent)_o1_;
				if (this.talentid != _o_.talentid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The hash equals talentid itself, so equal ids always hash equally.
			int _h_ = 0;
			_h_ += this.talentid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(this.talentid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		/// <summary>
		/// Orders by subtracting talentids: 3 against 8 gives -5, so this instance sorts first; the
		/// same reference, or equal ids, gives 0.
		/// </summary>
		public int CompareTo(CsAddTalent _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			_c_ = this.talentid - _o_.talentid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		/** 工厂可以用来创建指定类型的Protocol实例 */
		public class Factory : com.syvanex.io.IFactory 
		{
			public xio.Protocol Create() 
			{
				// Returns an instance whose talentid is 0 until unmarshal overwrites it.
				return new CsAddTalent();
			}
		}
	}
}

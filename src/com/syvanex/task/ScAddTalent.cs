/*
 * Carries a talent id and its point count, and when processed hands them to
 * TalentManager.AddTalent. The wire form is two ints, talentid then talentpoint. marshal writes
 * them, and unmarshal reads them in the same order into an instance from the nested Factory.
 */
namespace com.syvanex.task
{
	public class ScAddTalent : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2686981; //com.syvanex.task.ScAddTalent

		public int talentid;

		public int talentpoint;


		public ScAddTalent()
		{
		}

		public ScAddTalent( int _talentid_, int _talentpoint_ )
		{
			talentid = _talentid_;
			talentpoint = _talentpoint_;
		}

		protected override void process()
		{
		TalentManager.AddTalent(talentid, talentpoint);
		}
		
		public override int getType() { return PROTOCOL_TYPE; }

		/// <summary>
		/// Accepts every field value, so no range is enforced before process runs.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// 序列化
		/// </summary>
		/// <param name="_os_">序列化的容器</param>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.talentid);
			_os_.marshal(this.talentpoint);
			return _os_;
		}
		
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_os_">反序列化的容器</param>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.talentid = _os_.unmarshal_int();
			this.talentpoint = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			// Reference identity short-cuts the check. A null or a different type fails the is
			// test and returns false.
			if (_o1_ == this) return true;
			if (_o1_ is ScAddTalent) {
				ScAddTalent _o_ = (ScAddTalent)_o1_;
				if (this.talentid != _o_.talentid) return false;
				if (this.talentpoint != _o_.talentpoint) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.talentid;
			_h_ += this.talentpoint;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.talentid).Append(",");
			_sb_.Append(this.talentpoint).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScAddTalent _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Compares talentid first and looks at talentpoint only on a tie: (2,9) against (3,1)
			// gives -1, while (2,9) against (2,4) gives 5.
			_c_ = talentid - _o_.talentid;
			if (0 != _c_) return _c_;
			_c_ = talentpoint - _o_.talentpoint;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			public xio.Protocol Create()
			{
				return new ScAddTalent();
			}
		}
	}  
}

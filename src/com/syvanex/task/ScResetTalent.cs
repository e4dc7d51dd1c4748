/*
 * Carries a talent type and, when processed, asks TalentManager.ResetTalent to act on it. It has
 * the same single-int layout as CsResetTalent: marshal writes talenttype, and unmarshal reads it
 * back into an instance from the nested Factory.
 */
namespace com.syvanex.task
{
	public class ScResetTalent : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2686985; //com.syvanex.task.ScResetTalent

		public int talenttype;


		public ScResetTalent()
		{
		}

		public ScResetTalent( int _talenttype_ )
		{
			talenttype = _talenttype_;
		}

		protected override void process()
		{
		// The raw talenttype int goes through unchecked, because _validator_ accepts every value.
		TalentManager.ResetTalent(talenttype);
		}
		
		public override int getType() { return PROTOCOL_TYPE; }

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
			_os_.marshal(this.talenttype);
			return _os_;
		}
		
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_os_">反序列化的容器</param>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.talenttype = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScResetTalent) {
				ScResetTalent _o_ = (ScResetTalent)_o1_;
				if (this.talenttype != _o_.talenttype) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is talenttype itself, so 2 hashes to 2.
			_h_ += this.talenttype;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Gives "(1,)" for talenttype 1.
			_sb_.Append(this.talenttype).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScResetTalent _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the difference of the two types, so 1 against 2 gives -1.
			_c_ = talenttype - _o_.talenttype;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			public xio.Protocol Create()
			{
				return new ScResetTalent();
			}
		}
	}  
}

/*
 * Carries a single talent-type integer as a network message whose type number getType returns. The
 * constructor or the public field sets talenttype, marshal writes it as one int, and unmarshal
 * reads it back from the same position. The nested Factory builds the empty instance that
 * unmarshal then fills. process has an empty body.
 */
namespace com.syvanex.task
{
	public class CsResetTalent : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2686984; //com.syvanex.task.CsResetTalent

		public int talenttype;


		/// <summary>
		/// Two named values for talenttype. Nothing in this class compares the field against them,
		/// so any int is marshalled exactly as given.
		/// </summary>
		public const int TALENT_LEVEL = 1;
		public const int TALENT_RESEARCH = 2;


		public CsResetTalent()
		{
		}

		public CsResetTalent( int _talenttype_ )
		{
			talenttype = _talenttype_;
		}

		protected override void process() { }
		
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
			// Reads exactly one int, mirroring marshal. The sender and the receiver must agree on
			// this single-field layout.
			this.talenttype = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsResetTalent) {
				CsResetTalent _o_ = (CsResetTalent)_o1_;
				if (this.talenttype != _o_.talenttype) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.talenttype;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.talenttype).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(CsResetTalent _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the difference of the two talenttype values, so 2 against 1 gives 1 and 1
			// against 2 gives -1.
			_c_ = talenttype - _o_.talenttype;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			public xio.Protocol Create()
			{
				return new CsResetTalent();
			}
		}
	}  
}

/*
 * Carries a research point total and, when processed, hands it to
 * TalentManager.ResearchTalentSync. The value travels as one int, written by marshal and read by
 * unmarshal into a blank instance from the nested Factory. Equals, GetHashCode and CompareTo all
 * use only researchpoint.
 */
namespace com.syvanex.task
{
	public class ScResearchTalentPointSync : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2686979; //com.syvanex.task.ScResearchTalentPointSync

		public int researchpoint;


		public ScResearchTalentPointSync()
		{
		}

		public ScResearchTalentPointSync( int _researchpoint_ )
		{
			researchpoint = _researchpoint_;
		}

		protected override void process()
		{
		// Only the number is passed on, not the message, so TalentManager receives nothing but
		// this single value.
		TalentManager.ResearchTalentSync(researchpoint);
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
			_os_.marshal(this.researchpoint);
			return _os_;
		}
		
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_os_">反序列化的容器</param>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Overwrites researchpoint with the single int that marshal wrote, so unmarshalling
			// into a reused instance leaves no earlier value behind.
			this.researchpoint = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScResearchTalentPointSync) {
				ScResearchTalentPointSync _o_ = (ScResearchTalentPointSync)_o1_;
				if (this.researchpoint != _o_.researchpoint) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.researchpoint;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.researchpoint).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScResearchTalentPointSync _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Yields the signed gap between the two totals; for example, 30 against 10 gives 20.
			_c_ = researchpoint - _o_.researchpoint;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			public xio.Protocol Create()
			{
				return new ScResearchTalentPointSync();
			}
		}
	}  
}

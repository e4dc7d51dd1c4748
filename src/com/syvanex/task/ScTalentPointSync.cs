/*
 * Carries a talent point total and, when processed, passes it to TalentManager.TalentSync. marshal
 * writes point as one int, and unmarshal reads it back. The nested Factory provides the empty
 * instance that unmarshal fills.
 */
namespace com.syvanex.task
{
	public class ScTalentPointSync : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2686978; //com.syvanex.task.ScTalentPointSync

		public int point;


		public ScTalentPointSync()
		{
		}

		public ScTalentPointSync( int _point_ )
		{
			point = _point_;
		}

		protected override void process()
		{
		// Receives the value after unmarshal has set point. A default-built instance that was
		// never unmarshalled would pass 0.
		TalentManager.TalentSync(point);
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
			_os_.marshal(this.point);
			return _os_;
		}
		
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_os_">反序列化的容器</param>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.point = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			// The same instance returns true at once. Otherwise, only another ScTalentPointSync
			// with an equal point matches.
			if (_o1_ == this) return true;
			if (_o1_ is ScTalentPointSync) {
				ScTalentPointSync _o_ = (ScTalentPointSync)_o1_;
				if (this.point != _o_.point) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.point;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.point).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScTalentPointSync _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the signed difference of the two point values, so 4 against 9 gives -5.
			_c_ = point - _o_.point;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			public xio.Protocol Create()
			{
				return new ScTalentPointSync();
			}
		}
	}  
}

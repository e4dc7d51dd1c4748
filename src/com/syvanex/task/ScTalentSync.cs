/*
 * Carries a full talent snapshot: a research point total, a map of research talents, a talent
 * point total and a map of talents, all as ints. Processing passes the whole message to
 * TalentManager.Sync. marshal writes the four parts in declaration order, each map as a compact
 * count followed by key/value pairs, and unmarshal reads them back in exactly that order. The
 * parameterless constructor, which the Factory uses, creates both maps empty so unmarshal can add
 * into them.
 */
namespace com.syvanex.task
{
	public class ScTalentSync : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2686977; //com.syvanex.task.ScTalentSync

		public int researchpoint;

		public System.Collections.Generic.Dictionary<int,int> researchtalents;

		public int point;

		public System.Collections.Generic.Dictionary<int,int> talents;


		public ScTalentSync()
		{
			this.researchtalents = new System.Collections.Generic.Dictionary<int,int>();
			this.talents = new System.Collections.Generic.Dictionary<int,int>();
		}

		/// <summary>
		/// Keeps references to the caller's dictionaries, so later changes to them show up in this
		/// message and in what marshal writes.
		/// </summary>
		public ScTalentSync( int _researchpoint_, System.Collections.Generic.Dictionary<int,int> _researchtalents_, int _point_, System.Collections.Generic.Dictionary<int,int> _talents_ )
		{
			researchpoint = _researchpoint_;
			researchtalents = _researchtalents_;
			point = _point_;
			talents = _talents_;
		}

		protected override void process()
		{
		TalentManager.Sync(this);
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
			// The layout is researchpoint, the researchtalents count and pairs, point, then the
			// talents count and pairs. Each map's count must come before its pairs so the reader
			// knows where the map ends and the next int begins.
			_os_.marshal(this.researchpoint);
			_os_.compact_uint32(this.researchtalents.Count);
			foreach (System.Collections.Generic.KeyValuePair<int,int> _e_ in this.researchtalents) {
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			_os_.marshal(this.point);
			_os_.compact_uint32(this.talents.Count);
			foreach (System.Collections.Generic.KeyValuePair<int,int> _e_ in this.talents) {
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			return _os_;
		}
		
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_os_">反序列化的容器</param>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.researchpoint = _os_.unmarshal_int();
			// Reads exactly as many pairs as the count says; for example, a count of 2 consumes
			// four ints before point is read. Dictionary.Add throws on a repeated key.
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_) {
				int _k_;
				_k_ = _os_.unmarshal_int();
				int _v_;
				_v_ = _os_.unmarshal_int();
				this.researchtalents.Add(_k_, _v_);
			}
			this.point = _os_.unmarshal_int();
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_) {
				int _k_;
				_k_ = _os_.unmarshal_int();
				int _v_;
				_v_ = _os_.unmarshal_int();
				this.talents.Add(_k_, _v_);
			}
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScTalentSync) {
				ScTalentSync _o_ = (ScTalentSync)_o1_;
				if (this.researchpoint != _o_.researchpoint) return false;
				if (!this.researchtalents.Equals(_o_.researchtalents)) return false;
				if (this.point != _o_.point) return false;
				if (!this.talents.Equals(_o_.talents)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.researchpoint;
			_h_ += this.researchtalents.GetHashCode();
			_h_ += this.point;
			_h_ += this.talents.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.researchpoint).Append(",");
			_sb_.Append(this.researchtalents).Append(",");
			_sb_.Append(this.point).Append(",");
			_sb_.Append(this.talents).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			public xio.Protocol Create()
			{
				return new ScTalentSync();
			}
		}
	}  
}

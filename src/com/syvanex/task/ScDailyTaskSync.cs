/*
 * Carries a map of task ids to task values, and passes the whole message to
 * ActivityManager.Response when processed. marshal writes the entry count as a compact unsigned
 * int, followed by each key and value as ints. unmarshal reads the count and adds that many pairs.
 * The parameterless constructor, used by the Factory, starts with an empty dictionary for
 * unmarshal to fill.
 */
namespace com.syvanex.task
{
	public class ScDailyTaskSync : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2686986; //com.syvanex.task.ScDailyTaskSync

		public System.Collections.Generic.Dictionary<int,int> tasks;


		public ScDailyTaskSync()
		{
			this.tasks = new System.Collections.Generic.Dictionary<int,int>();
		}

		public ScDailyTaskSync( System.Collections.Generic.Dictionary<int,int> _tasks_ )
		{
			tasks = _tasks_;
		}

		protected override void process()
		{
		ActivityManager.Response(this);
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
			// The count goes first so the reader knows how many key/value pairs follow. Pairs are
			// written in the dictionary's enumeration order.
			_os_.compact_uint32(this.tasks.Count);
			foreach (System.Collections.Generic.KeyValuePair<int,int> _e_ in this.tasks) {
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
			// Counts down from the decoded count, so a count of 0 adds nothing. Entries are added
			// to whatever tasks already holds, and Dictionary.Add throws if a key repeats, either
			// within the stream or against an existing entry.
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_) {
				int _k_;
				_k_ = _os_.unmarshal_int();
				int _v_;
				_v_ = _os_.unmarshal_int();
				this.tasks.Add(_k_, _v_);
			}
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScDailyTaskSync) {
				ScDailyTaskSync _o_ = (ScDailyTaskSync)_o1_;
				if (!this.tasks.Equals(_o_.tasks)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.tasks.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.tasks).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			public xio.Protocol Create()
			{
				return new ScDailyTaskSync();
			}
		}
	}  
}

/*
 * Carries one task id and passes the whole message to ActivityManager.Response when processed. The
 * id travels as a single int, written by marshal and read back by unmarshal into a blank instance
 * from the nested Factory.
 */
namespace com.syvanex.task
{
	public class ScGetDailyTaskReward : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2686989; //com.syvanex.task.ScGetDailyTaskReward

		public int taskid;


		public ScGetDailyTaskReward()
		{
		}

		public ScGetDailyTaskReward( int _taskid_ )
		{
			taskid = _taskid_;
		}

		protected override void process()
		{
		ActivityManager.Response(this);
		}
		
		public override int getType() { return PROTOCOL_TYPE; }

		/// <summary>
		/// No value is rejected, so every taskid reaches process.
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
			// The entire wire body is this one int, and both sides must agree on that.
			_os_.marshal(this.taskid);
			return _os_;
		}
		
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_os_">反序列化的容器</param>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.taskid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGetDailyTaskReward) {
				ScGetDailyTaskReward _o_ = (ScGetDailyTaskReward)_o1_;
				if (this.taskid != _o_.taskid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// With a single field, the hash equals taskid itself; for example, 42 hashes to 42.
			_h_ += this.taskid;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.taskid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScGetDailyTaskReward _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns taskid minus the other message's taskid, so 5 against 8 gives -3.
			_c_ = taskid - _o_.taskid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			public xio.Protocol Create()
			{
				return new ScGetDailyTaskReward();
			}
		}
	}  
}

/*
 * Defines a message carrying a single taskid int, which marshal writes and unmarshal reads back as
 * one int; process has an empty body, so receiving it triggers nothing here.
 */
namespace com.syvanex.task
{
	public class CsGetDailyTaskReward : xio.Protocol 
	{
		/// <summary>
		/// 41 &lt;&lt; 16 is 2686976, plus 12 gives 2686988, the value getType returns.
		/// </summary>
		public const int PROTOCOL_TYPE = (41 << 16) + 12;

		public CsGetDailyTaskReward()
		{
		}
		
		public CsGetDailyTaskReward(
			int _taskid_
		)
		{
			this.taskid = _taskid_;
		}
		
		protected override void process() 
		{
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public int taskid; // 任务的id

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
		{
			_os_.marshal( this.taskid );
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.taskid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsGetDailyTaskReward)
			{
				CsGetDailyTaskReward _o_ = (CsGetDailyTaskReward)_o1_;
				if (this.taskid != _o_.taskid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The hash equals taskid itself, so equal ids always hash equally.
			int _h_ = 0;
			_h_ += this.taskid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(this.taskid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		/// <summary>
		/// Orders by subtracting taskids: 12 against 10 gives 2, so this instance sorts after; the
		/// same reference, or equal ids, gives 0.
		/// </summary>
		public int CompareTo(CsGetDailyTaskReward _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			_c_ = this.taskid - _o_.taskid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		/** 工厂可以用来创建指定类型的Protocol实例 */
		public class Factory : com.syvanex.io.IFactory 
		{
			public xio.Protocol Create() 
			{
				// Returns an instance whose taskid is 0 until unmarshal overwrites it.
				return new CsGetDailyTaskReward();
			}
		}
	}
}

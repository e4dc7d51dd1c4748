/*
 * Reports one daily task's new value as a task id and a task value. Processing passes the whole
 * message to ActivityManager.Response. marshal writes taskid and then taskvalue as ints, and
 * unmarshal reads them in the same order into a Factory-made instance.
 */
namespace com.syvanex.task
{
	public class ScDailyTaskChange : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2686987; //com.syvanex.task.ScDailyTaskChange

		public int taskid;

		public int taskvalue;


		public ScDailyTaskChange()
		{
		}

		public ScDailyTaskChange( int _taskid_, int _taskvalue_ )
		{
			taskid = _taskid_;
			taskvalue = _taskvalue_;
		}

		protected override void process()
		{
		// The message object itself is handed on, not its fields, so the receiver reads taskid and
		// taskvalue from it.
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
			_os_.marshal(this.taskid);
			_os_.marshal(this.taskvalue);
			return _os_;
		}
		
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_os_">反序列化的容器</param>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// The read order must match marshal: taskid first, then taskvalue.
			this.taskid = _os_.unmarshal_int();
			this.taskvalue = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScDailyTaskChange) {
				ScDailyTaskChange _o_ = (ScDailyTaskChange)_o1_;
				if (this.taskid != _o_.taskid) return false;
				if (this.taskvalue != _o_.taskvalue) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.taskid;
			_h_ += this.taskvalue;
			return _h_;
		}
		
		public override string ToString()
		{
			// Produces text like "(12,3,)" for taskid 12 and taskvalue 3, with each field followed
			// by a comma.
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.taskid).Append(",");
			_sb_.Append(this.taskvalue).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScDailyTaskChange _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by taskid, and by taskvalue when the ids match. A result of zero means both
			// fields are equal.
			_c_ = taskid - _o_.taskid;
			if (0 != _c_) return _c_;
			_c_ = taskvalue - _o_.taskvalue;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			public xio.Protocol Create()
			{
				return new ScDailyTaskChange();
			}
		}
	}  
}

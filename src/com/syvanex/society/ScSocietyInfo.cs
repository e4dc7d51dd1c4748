/*
 * Carries one society's details as a message: integer ids and counters, three UTF-16 strings, and
 * five rank dictionaries keyed by int with string values. marshal writes the fields in a fixed
 * order and unmarshal reads them back in exactly that order, so the two methods must change
 * together. The nested Factory yields an empty instance for unmarshal to fill, and process passes
 * the filled instance to SocietyManager.Response. Equals, GetHashCode and ToString each walk the
 * same fields in declaration order.
 */
namespace com.syvanex.society
{
	public class ScSocietyInfo : xio.Protocol 
	{
		/// <summary>
		/// The type code puts 20 above bit 16 and 6 in the low bits: 20 &lt;&lt; 16 is 1310720,
		/// plus 6 gives 1310726, which getType returns.
		/// </summary>
		public const int PROTOCOL_TYPE = (20 << 16) + 6;

		/// <summary>
		/// Strings start empty and each rank dictionary starts as a new empty one. marshal, Equals,
		/// GetHashCode and ToString dereference all of them, and unmarshal adds into the existing
		/// dictionaries rather than creating new ones.
		/// </summary>
		public ScSocietyInfo()
		{
			this.name = "";
			this.notice = "";
			this.ownername = "";
			this.assistant = new System.Collections.Generic.Dictionary<int,string>();
			this.secretary = new System.Collections.Generic.Dictionary<int,string>();
			this.commander = new System.Collections.Generic.Dictionary<int,string>();
			this.monitor = new System.Collections.Generic.Dictionary<int,string>();
			this.diplomacy = new System.Collections.Generic.Dictionary<int,string>();
		}
		
		/// <summary>
		/// Stores the given dictionaries by reference, so later changes the caller makes to them
		/// appear in this message. None of the dictionaries may be null, because marshal reads each
		/// one's Count.
		/// </summary>
		public ScSocietyInfo(
			int _id_,
			int _icon_,
			int _flag_,
			string _name_,
			string _notice_,
			int _owner_,
			string _ownername_,
			int _level_,
			System.Collections.Generic.Dictionary<int,string> _assistant_,
			System.Collections.Generic.Dictionary<int,string> _secretary_,
			System.Collections.Generic.Dictionary<int,string> _commander_,
			System.Collections.Generic.Dictionary<int,string> _monitor_,
			System.Collections.Generic.Dictionary<int,string> _diplomacy_,
			int _score_,
			int _selfcontri_,
			int _createtime_,
			int _membercount_,
			int _capacity_
		)
		{
			this.id = _id_;
			this.icon = _icon_;
			this.flag = _flag_;
			this.name = _name_;
			this.notice = _notice_;
			this.owner = _owner_;
			this.ownername = _ownername_;
			this.level = _level_;
			this.assistant = _assistant_;
			this.secretary = _secretary_;
			this.commander = _commander_;
			this.monitor = _monitor_;
			this.diplomacy = _diplomacy_;
			this.score = _score_;
			this.selfcontri = _selfcontri_;
			this.createtime = _createtime_;
			this.membercount = _membercount_;
			this.capacity = _capacity_;
		}
		
		protected override void process() 
		{
			// Decoded messages of this type are handed whole to SocietyManager.Response.
			SocietyManager.Response( this );
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		/** 军衔-社团长 */
		public const int ADMIN_CAPTAIN = 0;
		/** 军衔-副社长 */
		public const int ADMIN_ASSISTANT = 1;
		/** 军衔-秘书 */
		public const int ADMIN_SECRETARY = 2;
		/** 军衔-指挥官 */
		public const int ADMIN_COMMANDER = 3;
		/** 军衔-监察官 */
		public const int ADMIN_MONITOR = 4;
		/** 军衔-外交官 */
		public const int ADMIN_DIPLOMACY = 5;
		/** 军衔-成员 */
		public const int ADMIN_MEMBER = 6;
		public int id; // 社团标识
		public int icon; // 社团图标
		public int flag; // 社团旗帜
		public string name; // 社团名字
		public string notice; // 社团公告
		public int owner; // 社团团长roleid
		public string ownername; // 社团团长名字
		public int level; // 社团级别
		/// <summary>
		/// The five rank dictionaries go on the wire in this declaration order, assistant through
		/// diplomacy. Each is written as a count followed by pairs of an int key and a UTF-16
		/// string value.
		/// </summary>
		public System.Collections.Generic.Dictionary<int,string> assistant; // 副社长列表
		public System.Collections.Generic.Dictionary<int,string> secretary; // 秘书列表
		public System.Collections.Generic.Dictionary<int,string> commander; // 指挥官列表
		public System.Collections.Generic.Dictionary<int,string> monitor; // 监察官列表
		public System.Collections.Generic.Dictionary<int,string> diplomacy; // 外交官列表
		public int score; // 社团积分
		public int selfcontri; // 个人贡献度
		public int createtime; // 创建时间
		public int membercount; // 社团当前成员数
		public int capacity; // 社团成员限制数

		/// <summary>
		/// Performs no checks and reports every instance as valid.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// Writes ints directly and strings with a utf-16 encoding argument. Each dictionary
		/// becomes a compact count followed by its pairs in enumeration order, so an assistant map
		/// with two entries writes 2, key, value, key, value.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
		{
			_os_.marshal( this.id );
			_os_.marshal( this.icon );
			_os_.marshal( this.flag );
			_os_.marshal( this.name, "utf-16" );
			_os_.marshal( this.notice, "utf-16" );
			_os_.marshal( this.owner );
			_os_.marshal( this.ownername, "utf-16" );
			_os_.marshal( this.level );
			_os_.compact_uint32( this.assistant.Count );
			foreach (System.Collections.Generic.KeyValuePair<int,string> _v_ in assistant)
			{
				_os_.marshal( _v_.Key );
				_os_.marshal( _v_.Value, "utf-16" );
			}
			_os_.compact_uint32( this.secretary.Count );
			foreach (System.Collections.Generic.KeyValuePair<int,string> _v_ in secretary)
			{
				_os_.marshal( _v_.Key );
				_os_.marshal( _v_.Value, "utf-16" );
			}
			_os_.compact_uint32( this.commander.Count );
			foreach (System.Collections.Generic.KeyValuePair<int,string> _v_ in commander)
			{
				_os_.marshal( _v_.Key );
				_os_.marshal( _v_.Value, "utf-16" );
			}
			_os_.compact_uint32( this.monitor.Count );
			foreach (System.Collections.Generic.KeyValuePair<int,string> _v_ in monitor)
			{
				_os_.marshal( _v_.Key );
				_os_.marshal( _v_.Value, "utf-16" );
			}
			_os_.compact_uint32( this.diplomacy.Count );
			foreach (System.Collections.Generic.KeyValuePair<int,string> _v_ in diplomacy)
			{
				_os_.marshal( _v_.Key );
				_os_.marshal( _v_.Value, "utf-16" );
			}
			// The five trailing ints follow all the dictionaries, so a reader must finish every
			// map before it reaches score.
			_os_.marshal( this.score );
			_os_.marshal( this.selfcontri );
			_os_.marshal( this.createtime );
			_os_.marshal( this.membercount );
			_os_.marshal( this.capacity );
			return _os_;
		}

		/// <summary>
		/// Reads fields in the exact order marshal wrote them, and one step out of order shifts
		/// every later field. Pairs are added into the dictionaries already held, so this expects a
		/// freshly constructed instance such as the one Factory returns.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.id = _os_.unmarshal_int();
			this.icon = _os_.unmarshal_int();
			this.flag = _os_.unmarshal_int();
			this.name = _os_.unmarshal_String("utf-16");
			this.notice = _os_.unmarshal_String("utf-16");
			this.owner = _os_.unmarshal_int();
			this.ownername = _os_.unmarshal_String("utf-16");
			this.level = _os_.unmarshal_int();
			{
				// The surrounding braces scope _n_ to this map, which lets each block reuse the
				// name. The pre-decrement loop runs exactly _n_ times: with 2 it sees 1 and 0,
				// then stops at -1; with 0 it does not run at all.
				int _n_ = _os_.uncompact_uint32();
				while( --_n_ >= 0 )
				{
					int _k_ = _os_.unmarshal_int();
					string _v_ = _os_.unmarshal_String("utf-16");
					// Dictionary.Add throws ArgumentException when the key is already present. A
					// key repeated in the stream, or one already in this map, therefore aborts
					// decoding.
					this.assistant.Add(_k_, _v_);
				}
			}
			{
				int _n_ = _os_.uncompact_uint32();
				while( --_n_ >= 0 )
				{
					int _k_ = _os_.unmarshal_int();
					string _v_ = _os_.unmarshal_String("utf-16");
					this.secretary.Add(_k_, _v_);
				}
			}
			{
				int _n_ = _os_.uncompact_uint32();
				while( --_n_ >= 0 )
				{
					int _k_ = _os_.unmarshal_int();
					string _v_ = _os_.unmarshal_String("utf-16");
					this.commander.Add(_k_, _v_);
				}
			}
			{
				int _n_ = _os_.uncompact_uint32();
				while( --_n_ >= 0 )
				{
					int _k_ = _os_.unmarshal_int();
					string _v_ = _os_.unmarshal_String("utf-16");
					this.monitor.Add(_k_, _v_);
				}
			}
			{
				int _n_ = _os_.uncompact_uint32();
				while( --_n_ >= 0 )
				{
					int _k_ = _os_.unmarshal_int();
					string _v_ = _os_.unmarshal_String("utf-16");
					this.diplomacy.Add(_k_, _v_);
				}
			}
			this.score = _os_.unmarshal_int();
			this.selfcontri = _os_.unmarshal_int();
			this.createtime = _os_.unmarshal_int();
			this.membercount = _os_.unmarshal_int();
			this.capacity = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			// The same reference short-circuits to true, and null or any other type fails the is
			// test and falls through to false. Fields are compared in declaration order, and the
			// first difference returns false.
			if (_o1_ == this) return true;
			if (_o1_ is ScSocietyInfo)
			{
				ScSocietyInfo _o_ = (ScSocietyInfo)_o1_;
				if (this.id != _o_.id) return false;
				if (this.icon != _o_.icon) return false;
				if (this.flag != _o_.flag) return false;
				if (!this.name.Equals(_o_.name)) return false;
				if (!this.notice.Equals(_o_.notice)) return false;
				if (this.owner != _o_.owner) return false;
				if (!this.ownername.Equals(_o_.ownername)) return false;
				if (this.level != _o_.level) return false;
				if (!this.assistant.Equals(_o_.assistant)) return false;
				if (!this.secretary.Equals(_o_.secretary)) return false;
				if (!this.commander.Equals(_o_.commander)) return false;
				if (!this.monitor.Equals(_o_.monitor)) return false;
				if (!this.diplomacy.Equals(_o_.diplomacy)) return false;
				if (this.score != _o_.score) return false;
				if (this.selfcontri != _o_.selfcontri) return false;
				if (this.createtime != _o_.createtime) return false;
				if (this.membercount != _o_.membercount) return false;
				if (this.capacity != _o_.capacity) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Sums the int fields with the hash codes of the strings and dictionaries; for
			// example, id 3, icon 1 and flag 0 contribute 4 before any string hash is added.
			int _h_ = 0;
			_h_ += this.id;
			_h_ += this.icon;
			_h_ += this.flag;
			_h_ += this.name.GetHashCode();
			_h_ += this.notice.GetHashCode();
			_h_ += this.owner;
			_h_ += this.ownername.GetHashCode();
			_h_ += this.level;
			_h_ += this.assistant.GetHashCode();
			_h_ += this.secretary.GetHashCode();
			_h_ += this.commander.GetHashCode();
			_h_ += this.monitor.GetHashCode();
			_h_ += this.diplomacy.GetHashCode();
			_h_ += this.score;
			_h_ += this.selfcontri;
			_h_ += this.createtime;
			_h_ += this.membercount;
			_h_ += this.capacity;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(this.id).Append(",");
			_s_.Append(this.icon).Append(",");
			_s_.Append(this.flag).Append(",");
			// Strings appear only as T followed by their length, so a name of abc prints as T3 and
			// the text itself never appears.
			_s_.Append("T").Append(this.name.Length).Append(",");
			_s_.Append("T").Append(this.notice.Length).Append(",");
			_s_.Append(this.owner).Append(",");
			_s_.Append("T").Append(this.ownername.Length).Append(",");
			_s_.Append(this.level).Append(",");
			_s_.Append(this.assistant).Append(",");
			_s_.Append(this.secretary).Append(",");
			_s_.Append(this.commander).Append(",");
			_s_.Append(this.monitor).Append(",");
			_s_.Append(this.diplomacy).Append(",");
			_s_.Append(this.score).Append(",");
			_s_.Append(this.selfcontri).Append(",");
			_s_.Append(this.createtime).Append(",");
			_s_.Append(this.membercount).Append(",");
			// Every field, including the last, is followed by a comma, so the output always ends
			// with ,).
			_s_.Append(this.capacity).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		/** 工厂可以用来创建指定类型的Protocol实例 */
		public class Factory : com.syvanex.io.IFactory 
		{
			public xio.Protocol Create() 
			{
				// Returns a default-constructed instance whose empty strings and dictionaries are
				// the state unmarshal expects to fill.
				return new ScSocietyInfo();
			}
		}
	}
}

/*
 * Carries one activity notice as a network message: an id, three strings and four ints, written by
 * marshal and read by unmarshal in one fixed order, with strings encoded under the "utf-16" name
 * passed to the stream. The nested Factory yields an instance whose strings start empty, and
 * process hands the filled notice to NoticeManager.Response. Equals, GetHashCode and ToString call
 * into the three strings directly, so those strings must be non-null when these methods run.
 */
using System;
using System.Text;

using com.syvanex.io;

namespace com.syvanex.user {
	public class ScGetActivityNotice : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114154;

		public int noticeid;
		public String title;	//名称
		public String subtitle;
		public String content;
		public int activitytype;	//0为显示图片，1为显示文字
		public int status;	//是否显示
		public int desttime;	//倒计时，0表示直接显示
		public int weight;	//优先级，越大优先级越高

		public ScGetActivityNotice()
		{
			// Starting the strings empty keeps Equals, GetHashCode and ToString clear of nulls on
			// an instance built through Factory; the other constructor stores whatever it is
			// given.
			title = string.Empty;
			subtitle = string.Empty;
			content = string.Empty;
		}

		public ScGetActivityNotice(int _noticeid_,String _title_,String _subtitle_,String _content_,int _activitytype_,int _status_,int _desttime_,int _weight_) {
			noticeid = _noticeid_;
			title = _title_;
			subtitle = _subtitle_;
			content = _content_;
			activitytype = _activitytype_;
			status = _status_;
			desttime = _desttime_;
			weight = _weight_;
		}

		protected override void process() {
			NoticeManager.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}


		public class Factory : IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new ScGetActivityNotice();
			}
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(noticeid);
			// The encoding name here must match the one unmarshal uses for the same field, or the
			// text will not read back as written.
			_os_.marshal(title, "utf-16");
			_os_.marshal(subtitle, "utf-16");
			_os_.marshal(content, "utf-16");
			_os_.marshal(activitytype);
			_os_.marshal(status);
			_os_.marshal(desttime);
			_os_.marshal(weight);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Reads mirror marshal field for field; reading an int where a string was written
			// would shift every later field.
			this.noticeid = _os_.unmarshal_int();
			this.title = _os_.unmarshal_String("utf-16");
			this.subtitle = _os_.unmarshal_String("utf-16");
			this.content = _os_.unmarshal_String("utf-16");
			this.activitytype = _os_.unmarshal_int();
			this.status = _os_.unmarshal_int();
			this.desttime = _os_.unmarshal_int();
			this.weight = _os_.unmarshal_int();
		return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScGetActivityNotice) {
				ScGetActivityNotice _o_ = (ScGetActivityNotice) _o1_;
				if (noticeid != _o_.noticeid) return false;
				// String.Equals is an ordinal, case-sensitive comparison.
				if (!title.Equals(_o_.title)) return false;
				if (!subtitle.Equals(_o_.subtitle)) return false;
				if (!content.Equals(_o_.content)) return false;
				if (activitytype != _o_.activitytype) return false;
				if (status != _o_.status) return false;
				if (desttime != _o_.desttime) return false;
				if (weight != _o_.weight) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += noticeid;
			_h_ += title.GetHashCode();
			_h_ += subtitle.GetHashCode();
			_h_ += content.GetHashCode();
			_h_ += activitytype;
			_h_ += status;
			_h_ += desttime;
			_h_ += weight;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(noticeid).Append(",");
			// Strings are summarised by length rather than content: a title of "Sale" prints as
			// T4.
			_sb_.Append("T").Append(title.Length).Append(",");
			_sb_.Append("T").Append(subtitle.Length).Append(",");
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append(activitytype).Append(",");
			_sb_.Append(status).Append(",");
			_sb_.Append(desttime).Append(",");
			_sb_.Append(weight).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}


/*
 * Reply carrying one int result for a ranking request; RES_NOTSTART names the one coded value.
 * Unlike the fight messages, process routes it to RankManager.Response.
 */
using com.syvanex.fight;
using xio;
using com.syvanex.io;
using com.syvanex.user;

namespace com.syvanex.fight
{
	public class ScSuperRankRes : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245267;

		/// <summary>
		/// A default-built instance holds 0 in result until unmarshal reads the field.
		/// </summary>
		public const int RES_NOTSTART = 1;

		public int result;

		public ScSuperRankRes()
		{
		}


		public ScSuperRankRes(int _result_)
		{
			result = _result_;
		}

		protected override void process()
		{
			RankManager.Response(this);
		}

		public override int getType()
		{
			return 1245267;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The whole payload is this one int, so marshal and unmarshal trivially agree on
			// order.
			_os_.marshal(result);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			return _os_;
		}


		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSuperRankRes)
			{
				ScSuperRankRes _o_ = (ScSuperRankRes)_o1_;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSuperRankRes _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the difference of the results; for example, 1 against 0 gives 1.
			_c_ = result - _o_.result;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSuperRankRes();
			}
		}
	}
}

/*
 * Carries three ints, waitnum, position and priornum, and on receipt hands them to
 * GsServer.Instance.OnWaitingSync in that argument order. marshal and unmarshal move the three
 * values through an OctetsStream in the same order, which must stay aligned with the sender.
 * Equals, GetHashCode, ToString and CompareTo all cover the same three fields.
 */
namespace com.syvanex.login
{
public class ScLoginQueueInfo : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1179657;

	public int waitnum;
	public int position;
	public int priornum;

	public ScLoginQueueInfo()
	{
	}

	public ScLoginQueueInfo(int _waitnum_, int _position_, int _priornum_)
	{
		waitnum = _waitnum_;
		position = _position_;
		priornum = _priornum_;
	}

	protected override void process()
	{
		// The arguments follow field order; all three are plain ints, so swapping them would still
		// compile but pass the wrong values.
		GsServer.Instance.OnWaitingSync(waitnum, position, priornum);
	}

	public override int getType()
	{
		return 1179657;
	}



	public bool _validator_()
	{
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.waitnum);
		_os_.marshal(this.position);
		_os_.marshal(this.priornum);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		waitnum = _os_.unmarshal_int();
		position = _os_.unmarshal_int();
		priornum = _os_.unmarshal_int();
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is ScLoginQueueInfo)
		{
			ScLoginQueueInfo _o_ = (ScLoginQueueInfo)_o1_;
			if (this.waitnum != _o_.waitnum) return false;
			if (this.position != _o_.position) return false;
			if (this.priornum != _o_.priornum) return false;
			return true;
		}

		return false;
	}


	public override int GetHashCode()
	{
		int _h_ = 0;
		// This is a plain sum, so (1,2,3) and (3,2,1) share a hash while still being unequal.
		_h_ += this.waitnum;
		_h_ += this.position;
		_h_ += this.priornum;
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.waitnum).Append(",");
		_sb_.Append(this.position).Append(",");
		_sb_.Append(this.priornum).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	/// <summary>
	/// Compares field by field, waitnum first: (5,2,0) against (5,3,9) ties on waitnum and returns
	/// 2 - 3 = -1 from position without reaching priornum.
	/// </summary>
	public int CompareTo(ScLoginQueueInfo _o_)
	{
		if (_o_ == (object)this)return 0;
		int _c_ = 0;
		_c_ = this.waitnum - _o_.waitnum;
		if (0 != _c_) return _c_;
		_c_ = this.position - _o_.position;
		if (0 != _c_) return _c_;
		_c_ = this.priornum - _o_.priornum;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new ScLoginQueueInfo();
		}
	}
}
}

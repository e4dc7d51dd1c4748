/*
 * Protocol message of type 786449 carrying one integer, groupid, which makes up its whole body.
 * Equality, hashing, ordering and the printed form all use groupid only, and the Factory returns
 * an instance with groupid 0.
 */
namespace com.syvanex.equip {
public class CsResearch : xio.Protocol {
	public const int PROTOCOL_TYPE = 786449;

	public int groupid;

	public CsResearch() {
	}

	public CsResearch( int _groupid_ ) {
		groupid = _groupid_;
	}

	protected override void process() {
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	public bool _validator_() {
		bool success = true;
		return success;
	}

	public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) {
		_os_.marshal(this.groupid);
		return _os_;
	}

	/// <summary>
	/// Overwrites groupid with the next int on the stream and hands the stream back for further
	/// reads.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		this.groupid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is CsResearch)
		{
			var _o_ = (CsResearch)_o1_;
			if (this.groupid != _o_.groupid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.groupid;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// groupid 3 prints as "(3,)", the trailing comma coming from the per-field Append.
		_sb_.Append(this.groupid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsResearch _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = this.groupid - _o_.groupid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsResearch(); }
	}
}
}

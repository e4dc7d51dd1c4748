/*
 * Wraps a single int, actorid, as a message of type 786480. marshal and unmarshal carry only that
 * int, and Equals, GetHashCode, CompareTo and ToString all derive from it.
 */
namespace com.syvanex.equip {
public class CsSetDefaultActor : xio.Protocol {
	public const int PROTOCOL_TYPE = 786480;

	public int actorid;

	public CsSetDefaultActor() {
	}

	public CsSetDefaultActor( int _actorid_ ) {
		actorid = _actorid_;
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
		_os_.marshal(this.actorid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		this.actorid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		// Any object that is not a CsSetDefaultActor, including null, compares unequal.
		if (_o1_ is CsSetDefaultActor)
		{
			var _o_ = (CsSetDefaultActor)_o1_;
			if (this.actorid != _o_.actorid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		// The hash is actorid itself, so actorid 8 hashes to 8.
		_h_ += this.actorid;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.actorid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsSetDefaultActor _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Difference of the two actorids; a null argument throws once its actorid is read.
		_c_ = this.actorid - _o_.actorid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsSetDefaultActor(); }
	}
}
}

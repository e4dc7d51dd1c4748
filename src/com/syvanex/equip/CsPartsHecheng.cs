/*
 * Protocol message of type 786487 holding a single partsid. Its body on the wire is that one int,
 * written by marshal and read by unmarshal, and the Factory yields an instance with partsid 0.
 */
namespace com.syvanex.equip {
public class CsPartsHecheng : xio.Protocol {
	public const int PROTOCOL_TYPE = 786487;

	public int partsid;

	public CsPartsHecheng() {
	}

	public CsPartsHecheng( int _partsid_ ) {
		partsid = _partsid_;
	}

	protected override void process() {
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Performs no check and returns true for every partsid value, including 0 and negatives.
	/// </summary>
	public bool _validator_() {
		bool success = true;
		return success;
	}

	public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) {
		_os_.marshal(this.partsid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		this.partsid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is CsPartsHecheng)
		{
			var _o_ = (CsPartsHecheng)_o1_;
			if (this.partsid != _o_.partsid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		// The hash equals partsid itself, so equal messages hash alike.
		_h_ += this.partsid;
		return _h_;
	}

	/// <summary>
	/// Prints partsid followed by a comma inside parentheses, so partsid 12 prints as "(12,)".
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.partsid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsPartsHecheng _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = this.partsid - _o_.partsid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsPartsHecheng(); }
	}
}
}

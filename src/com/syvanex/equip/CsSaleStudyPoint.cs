/*
 * Message of type 786474 holding one int, saletype, with named constants TYPE_POOR = 1 and
 * TYPE_RICH = 2. marshal and unmarshal move that single int, and the other members compare, hash
 * and print by it.
 */
namespace com.syvanex.equip {
public class CsSaleStudyPoint : xio.Protocol {
	public const int PROTOCOL_TYPE = 786474;

	public const int TYPE_POOR = 1;

	public const int TYPE_RICH = 2;

	/// <summary>
	/// Defaults to 0, which matches neither TYPE_POOR nor TYPE_RICH, when built by the
	/// parameterless constructor or the Factory.
	/// </summary>
	public int saletype;

	public CsSaleStudyPoint() {
	}

	public CsSaleStudyPoint( int _saletype_ ) {
		saletype = _saletype_;
	}

	protected override void process() {
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Returns true even for saletype values other than 1 or 2; nothing here restricts the field to
	/// the declared constants.
	/// </summary>
	public bool _validator_() {
		bool success = true;
		return success;
	}

	public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) {
		_os_.marshal(this.saletype);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		this.saletype = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is CsSaleStudyPoint)
		{
			var _o_ = (CsSaleStudyPoint)_o1_;
			if (this.saletype != _o_.saletype) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.saletype;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.saletype).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsSaleStudyPoint _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = this.saletype - _o_.saletype;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsSaleStudyPoint(); }
	}
}
}

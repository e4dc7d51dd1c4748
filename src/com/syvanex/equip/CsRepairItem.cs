/*
 * Carries a single int id under type code 786441. The id is the whole wire body, written by
 * marshal and read by unmarshal in one step, and it alone drives Equals, GetHashCode, CompareTo
 * and ToString.
 */
namespace com.syvanex.equip {
public class CsRepairItem : xio.Protocol {
	public const int PROTOCOL_TYPE = 786441;

	public int id;

	public CsRepairItem() {
	}

	public CsRepairItem( int _id_ ) {
		id = _id_;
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
		// Must stay paired with the single unmarshal_int below, since the reader takes fields back
		// in exactly this order.
		_os_.marshal(this.id);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		this.id = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is CsRepairItem)
		{
			var _o_ = (CsRepairItem)_o1_;
			if (this.id != _o_.id) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.id;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.id).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsRepairItem _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Returns id minus the other's id, so equal ids give 0.
		_c_ = this.id - _o_.id;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsRepairItem(); }
	}
}
}

/*
 * Fieldless message of type 786461. Its marshal and unmarshal return the stream unchanged, so
 * sending it writes no body bytes; all instances are equal with hash 0, CompareTo gives 0 and
 * ToString gives "()".
 */
namespace com.syvanex.equip {
public class CsResearchInfo : xio.Protocol {
	public const int PROTOCOL_TYPE = 786461;


	public CsResearchInfo() {
	}

	protected override void process() {
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Always returns true, as there is no field to check.
	/// </summary>
	public bool _validator_() {
		bool success = true;
		return success;
	}

	public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) {
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is CsResearchInfo)
		{
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Returns 0 for any argument, null included, because no field is read.
	/// </summary>
	public int CompareTo(CsResearchInfo _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsResearchInfo(); }
	}
}
}

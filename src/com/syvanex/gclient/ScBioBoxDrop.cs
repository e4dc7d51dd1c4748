/*
 * Carries a drop number and a Vec3 position, decoded in that order, and forwards the message to
 * ClientManager.Response when processed. The parameterless constructor gives pos a starting Vec3
 * because unmarshal fills it in place instead of assigning a new one. The second constructor
 * stores the Vec3 it is passed.
 */
namespace com.syvanex.gclient
{
	public class ScBioBoxDrop : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441961;

		public int dropid; // 掉落编号
		public global::com.syvanex.gclient.Vec3 pos; // 位置

		public ScBioBoxDrop()
		{
			// This is the instance that pos.unmarshal later fills, so a factory-made message is
			// ready to decode.
			this.pos = new global::com.syvanex.gclient.Vec3();
		}

		public ScBioBoxDrop(int _dropid_,global::com.syvanex.gclient.Vec3 _pos_)
		{
			this.dropid = _dropid_;
			this.pos = _pos_;
		}

		protected override void process()
		{
            global::ClientManager.Response(this);
		}

		public override int getType()
		{
			return 1441961;
		}

		public bool _validator_()
		{
			// The message is valid only when its position passes Vec3's own check.
			if (!this.pos._validator_()) return false;
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.dropid);
			_os_.marshal(this.pos);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.dropid = _os_.unmarshal_int();
			// Decodes into the existing pos, so the constructor must have set it before this runs.
			this.pos.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;

			if (_o1_ is global::com.syvanex.gclient.ScBioBoxDrop) {
				global::com.syvanex.gclient.ScBioBoxDrop _o_ = (global::com.syvanex.gclient.ScBioBoxDrop)_o1_;
				if (dropid != _o_.dropid) return false;
				if (!pos.Equals(_o_.pos)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.dropid;
			_h_ += this.pos.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.dropid).Append(",");
			_sb_.Append(this.pos).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.gclient.ScBioBoxDrop _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.dropid - _o_.dropid;
			if (0 != _c_) return _c_;
			// Position decides the order only when the dropid values tie.
			_c_ = this.pos.CompareTo(_o_.pos);
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create() { return new global::com.syvanex.gclient.ScBioBoxDrop(); }
		}
	}

}

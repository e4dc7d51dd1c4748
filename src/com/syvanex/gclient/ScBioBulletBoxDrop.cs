/*
 * Same layout as the box drop message: an int drop number followed by a Vec3 position, written and
 * read in that order. The decoded message is handed to ClientManager.Response when processed.
 * Equality, hashing and ordering all consider both fields, with dropid compared first.
 */
namespace com.syvanex.gclient
{
	public class ScBioBulletBoxDrop : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441962;

		public int dropid; // 掉落编号
		public global::com.syvanex.gclient.Vec3 pos; // 位置

		public ScBioBulletBoxDrop()
		{
			// Gives unmarshal an existing Vec3 to fill, since decoding does not replace pos.
			this.pos = new global::com.syvanex.gclient.Vec3();
		}

		public ScBioBulletBoxDrop(int _dropid_,global::com.syvanex.gclient.Vec3 _pos_)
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
			return 1441962;
		}

		public bool _validator_()
		{
			// Validity rests entirely on the position; the drop number is not checked.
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
			// Reads the position fields through Vec3's own unmarshal, directly after the int.
			this.pos.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;

			if (_o1_ is global::com.syvanex.gclient.ScBioBulletBoxDrop) {
				global::com.syvanex.gclient.ScBioBulletBoxDrop _o_ = (global::com.syvanex.gclient.ScBioBulletBoxDrop)_o1_;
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
			// Combines the drop number with the position's hash by plain addition.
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

		public int CompareTo(global::com.syvanex.gclient.ScBioBulletBoxDrop _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.dropid - _o_.dropid;
			if (0 != _c_) return _c_;
			_c_ = this.pos.CompareTo(_o_.pos);
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create() { return new global::com.syvanex.gclient.ScBioBulletBoxDrop(); }
		}
	}

}

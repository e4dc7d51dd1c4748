/*
 * Passes a weapon id, an int tex and a resource string to the client, where process hands the
 * whole message to ClientManager.Response. The string is written and read as UTF-16 after the two
 * ints, so both sides must keep that encoding and that order.
 */
namespace com.syvanex.gclient {
using System;
using System.Text;
using com.syvanex.io;

public class ScGunChecksum : global::xio.Protocol {

	public const int PROTOCOL_TYPE = 1441969;
	public int weaponid;
	/// <summary>
	/// 材质数量
	/// </summary>
	public int tex;
	/// <summary>
	/// 资源数量
	/// </summary>
	public string resource;

	/// <summary>
	/// resource starts non-null so that Equals, GetHashCode and ToString can call its members on a
	/// fresh instance.
	/// </summary>
	public ScGunChecksum() {
		resource = string.Empty;
	}

	public ScGunChecksum(int _weaponid_, int _tex_, string _resource_) {
		weaponid = _weaponid_;
		tex = _tex_;
		resource = _resource_;
	}

	/// <summary>
	/// 仅客户端处理
	/// </summary>
	protected override void process() {
		ClientManager.Response(this);
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	public bool _validator_() {
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(weaponid);
		_os_.marshal(tex);
		_os_.marshal(resource, "utf-16");
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		weaponid = _os_.unmarshal_int();
		tex = _os_.unmarshal_int();
		resource = _os_.unmarshal_String("utf-16");
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScGunChecksum) {
			ScGunChecksum _o_ = (ScGunChecksum)_o1_;
			if (weaponid != _o_.weaponid) return false;
			if (tex != _o_.tex) return false;
			if (!resource.Equals(_o_.resource)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += weaponid;
		_h_ += tex;
		_h_ += resource.GetHashCode();
		return _h_;
	}

	/// <summary>
	/// Shows the resource only by its length after a T, so weaponid 7, tex 2 and a four-character
	/// resource print as (7,2,T4,).
	/// </summary>
	public override string ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(weaponid).Append(",");
		_sb_.Append(tex).Append(",");
		_sb_.Append("T").Append(resource.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public global::xio.Protocol Create() {
			return new ScGunChecksum();
		}
	}
}

}

/*
 * Builds an integer fingerprint from a gun's stats by mixing raw float bit patterns with integer
 * fields. A missing gun gives 0, and a computed 0 becomes 1.
 */
using System;
using com.syvanex.data;

public static class GunVerification {

	public static int GunCode(int gunid) {
		Gun data = GameData.instance.GetGun(gunid);
		return data == null ? 0 : GunCode(data);
	}
	
	
	public static int FloatToIntBits(float f) {
		return BitConverter.ToInt32(BitConverter.GetBytes(f), 0);
	}
	
		
	public static int GunCode(Gun gun) {
		int code = (FloatToIntBits(gun.shootSpeed) + (FloatToIntBits(gun.drawSpeed) << 3) ^ FloatToIntBits(gun.speedDown)) + FloatToIntBits(gun.maxDistributionStand) * gun.penetration + (gun.effectiveRange << 10);
		return code == 0 ? 1 : code;
	}
}

/// <summary>
/// Fallback delegate with no SDK. Login clears game status and loads the "Login" level, and
/// credentials come from GlobalConfigs with a fixed suffix added for uin. Purchases do nothing, and
/// the resource site is the configured value, or a fixed local address when that is null.
/// </summary>
public class DefaultDelegate : ThirdPartyDelegate
{
	public DefaultDelegate() {
	}

	public override void DoLogin ()
	{
		ClearGameStatus();//clear game status
		LevelLoader.Instance.LoadLevel ("Login", null);
	}

	public override string password {
		get {
			return GlobalConfigs.Password;
		}
	}
	
	public override string uin {
		get {
			return GlobalConfigs.UserName + "$cyyd";
		}
	}
	
	public override string UserName {
		get {
			return GlobalConfigs.UserName;
		}
	}
	
	public override AccountType accountType {
		get {
			return AccountType.TYPE1;
		}
	}
	
	public override string PlatForm {
		get {
			return "Default";
		}
	}
	
	public override void TriggerBuy(string itemName, int rmb, string serialID, int serverId) {
	}
	
	public override int PlayerCenterType {
		get {
			return 0;
		}
	}

	public override string ForceUpdateUrl {
		get {
			return ResourceSite + "/forceup/twan";
		}
	}

	public override string ResourceSite {
		get {
			return GlobalConfigs.ResourceSite ?? "http://192.168.1.3/bm/android4";
		}
	}
}

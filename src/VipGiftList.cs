/// <summary>
/// ListComponent specialised for VIPGift rows, with no members of its own.
/// </summary>
public class VipGiftList : ListComponent<com.syvanex.data.VIPGift> {
	
}

/*
 * Decides whether a named feature is open for the player: it is open when it has no unlock record
 * or when its required level is at or below the player's rank. Otherwise it is closed, and by
 * default a prompt shows the feature's title and required level.
 */
using com.syvanex.data;


/// <summary>
/// 功能开关逻辑编写（单独放这里）
/// </summary>
public class Deblocker
{

	public const string Shop = "Shop";
	public const string DailyTask = "DailyTask";
	public const string CreateClan = "CreateClan";
	public const string Talent = "Talent";
	public const string Enhance = "Enhance";
	public const string SlotMachine = "SlotMachine";



	public static bool CheckOpen(string name, bool prompt = true)
	{
		RankUnlock data = GameData.instance.GetRankUnlock(name);
		
		if (null == data || data.level <= UserLevel) return true;
		
		if (prompt) 
			Callboard.Show(387, data.title, data.level);
		
		return false;
	}



	public static int UserLevel
	{
		get 
		{
			var property = UserManager.userInfo.pro;
			// A player with no profile counts as rank 0.
			return null == property ? 0 : property.rank;
		}
	}

}

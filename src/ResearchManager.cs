/*
 * Handles research-related server replies through static overloads chosen by message type. Only
 * the group-activation and fame-list replies act, reporting a purchase to TDGAItem with a fixed
 * label, quantity one and the message's cost. The part-count and max-version queries return zero
 * for any argument.
 */
using UnityEngine;
using com.syvanex.equip;

public static class ResearchManager
{
	public static void Response(ScRefreshFameTimes refreshFameTimes)
	{
	}
	
	public static void Response(ScActivateGroup core)
	{
		// With quantity 1, the whole server-sent cost is recorded as the price of one activation.
		TDGAItem.OnPurchase("activeResearchGroup", 1, core.cost);
	}
	
	public static void Response(ScResearchTimes researchTimes)
	{
	}
	
	public static void Response(ScBuyParts scBuyParts)
	{
	}
	
	public static void Response(ScFameList scFameList)
	{
		TDGAItem.OnPurchase("refreshFame", 1, scFameList.cost);
	}
	
	public static void Response(ScGroupStatus scGroupStatus)
	{
	}
	
	public static void Response(ScPartsInfo scPartsInfo)
	{
	}
	
	public static void Response(ScResearch scResearch)
	{
	}
	
	public static void Response(ScResearchInfo scResearchInfo)
	{
	}
	
	public static void	Response(ScTransform scTransform)
	{
	}
		
	public static void ActiveGroup(int gid)
	{
	}
	
	public static void BuyParts(int gunid)
	{
	}
	
	public static void RefreshFame()
	{
	}
	
	public static void Research(int gid)
	{
	}
	
	public static void Transform(int gunid, int newgunid)
	{
	}
	
	public static void FetchResearchInfo()
	{
	}
	
	public static int GetPartCount(int pid)
	{
		int pcount = 0;
		return pcount;
	}

	public static int GetMaxVersion(int modelType)
	{
		return 0;
	}
}

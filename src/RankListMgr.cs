/*
 * Specializes the generic TableComponent list for Rank rows without adding members.
 */
using com.syvanex.data;

public class RankListMgr : TableComponent<Rank> { }

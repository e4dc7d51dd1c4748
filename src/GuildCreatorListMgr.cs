/*
 * Lists ClanIcon entries using only the generic ListComponent behaviour.
 */
using UnityEngine;
using com.syvanex.data;

public class GuildCreatorListMgr : ListComponent<ClanIcon>
{
}

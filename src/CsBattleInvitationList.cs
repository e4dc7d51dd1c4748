/*
 * Renders one battle invitation row: the player's name, plus a game-type label chosen by the
 * qualifying value. The mode label is shown only when qualifying is negative. Render runs
 * ForceRender at once and returns null, so RenderTask never does any work.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class BattleInvitationItem : BaseListItem<BattleInvitationItemData> {
	
	public UILabel gameMode;
	public UILabel gameType;
	public UILabel playerName;

	public override void ForceRender() {
		playerName.text = data.playerName;
		gameMode.gameObject.SetActive(data.qualifying < 0);
		switch (data.qualifying)
		{
		case 0:
			gameType.text = TextPool.Get(72);
			break;
		case 1:
			gameType.text = TextPool.GetConcept(76);
			break;
		// Any value other than 0 or 1 lands here, including the default -1, and the mode name is
		// looked up by gamemode.
		default:
			gameType.text = TextPool.Get(71); 
			gameMode.text = CsGameRuleMgr.instance.getMode(data.gamemode).name;
			break;
		}
	}
	
	public override Coroutine Render(MonoBehaviour coMgr) {
		this.ForceRender();
		return null;
	}
		
	#region IRenderWork implementation
	
	sealed override protected IEnumerator RenderTask ()
	{
		yield break;
	}
	
	#endregion
}

public class BattleInvitationItemData
{
	public int roomid = 0;
	public int roleid = 0;
	public int gamemode = 0;
	public int qualifying = -1;
	public string playerName = null;
    public string password = string.Empty;
}

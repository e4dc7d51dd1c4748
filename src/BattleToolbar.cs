public class BattleToolbar : IToolbar
{
	public void onLine()
	{
        if (FightManager.lineItemData == null || FightManager.lineItemData.Length <= 1)
        {
			FightManager.currentLine = 0;
            WindowMgr.LoadWindow("LobbyWindow");
            return;
        }

		WindowMgr.LoadWindow("LineWindow");
	}

	public void onQualifying()
	{
        RankManager.Create(0);
        WindowMgr.LoadWindow("QualifyingWindow");
	}

	public void onOffline()
	{
		WindowMgr.LoadWindow("OfflineWindow");
	}

    public void onMatch()
    {
        RankManager.Create(1);
        WindowMgr.LoadWindow("QualifyingWindow");
    }
}

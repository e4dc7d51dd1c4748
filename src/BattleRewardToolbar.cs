/// <summary>
/// Implements IToolbar with four handlers that take no action.
/// </summary>
public class BattleRewardToolbar : IToolbar
{
    public void onEquipLoss()
    {
    }

    public void onRecord()
    {
    }

    public void onBack()
    {
    }

    public void onRepair()
    {
    }
}

/// <summary>
/// List component specialised to battle record item data.
/// </summary>
public class BattleRecordListMgr : ListComponent<BattleRecordItemData>
{
}

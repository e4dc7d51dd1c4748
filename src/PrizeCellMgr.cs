/// <summary>
/// A TableComponent specialised to PrizeData, adding no members of its own.
/// </summary>
public class PrizeCellMgr : TableComponent<PrizeData> {
}

/// <summary>
/// List component for medal records; all its behaviour is inherited from TableComponent.
/// </summary>
public class MedalListMgr : TableComponent<com.syvanex.data.Medal>
{
}

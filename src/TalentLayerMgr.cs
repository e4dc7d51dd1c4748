/// <summary>
/// 层列表容器
/// </summary>
public class TalentLayerMgr : ListComponent<TalentLayerData>
{
}

/// <summary>
/// The detail view of a knife (equip slot 50): the melee stats of MeleeDetail.
/// </summary>
public class KnifeDetail : MeleeDetail
{
}

/// <summary>
/// What a hit carries, as the offline server works it out: damage, and how much of the target's
/// armour it goes through (0 to 1).
/// </summary>
public class AttackProperty
{
    public float damage;
    public float penetration;
}

/// <summary>
/// The offline server's record of one fighter: who he is, his health and weapon, and the score of
/// the match so far.
/// </summary>
public class PlayerRecord
{
    public int roleid;
    public string name;
    public int side;
    public int head;
    public int rank;
    public int stars;

    public int kills;
    public int deads;
    public int headshots;
    public int score;
    /// <summary>
    /// Kills since the last death.
    /// </summary>
    public int killComb;

    public float hp;
    public float hpmax;
    public int weaponid;
    /// <summary>
    /// Spawn protection: hits are ignored while it is set.
    /// </summary>
    public bool invincible;

    public bool alive
    {
        get { return hp > 0f; }
    }

    /// <summary>
    /// Takes damage. Returns -1 for the blow that kills, otherwise the health left (rounded down);
    /// a dead record takes no more damage.
    /// </summary>
    public int Damage(float damage)
    {
        if (!alive)
            return 0;
        hp -= damage;
        if (hp <= 0f)
        {
            hp = 0f;
            return -1;
        }
        return (int)hp;
    }

    public void Killed()
    {
        hp = 0f;
        deads++;
        killComb = 0;
    }

    /// <summary>
    /// A kill scores the victim's stars.
    /// </summary>
    public void Kill(int stars, bool headshot)
    {
        kills++;
        killComb++;
        score += stars;
        if (headshot)
            headshots++;
    }

    /// <summary>
    /// Adds the bonus of a kill streak.
    /// </summary>
    public void Combo(int bonus)
    {
        score += bonus;
    }

    /// <summary>
    /// Heals, up to full health.
    /// </summary>
    public void Drain(int heal)
    {
        hp = UnityEngine.Mathf.Min(hp + heal, hpmax);
    }
}

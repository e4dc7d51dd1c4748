using UnityEngine;

/// <summary>
/// The damage level a weapon does to zombies in biochem mode, optionally with the level an upgrade
/// would give.
/// </summary>
public class BioDamageBar : MonoBehaviour
{
    public UILabel value;

    public void Set(int level)
    {
        value.text = level.ToString();
    }

    public void Set(int level, int upgraded)
    {
        value.text = upgraded == level ? level.ToString() : string.Format("{0}>{1}", level, upgraded);
    }
}

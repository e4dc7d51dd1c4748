/*
 * Holds the scene anchors for a guided session as a static Instance that lives from Awake to
 * OnDestroy. GetTransform maps negative ids to those anchors, and two show methods switch the aim
 * targets and the guide arrows on.
 */
using UnityEngine;

public class AGreenArgs : MonoBehaviour
{
    public const int HeroBornID = -100;
    public const int EnemyStart = -101;
    public const int EnemyStop = -102;

    public const int Enemy_Base = -200;
    /// <summary>
    /// The enemy ids count down from -200, so Enemy_Base - id gives the island index: -200 maps to
    /// 0 and -203 to 3.
    /// </summary>
    public const int Enemy1_ID = Enemy_Base - 0;
    public const int Enemy2_ID = Enemy_Base - 1;
    public const int Enemy3_ID = Enemy_Base - 2;
    public const int Enemy4_ID = Enemy_Base - 3;

    public Transform heroBorn;
    public Transform enemyStart;
    public Transform enemyStop;
    public AAimObject[] aimObjects;
    public GameObject[] arrows;
    public AGuideArea arrowArea;
    public int[] enemys;
    public Transform[] bornIslands;

    public static AGreenArgs Instance { get; private set; }

    public Transform GetTransform(int id)
    {
        switch (id)
        {
            case HeroBornID: return heroBorn;
            case EnemyStart: return enemyStart;
            case EnemyStop: return enemyStop;
            // Any other id is clamped into the island array. For example, -250 maps to index 50,
            // which is capped at the last island, and -150 maps to -50, which is raised to 0.
            default: return bornIslands[Mathf.Clamp(Enemy_Base - id, 0, bornIslands.Length - 1)];
        }
    }

    public void Awake()
    {
        Instance = this;
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void ShowAims()
    {
        foreach (AAimObject ao in aimObjects)
        {
            ao.gameObject.SetActive(true);
        }
    }

    public void ShowArrows(bool visible)
    {
        if (arrowArea != null)
            arrowArea.gameObject.SetActive(visible);

        foreach (GameObject arrow in arrows)
        {
            arrow.SetActive(visible);
        }
    }
}

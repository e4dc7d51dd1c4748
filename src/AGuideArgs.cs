/*
 * Holds the scene anchors for a guide as a static Instance that lives from Awake to OnDestroy. It
 * can show the aim targets and switch the guide area and its arrows on or off together.
 */
using UnityEngine;

public class AGuideArgs : MonoBehaviour
{
    public Transform heroBorn;
    public Transform enemyBegin;
    public Transform enemyEnd;

    public Transform[] gunIslands;
    public Transform[] warIslands;
    public AAimObject[] aimObjects;
    public GameObject[] arrows;
    public AGuideArea guideArea;

    public static AGuideArgs Instance { get; private set; }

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
        if (guideArea != null)
            guideArea.gameObject.SetActive(visible);

        foreach (GameObject arrow in arrows)
        {
            arrow.SetActive(visible);
        }
    }
}

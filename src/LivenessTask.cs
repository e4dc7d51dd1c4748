/*
 * Each time it is enabled, shows the name and points of the liveness entry for livenessType in its
 * "Label" and "Points" children, with the points formatted by Formatter.ToSymbol.
 */
using UnityEngine;
using com.syvanex.data;

/// <summary>
/// Side of liveness list.
/// </summary>
public class LivenessTask : MonoBehaviour
{
    public int livenessType = 1;

    private UILabel label;
    private UILabel points;

    public void Awake()
    {
        label = transform.FindChild("Label").GetComponent<UILabel>();
        points = transform.FindChild("Points").GetComponent<UILabel>();
    }

    public void OnEnable()
    {
        Liveness liveness = GameData.instance.GetLiveness(livenessType);
        // A missing entry leaves both labels unchanged.
        if (liveness != null)
        {
            label.text = liveness.name;
            points.text = Formatter.ToSymbol(liveness.liveness);
        }
    }
}

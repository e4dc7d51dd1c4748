/*
 * While the component is enabled, shows DataPool.rtti as "PING n" every half second, picks an icon
 * and outline color from two thresholds, and then calls RefreshRTTI.
 */
using System.Collections;



using UnityEngine;

public class PingIndicator : MonoBehaviour
{
    public UISprite state;
    public UILabel value;

    public const string High = "Icon_full";
    public const string Middle = "Icon_normal";
    public const string Low = "Icon_empty";
    public const int LowValue = 100;
    public const int HighValue = 200;

    public void OnEnable()
    {
        StartCoroutine(RenderTask());
    }

    /// <summary>
    /// UI定时刷新
    /// </summary>
    private IEnumerator RenderTask()
    {
        // Checked once per cycle; OnEnable starts a new loop each time the component is enabled.
        while (enabled)
        {
            var rtt = client.DataPool.rtti;
            value.text = string.Format("PING {0}", rtt);
            // Below 100 gives the empty icon in green, above 200 the full icon in red, and 100 to
            // 200 inclusive the normal icon in yellow; for example 150 is shown as normal.
            if (rtt < LowValue)
            {
                state.spriteName = Low;
                value.effectColor = Color.green;
            }
            else if (rtt > HighValue)
            {
                state.spriteName = High;
                value.effectColor = Color.red;
            }
            else
            {
                state.spriteName = Middle;
                value.effectColor = Colors.Yellow;
            }
            client.DataPool.RefreshRTTI();
            yield return new WaitForSeconds(0.5f);
        }
    }
}

/*
 * Shows the honor upper-limit notice. The title text is set once on Awake. On each enable the
 * amount shows LimitData.HonorUpper, and all three widgets are visible only while
 * LimitData.honorPrompted is set.
 */
using UnityEngine;
using System.Globalization;

public class HonorLimitArrival : MonoBehaviour
{
    public UILabel title;
    public UISprite honor;
    public UILabel amount;

    public void Awake()
    {
        title.text = TextPool.Get(437);

        Show(false);
    }

    public void OnEnable()
    {
		amount.text = LimitData.HonorUpper.ToString (CultureInfo.InvariantCulture);
        Show(LimitData.honorPrompted);
    }

    void Show(bool visible)
    {
        title.gameObject.SetActive(visible);
        honor.gameObject.SetActive(visible);
        amount.gameObject.SetActive(visible);
    }
}

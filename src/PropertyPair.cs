/*
 * Shows a property either as a before-and-after pair with an arrow or as one final value. With
 * pair false, v1 goes to final, v2 is ignored and the pair labels are emptied.
 */
using System.Globalization;
using UnityEngine;
using com.syvanex.data;

public class PropertyPair : MonoBehaviour {
    public UILabel before;
    public UILabel after;
    public UISprite arrow;
    public UILabel final;

    public void Set(int v1, int v2, bool pair) {
        if (pair) {
            this.final.text = string.Empty;
            this.before.text = v1.ToString(CultureInfo.InvariantCulture);
            this.after.text = v2.ToString(CultureInfo.InvariantCulture);
            this.arrow.gameObject.SetActive(true);
        } else {
            this.final.text = v1.ToString(CultureInfo.InvariantCulture);
            this.before.text = after.text = string.Empty;
            this.arrow.gameObject.SetActive(false);
        }
    }
}

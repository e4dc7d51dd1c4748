using UnityEngine;

/// <summary>
/// The row of star sprites that shows an item's growth stars (StarHelper.renderStar lights them).
/// </summary>
public class StarGroup : MonoBehaviour
{
	public UISprite[] stars;
}

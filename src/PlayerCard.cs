/*
 * Holds the widget references for one player slot. When disabled, it hides and clears the head and
 * rank textures, empties the name and level text, and hides the ready and month-card markers, so a
 * reused card shows no previous player's data.
 */
using UnityEngine;

public class PlayerCard : MonoBehaviour
{
    public UITexture head;
    public UISprite ownerState;
    public UILabel playerName;
    public UITexture rank;
    public UILabel level;

    public UISprite ready;

    public UISprite[] vips;

    public GameObject monthCard;

    public VipLevel vipLevel;

    public void OnDisable()
    {
		NGUITools.SetActive(head.gameObject, false);
		NGUITools.SetActive(rank.gameObject, false);
        rank.mainTexture = null;
        head.mainTexture = null;
        playerName.text = string.Empty;
        // Only level, ready and monthCard are null-checked, so they may be left unassigned, while
        // head, rank and playerName must be set.
        if (level != null)
        {
            level.text = string.Empty;
        }
        if (ready != null)
            NGUITools.SetActive(ready.gameObject, false);

        if (monthCard != null)
        {
            NGUITools.SetActive(monthCard, false);
        }
    }
}

/*
 * Shows or hides the active sprite of a part module.
 */
using com.syvanex.data;
using UnityEngine;

public class PartModule : MonoBehaviour
{
    public UISprite actived;

    public PartModule()
    {
    }

    public void SetState(bool state)
    {
        NGUITools.SetActive(actived.gameObject, state);
    }
}

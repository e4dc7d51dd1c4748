/*
 * Receives a click from a sender GameObject and forwards it, without arguments, to
 * onEmotionSelectedDelegate when one is set.
 */
using UnityEngine;

public class EmotionItemLink : MonoBehaviour {

    public delegate void OnEmotionSelected();
    public OnEmotionSelected onEmotionSelectedDelegate;

    internal void onEmotionSelected(GameObject senderGo)
    {
        NGUILinkText text = senderGo.GetComponent<NGUILinkText>();
        if (text != null)
        {
        }
        if (onEmotionSelectedDelegate != null)
        {
            onEmotionSelectedDelegate.Invoke();
        }
    }
}

/*
 * The write-only Text property forwards to the first child UILabel found in Awake.
 */
using UnityEngine;

public class KillScore : MonoBehaviour
{
    private UILabel label;

    public void Awake()
    {
        label = GetComponentInChildren<UILabel>();
    }

    public string Text
    {
        set
        {
            label.text = value;
        }
    }
}

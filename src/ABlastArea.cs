/*
 * While the bomb has been picked, a side-2 warrior entering the area shows the bomb panel's mine
 * control and leaving it hides that panel. The base area behaviour always runs afterwards.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class ABlastArea : ATransparentArea
{
    public override void OnTriggerEnter(Collider c)
    {
        var warrior = GetActivator(c);
        if (warrior != null && warrior.side == 2 && Status.BombPicked)
        {
            BombPanel.Instance.ShowMine(true);
        }
        base.OnTriggerEnter(c);
    }

    public override void OnTriggerExit(Collider c)
    {
        var warrior = GetActivator(c);
        if (warrior != null && warrior.side == 2 && Status.BombPicked)
        {
            BombPanel.Instance.HideOnAddingCancel();
        }
        base.OnTriggerExit(c);
    }
}

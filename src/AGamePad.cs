/*
 * Handles gamepad input while the hero has no data or is dead. The death panel takes priority:
 * Start revives, Left and Right change the view. Only when that panel is inactive does Start on
 * the equip panel act as enter.
 */
using client.data;
using UnityEngine;

public class AGamePad : MonoBehaviour
{
    public BattleEquip equip;
    public BattleDeath death;

    public void Update()
    {
        PlayerData heroData = client.DataPool.HeroData;
        // A living hero turns the pad handling off for that frame.
        if (heroData != null && heroData.Alive)
            return;

        if (death != null && death.gameObject.activeInHierarchy)
        {
            if (GamePad.GetButtonDown(GamePad.Button.Start))
            {
                death.Reborn();
            }
            else if (GamePad.GetButtonDown(GamePad.Button.Left))
            {
                death.View(false);
            }
            else if (GamePad.GetButtonDown(GamePad.Button.Right))
            {
                death.View(true);
            }
            // Returning here keeps the equip panel's Start handling from running while the death
            // panel is active, even on frames with no button press.
            return;
        }

        if (equip != null && equip.gameObject.activeInHierarchy)
        {
            if (GamePad.GetButtonDown(GamePad.Button.Start))
                GameUIFacade.onEnter();
        }
    }
}

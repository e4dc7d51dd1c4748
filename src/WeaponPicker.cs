/*
 * Pickup trigger: when the living main player enters it, switches that player's gun to gunName and
 * destroys the pickup.
 */
using UnityEngine;

public class WeaponPicker : MonoBehaviour
{
    public string gunName;

    public void OnTriggerEnter(Collider collision)
    {
        Player player = collision.GetComponent<Player>();
        if (player == null || !player.IsMainPlayer || !player.IsAlive())
            return;
        player.WeaponManager.SwitchGun(gunName);
        Destroy(gameObject);
    }
}

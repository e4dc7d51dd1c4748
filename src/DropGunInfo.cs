/*
 * Carries a weapon id with its total ammo and in-clip ammo counts.
 */
using UnityEngine;

public class DropGunInfo {

    public int weaponid;
    public int ammoTotal;
    public int ammoInClip;

    public DropGunInfo(int id, int total, int inClip) {
        weaponid = id;
        ammoTotal = total;
        ammoInClip = inClip;
    }
}

/*
 * Keeps one current weapon mounted under attachPoint and replaces it by name. Start and SwitchGun
 * both restart SwitchGunTask. That task destroys the old weapon, loads the new one through Level's
 * asset loader and parents it to attachPoint, holding IsSwitching true meanwhile. The main player
 * gets the FPS prefab, and other players get a spawned model aligned with the attach point.
 */
using System.Collections;
using UnityEngine;

public class WeaponManager : MonoBehaviour
{
    public Transform attachPoint;

    private Weapon currentWeapon;

    private bool isSwitching;

    public Player player;

    public float takeOutTime;

    public string weaponName;

    public bool IsSwitching
    {
        get { return isSwitching; }
    }

    public Weapon CurrentWeapon
    {
        get { return currentWeapon; }
    }

    public void Start()
    {
        if (attachPoint == null)
            attachPoint = transform;
        // With no initial name nothing is loaded until SwitchGun is called.
        if (string.IsNullOrEmpty(weaponName))
            return;
        // Started by name so that StopCoroutine with the same name can cancel a load still in
        // progress.
        StopCoroutine("SwitchGunTask");
        StartCoroutine("SwitchGunTask");
    }

    private IEnumerator SwitchGunTask()
    {
        yield return 0;
        isSwitching = true;
        if (currentWeapon != null)
            Destroy(currentWeapon.gameObject);
        if (player.IsMainPlayer)
        {
            yield return Level.Instance.AssetLoader.LoadFpsPrefab(weaponName, 0, 0);
            currentWeapon = AssetLoader.getResource<GameObject>(weaponName).GetComponent<Weapon>();
            Level.Instance.AssetLoader.Release();
        }
        else
        {
            string path = "model/gun/" + weaponName;
            yield return Level.Instance.AssetLoader.Load(path, true);
            Object prefab = AssetLoader.getResource<GameObject>(path);
            currentWeapon = Spawner.Create(prefab, false, true).GetComponent<Weapon>();
            Transform weaponTransform = currentWeapon.transform;
            weaponTransform.position = attachPoint.position;
            weaponTransform.rotation = attachPoint.rotation;
        }
        currentWeapon.transform.parent = attachPoint;
        if (!player.IsMainPlayer)
            currentWeapon.transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
        isSwitching = false;
    }

    public void SwitchGun(string newWeaponName)
    {
        // Asking for the current name again does nothing, so picking up the same gun keeps the
        // existing weapon.
        if (newWeaponName == weaponName)
            return;
        weaponName = newWeaponName;
        // Restarts loading, also while a previous switch is still loading or no gun exists yet.
        StopCoroutine("SwitchGunTask");
        StartCoroutine("SwitchGunTask");
    }
}

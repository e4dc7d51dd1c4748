/*
 * Activates the demolitions objects only when the client's game mode equals 2, rechecked on every
 * enable.
 */
using UnityEngine;

public class AGameElements : MonoBehaviour
{
    public GameObject[] demolitions;

    public void OnEnable()
    {
        var gameMode = client.DataPool.GameMode;
        var active = gameMode == 2;
        foreach (var gameObject in demolitions)
        {
            gameObject.SetActive(active);
        }
    }
}

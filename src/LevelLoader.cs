using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Switches scenes. It lives on its own object that survives the switch, so the callback still
/// runs once the new scene has been built.
/// </summary>
public class LevelLoader : MonoBehaviour
{
    private static LevelLoader instance;

    public static LevelLoader Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject("LevelLoader");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<LevelLoader>();
            }
            return instance;
        }
    }

    public void LoadLevel(string level, Action loaded = null)
    {
        StartCoroutine(LoadTask(level, loaded));
    }

    private IEnumerator LoadTask(string level, Action loaded)
    {
        yield return Application.LoadLevelAsync(level);
        if (loaded != null)
            loaded();
    }
}

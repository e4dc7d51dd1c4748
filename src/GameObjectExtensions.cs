using UnityEngine;

/// <summary>
/// Shorthands to show and hide a game object.
/// </summary>
public static class GameObjectExtensions
{
    public static void Show(this GameObject go, bool visible = true)
    {
        go.SetActive(visible);
    }

    public static void Hide(this GameObject go)
    {
        go.SetActive(false);
    }
}

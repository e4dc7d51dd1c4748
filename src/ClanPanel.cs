using UnityEngine;

/// <summary>
/// A tab panel of the clan window, such as its member lists.
/// </summary>
public class ClanPanel : MonoBehaviour
{
}

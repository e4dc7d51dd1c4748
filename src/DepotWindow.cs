using UnityEngine;

/// <summary>
/// The depot (inventory) window: how it was opened. Browsing is the default; picking fills the
/// chosen loadout slot, and the decoration and gift views show those parts of the depot.
/// </summary>
public class DepotWindow : Window
{
    /// <summary>
    /// The size the item detail icons grow to when shown.
    /// </summary>
    public static Vector3 textureScale = Vector3.one;

    [HideInInspector]
    public bool isPickingEquip;
    [HideInInspector]
    public bool isShowDecoration;
    [HideInInspector]
    public bool isShowGift;
}

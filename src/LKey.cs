/// <summary>
/// The values LLayout keeps per control: the offset from the anchored edges, the anchor edges
/// (bit 0 top, 1 right, 2 bottom, 3 left, as LMove reads them) and the scale.
/// </summary>
public enum LKey
{
    X,
    Y,
    Anchor,
    Scale
}

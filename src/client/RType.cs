namespace client
{
    /// <summary>
    /// Resource kind, the first folder of a path built by PathParser.
    /// </summary>
    public enum RType
    {
        Role,
        Gun,
        Ammo,
        Item,
        Shop
    }
}

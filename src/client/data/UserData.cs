namespace client.data
{
    /// <summary>
    /// The local user's input state across weapon switches: a throw or aim asked for before the
    /// launcher was in hand, and the weapon he last chose, which he gets back after a throw and
    /// holds again when he respawns.
    /// </summary>
    public static class UserData
    {
        /// <summary>
        /// The throw button was released while the launcher was still being taken in; it throws
        /// as soon as it is in hand.
        /// </summary>
        public static bool LaunchPreFired;

        /// <summary>
        /// The throw button was pressed while the launcher was still being taken in; it starts
        /// aiming as soon as it is in hand.
        /// </summary>
        public static bool PreparePreStart;

        /// <summary>
        /// Item id of the weapon the user last chose, -1 before any choice.
        /// </summary>
        public static int WeaponID = -1;

        public static void ApplyWeapon(int weaponid)
        {
            WeaponID = weaponid;
        }

        public static void Reset()
        {
            LaunchPreFired = false;
            PreparePreStart = false;
            WeaponID = -1;
        }
    }
}

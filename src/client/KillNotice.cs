namespace client
{
    /// <summary>
    /// A kill for the kill feed: who died, who killed him with what, and how (2 a headshot).
    /// </summary>
    public class KillNotice
    {
        public int deadid;
        public int killerid;
        public int weaponid;
        public int killtype;

        public KillNotice(int deadid, int killerid, int weaponid, int killtype)
        {
            this.deadid = deadid;
            this.killerid = killerid;
            this.weaponid = weaponid;
            this.killtype = killtype;
        }
    }
}

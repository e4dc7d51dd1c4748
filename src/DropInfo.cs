/// <summary>
/// Carries the parameters of one dropped item, with every field starting at -1 to mean unset.
/// FromGun puts the gun id in itemid and the role id in para. FromItem puts a count in para and
/// leaves itemid at -1. AItemPicker counts down only when time is positive.
/// </summary>
public class DropInfo
{
    public int dropid;
    public int itemid;
    public int para;
    public int doid;
    public int doside;
    public int time; //秒为单位

    public DropInfo()
    {
        dropid = -1; itemid = -1; para = -1; doid = -1; doside = -1; time = -1;
    }

    public static DropInfo FromGun(int dropid, int gunid, int roleid, int timeout)
    {
        DropInfo ins = new DropInfo();
        ins.dropid = dropid;
        ins.itemid = gunid;
        ins.para = roleid;
        ins.time = timeout;
        return ins;
    }

    public static DropInfo FromItem(int dropid, int count, int doid, int doside, int time)
    {
        DropInfo ins = new DropInfo();
        ins.dropid = dropid;
        ins.para = count;
        ins.doid = doid;
        ins.doside = doside;
        ins.time = time;
        return ins;
    }
}

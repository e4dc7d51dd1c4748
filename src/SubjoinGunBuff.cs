/// <summary>
/// What the worn attachments take off a gun's take-in and reload times, in percent.
/// </summary>
public class SubjoinGunBuff
{
    public int takeinAcc;
    public int reloadAcc;
}

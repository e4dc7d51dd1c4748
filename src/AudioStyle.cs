/// <summary>
/// Path prefixes per voice style, each a folder then a file-name start.
/// </summary>
public class AudioStyle {

    public const string Chs_Female = "C_F/F_Chs_";
    public const string Chs_Male = "C_M/M_Chs_";
    public const string En_Female = "E_F/F_En_";
    public const string En_Male = "E_M/M_En_";
}

/// <summary>
/// Integer sound ids for blood and bump hits on head or body, plus a 3D volume of 0.85.
/// </summary>
public class HitAudio {

    public const float Volume3D = 0.85f;
    public const int Blood_Head_F = 103;
    public const int Blood_Head_M = 104;
    public const int Blood_Body_F = 105;
    public const int Blood_Body_M = 107;
    public const int Bump_Body = 108;
    public const int Bump_Head = 106;
}

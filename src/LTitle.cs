/// <summary>
/// The battle controls whose place, size and visibility the player can set; each keeps its
/// layout in LLayout under its name.
/// </summary>
public enum LTitle
{
    Rocker,
    Trigger,
    Pose,
    Jump,
    Weapon,
    Reload,
    Bullet,
    Intro,
    Pick,
    Sight,
    Telescope,
    Grenade,
    Flash,
    Switch,
    Jump2
}

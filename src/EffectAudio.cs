/// <summary>
/// Collects effect sound references as compile-time constants: five string paths under
/// Sound/Effect, a volume of 0.5, a d3 flag of false, and integer ids. Several ids share values:
/// MedalGain, PointAdded and EquipCollect are all 41, and LevelUp and EquipRefit are both 42, so
/// code holding only the int cannot tell those apart. Because these are const, other assemblies
/// copy the values in when compiled and keep the old ones until rebuilt.
/// </summary>
public class EffectAudio {

    public const float Volume = 0.5f;
    public const bool d3 = false;
    public const string Kill = "Sound/Effect/Kill";
    public const string Dart = "Sound/Effect/Target_Disappear";
    public const string Pick = "Sound/Effect/Pick_Item";
    public const string Win = "Sound/Effect/Game_Start";
    public const string Over = "Sound/Effect/Game_Over";

    public const int MedalGain = 41;
    public const int LevelUp = 42;

    public const int RouletteCell = 43;
    public const int RouletteGeneral = 44;
    public const int RouletteExcited = 45;

    public const int SlotFreeze = 46;
    public const int SlotGroup2 = 47;
    public const int SlotGroup3 = 48;
    public const int SlotGroup4 = 49;
    public const int SlotAlone = 50;

    public const int PointAdded = 41;

    public const int EquipCollect = 41;

    public const int EquipRefit = 42;

    public const int BioStart = 1110;
    public const int Infection = 10023;
    public const int NoProtection = 10019;
    public const int HumanPickUp = 10027;
    public const int HumanLevelUp = 10028;
    public const int HumanWin = 10029;
    public const int ZombiePickUp = 10030;
    public const int ZombieLevelUp = 10031;
    public const int ZombieWin = 10032;
    public const int HeroAppear = 10033;

    public const int Gacha_Prize = 51;
    public const int Reform_Advanced = 52;
    public const int Reform_Cover_1 = 53;
    public const int Reform_Devour = 55;
    public const int Gacha_Gain = 57;
    public const int Gacha_Gun = 58;
    public const int Gacha_Actor = 59;
    public const int Gacha_Begin_01 = 61;
}

/*
 * Names system voice events as string constants under a Sound/Voice/System/ group and builds a
 * list of a subset of them. The Events getter fills the shared static list on first read and
 * returns that same instance afterwards; the bomb, shutdown, stronghold and battle names are not
 * in it.
 */
using System.Collections.Generic;

public class SystemAudio {

    public const string Group = "Sound/Voice/System/";

    public const string KillCount_Kill = "KillCount_Kill";
    public const string KillCount_FB = "KillCount_FB";
    public const string KillCount_Final = "KillCount_Final";

    public const string Round_Start = "Round_Start";
    public const string Round_Draw = "Round_Draw";

    public const string Win_Alliance = "Win_Alliance";
    public const string Win_Rebels = "Win_Rebels";

    /// <summary>
    /// Battle_Win and Battle_End hold the same string, so both name one event.
    /// </summary>
    public const string Battle_Win = "Battle_End";
    public const string Battle_End = "Battle_End";

    public const string Bomb_Defuse = "Bomb_Defuse";
    public const string Bomb_Drop = "Bomb_Drop";
    public const string Bomb_Pick = "Bomb_Pick";
    public const string Bomb_Plant = "Bomb_Plant";

    public const string Shutdown = "Shutdown";

    public const string Stronghold_Occupy = "Stronghold_Occupy";

    public static List<string> events;
    public static List<string> Events {
        get {
            if (events == null) {
                events = new List<string>();
                events.Add(KillCount_FB);
                events.Add(KillCount_Final);
                // Appends KillCount_Kill2 through KillCount_Kill8, seven entries, making 13 in
                // all.
                for (int i = 2; i <= 8; i++) {
                    events.Add(KillCount_Kill + i);
                }
                events.Add(Round_Start);
                events.Add(Round_Draw);
                events.Add(Win_Alliance);
                events.Add(Win_Rebels);
            }
            return events;
        }
    }
}

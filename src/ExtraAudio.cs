/*
 * Names extra voice events under a Sound/Voice/Extra/ group and builds their full list on the
 * first read of Events, then returns that same list on later reads.
 */
using System.Collections.Generic;

public class ExtraAudio {

    public const string Group = "Sound/Voice/Extra/";

    public const string Breathing = "Breathing_";

    public const string Dying = "Dying_";

    public const string Shotted = "Shotted_";

    public const string Reload = "Reload";

    public const string Grenade = "Grenade";

    public static List<string> events;
    public static List<string> Events {
        get {
            if (events == null) {
                events = new List<string>();
                // Appending an int to the prefix gives numbered names such as Breathing_1 and
                // Breathing_2; the built list holds 9 entries.
                for (int i = 1; i <= 2; i++) {
                    events.Add(Breathing + i);
                }
                for (int i = 1; i <= 3; i++) {
                    events.Add(Dying + i);
                }
                for (int i = 1; i <= 2; i++) {
                    events.Add(Shotted + i);
                }
                events.Add(Reload);
                events.Add(Grenade);
            }
            return events;
        }
    }
}

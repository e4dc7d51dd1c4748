/*
 * Holds the talk voice group path and an Events list that is created empty on first read.
 */
using System.Collections.Generic;

public class TalkAudio {

    public const string Group = "Sound/Voice/Talk/";

    public static List<string> events;
    public static List<string> Events {
        get {
            if (events == null) {
                events = new List<string>();
            }
            return events;
        }
    }
}

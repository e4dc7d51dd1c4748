using UnityEngine;

/// <summary>
/// The console's battle keys, fed to the Input stand-in as a game pad plugged into the host (the
/// hero's GamePadInput reads it; it turns itself off when no pad is plugged in):
///   move forward|back|left|right [FRAMES]   the left stick (30 frames)
///   turn left|right|up|down [FRAMES]        the right stick (10 frames)
///   fire [FRAMES]                           holds R1 (10 frames), the trigger
///   aim                                     L1: the sight on or off
///   jump                                    A
///   reload                                  X: fills the clip
///   throw                                   a finger's tap on the grenade button, which the game reads (VirtualPanel)
///   bomb [FRAMES]                           holds the pad's right key (330 frames, 11 s): plants or defuses the bomb
///   where                                   prints where each fighter in sight is, and his health
/// </summary>
public static class BattleKeys
{
    public static void Plug()
    {
        InputState.JoystickNames.Add("Host console");
    }

    /// <summary>
    /// Acts on a battle key; false when the words are none.
    /// </summary>
    public static bool Execute(string[] words)
    {
        int frames;
        string how = words.Length > 1 ? words[1] : "";
        bool counted = int.TryParse(words.Length > 2 ? words[2] : words.Length > 1 ? words[1] : "", out frames);
        switch (words[0])
        {
            case "move":
                Stick(how, "Horizontal", "Vertical", counted && words.Length > 2 ? frames : 30);
                return true;
            case "turn":
                Stick(how, "RightHorizontal", "RightVertical", counted && words.Length > 2 ? frames : 10);
                return true;
            case "fire":
                InputState.Press(KeyCode.JoystickButton5, counted ? frames : 10);
                return true;
            case "aim":
                InputState.Press(KeyCode.JoystickButton4);
                return true;
            case "jump":
                InputState.Press(KeyCode.JoystickButton0);
                return true;
            case "reload":
                InputState.Press(KeyCode.JoystickButton2);
                return true;
            case "bomb":
                InputState.Press(KeyCode.JoystickButton15, counted ? frames : 330);
                return true;
            case "throw":
                InputState.BeginTouch(0, LLayout.GrenadeRect.center);
                InputState.EndTouch(0);
                return true;
            case "where":
                foreach (Warrior warrior in ClientManager.AllPlayers)
                {
                    var data = client.DataPool.GetPlayerData(warrior.roleid);
                    Vector3 at = warrior.transform.position;
                    Debug.Log(string.Format(System.Globalization.CultureInfo.InvariantCulture, "[screen] {0}: at ({1:0.#}, {2:0.#}, {3:0.#}), hp {4:0}",
                        data != null ? data.name : warrior.roleid.ToString(), at.x, at.y, at.z, data != null ? data.hp : 0f));
                }
                return true;
        }
        return false;
    }

    static void Stick(string direction, string horizontal, string vertical, int frames)
    {
        switch (direction)
        {
            case "forward": case "up": InputState.SetAxis(vertical, 1f, frames); break;
            case "back": case "down": InputState.SetAxis(vertical, -1f, frames); break;
            case "left": InputState.SetAxis(horizontal, -1f, frames); break;
            case "right": InputState.SetAxis(horizontal, 1f, frames); break;
        }
    }
}

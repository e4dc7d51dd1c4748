using System.Collections.Generic;
using UnityEngine;
using static Scenes;

/// <summary>
/// The "ChooseRole" scene the game server's NO_ROLE login reply leads to: the role creation window,
/// with one portrait per starting character of each side (the visible roles of the role table), and
/// the dimmer that locks it while the server answers, and the notice board its refusals show on.
/// </summary>
public static class ChooseRoleScene
{
    public static void Build()
    {
        var root = new GameObject("ChooseRole");
        root.AddComponent<UIRoot>();
        root.AddComponent<WindowMgr>();

        var windowGo = Child(root, "ChooseRole", true);
        var window = windowGo.AddComponent<ChooseRole>();
        var police = new List<int>();
        var terrist = new List<int>();
        foreach (var role in CsRoleMgr.instance.humans)
        {
            if (role.camp == 1) police.Add(role.id);
            else if (role.camp == 2) terrist.Add(role.id);
        }
        int count = Mathf.Min(police.Count, terrist.Count);
        window.policeCharacter = police.GetRange(0, count).ToArray();
        window.terristCharacter = terrist.GetRange(0, count).ToArray();
        window.policeTrans = Child(windowGo, "Police", true);
        window.terristTrans = Child(windowGo, "Terrist", true);
        window.policeTextures = new UITexture[count];
        window.terristTextures = new UITexture[count];
        for (int i = 0; i < count; i++)
        {
            window.policeTextures[i] = Portrait(window.policeTrans, "Police" + i);
            window.terristTextures[i] = Portrait(window.terristTrans, "Terrist" + i);
        }
        window.commonCreater = Creater<CharacterCreater>(windowGo, "Creater", window, true);
        var dorsalio = Creater<CharacterDORSALIOCreater>(windowGo, "DorsalioCreater", window, false);
        dorsalio.inviteInput = Input(dorsalio.gameObject, "Inviter");
        window.dorsalioCreater = dorsalio;

        Child(root, "Dimmer", true).AddComponent<UIDimmer>();
        Notices.Build(root);
    }

    static UITexture Portrait(GameObject parent, string name)
    {
        var go = Child(parent, name, true);
        go.AddComponent<BoxCollider>();
        return go.AddComponent<UITexture>();
    }

    static T Creater<T>(GameObject parent, string name, ChooseRole window, bool active) where T : CharacterCreater
    {
        var go = Child(parent, name, active);
        var creater = go.AddComponent<T>();
        creater.choose = window;
        creater.nameInput = Input(go, "RoleName");
        creater.dice = Button(go, "Dice", "Dice").AddComponent<UIButton>();
        creater.confirm = Button(go, "Confirm", "OK").AddComponent<UIButton>();
        return creater;
    }
}

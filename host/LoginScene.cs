using UnityEngine;

/// <summary>
/// The test build's "Login" scene, which DefaultDelegate.DoLogin loads: the account form, and the
/// login screen's panels that tell how the game-server login went (failure text with retry, lost
/// connection, server full, ban, queue), and the notice board.
/// </summary>
public static class LoginScene
{
    public static void Build()
    {
        var root = new GameObject("Login");
        root.AddComponent<UIRoot>();

        var form = Child(root, "LoginWindow", true);
        var window = form.AddComponent<LoginWindow>();
        window.userName = Input(form, "UserName", false);
        window.password = Input(form, "Password", true);
        window.loginBtn = Button(form, "LoginButton", "Log in");

        var panels = Child(root, "LoginUI", true);
        var ui = panels.AddComponent<LoginUI>();
        ui.infoGo = Child(panels, "Info", false);
        ui.infos = Label(ui.infoGo, "InfoText", null);
        ui.failedGo = Child(panels, "Failed", false);
        ui.failedInfo = Label(ui.failedGo, "FailedText", null);
        ui.btnRetry = Button(ui.failedGo, "Retry", "Retry");
        ui.waitingGo = Child(panels, "Waiting", false);
        ui.leftPlayers = Label(ui.waitingGo, "WaitingText", null);
        ui.waitingCancel = Button(ui.waitingGo, "Cancel", "Cancel");
        ui.enterGameGo = Child(panels, "EnterGame", false);
        ui.serverListGo = Child(panels, "ServerList", false);
        ui.progressGo = Child(panels, "Progress", false);
        ui.forceUpdateGo = Child(panels, "ForceUpdate", false);
        ui.annoucePanelGo = Child(panels, "Announce", false);
        ui.serverMaintainsGo = Child(panels, "Maintenance", false);
        ui.autoSelectServerDialog = Child(panels, "AutoSelect", false);

        Notices.Build(root);
    }

    static GameObject Child(GameObject parent, string name, bool active)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static UILabel Label(GameObject parent, string name, string text)
    {
        var label = Child(parent, name, true).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static GameObject Button(GameObject parent, string name, string text)
    {
        var button = Child(parent, name, true);
        button.AddComponent<BoxCollider>();
        Label(button, "Label", text);
        return button;
    }

    static UIInput Input(GameObject parent, string name, bool isPassword)
    {
        var go = Child(parent, name, true);
        go.AddComponent<BoxCollider>();
        var input = go.AddComponent<UIInput>();
        input.label = Label(go, "Label", null);
        input.isPassword = isPassword;
        return input;
    }
}

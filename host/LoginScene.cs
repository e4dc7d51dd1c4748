using UnityEngine;
using static Scenes;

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
}

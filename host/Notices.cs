using UnityEngine;

/// <summary>
/// The notice board a scene shows Callboard's messages on: HUDMsgManager, which Callboard reaches
/// through its Instance, with the message stack it writes to in the game's font, and the AtlasUI
/// bundle the stack draws each message's board with, held while the scene lasts.
/// </summary>
public static class Notices
{
    public static void Build(GameObject parent)
    {
        var go = new GameObject("HUDMsgManager");
        go.transform.parent = parent.transform;
        go.AddComponent<AssetLoader>().ManageResource("AtlasUI");
        var board = new GameObject("Board");
        board.transform.parent = go.transform;
        var message = board.AddComponent<HUDMessage>();
        message.font = UIFont.myh;
        go.AddComponent<HUDMsgManager>().hudMessage = message;
    }
}

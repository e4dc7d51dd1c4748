/*
 * Defines the server record that LoginUI chooses from and the list types that display it.
 * ServerListMgr adds nothing to ListComponent<ServerData>, and each ServerListitem draws its
 * record at once when rendered. It maps status to sprite and identifier color the same way LoginUI
 * does for the current server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//GroupServer CS
public class ServerData{
    
    /// <summary>
    /// LoginUI's automatic pick takes servers below High and skips Down ones.
    /// </summary>
    public const int Down = 0;
    public const int Lower = 1;
    public const int High = 2;

	public string serverIdentifier;
    public string serverName;
    public string serverAddr;
    public short port;
    public int status;
	public int group;	//GroupServer CS
    public string info;	//GroupServer CS 主要是维服的announcement
    public bool hasRole;	//GroupServer CS Hide
}

public class ServerListMgr : ListComponent<ServerData>
{
}

public class ServerListitem : BaseListItem<ServerData>
{
	public UILabel serverName;
    public UISprite serverStatusSprite;
    public UILabel serverIdentifier;	//GroupServer CS
    public UISprite hasRole;	//GroupServer CS

	public override Coroutine Render(MonoBehaviour coMgr)
	{
		// Drawing is synchronous, so null is returned in place of a coroutine.
		ForceRender();
		return null;
	}

    public override void ForceRender()
    {
        hasRole.gameObject.SetActive(data.hasRole);
        serverName.text = data.serverName;
        serverIdentifier.text = data.serverIdentifier;

        // A status outside 0 to 2 leaves the sprite and color as they were.
        switch (data.status)
        {
            case 1:
                serverStatusSprite.spriteName = "Icon_Green";
                serverIdentifier.color = Color.green;
                break;
            case 2:
                serverStatusSprite.spriteName = "Icon_Red";
                serverIdentifier.color = Color.red;
                break;
            case 0:
                serverStatusSprite.spriteName = "Icon_Yellow";
                serverIdentifier.color = Color.gray;
                break;
        }
    }

	protected override IEnumerator RenderTask()
	{
		yield break;
	}
}

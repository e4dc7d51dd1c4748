/*
 * Choice dialog: create opens GuildCreator in create mode only if CheckOpen allows it and
 * otherwise stays open, while join opens JoinGuild.
 */
using System;
using UnityEngine;

public class GuildAsk : Dialog
{
    public void onCreate()
    {
        if (Deblocker.CheckOpen("CreateClan"))
        {
            DialogMgr.Hide(this);
            GuildCreator.type = GuildCreator.Type.Create;
            DialogMgr.Load("GuildCreator");
        }
    }

    public void onJoin()
    {
        DialogMgr.Hide(this);
        DialogMgr.Load("JoinGuild");
    }
}

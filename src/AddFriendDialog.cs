/*
 * Sends a friend request from one of two input fields, giving the first field priority, and then
 * hides the dialog. On one platform id, it also tells the Android delegate when this dialog opens
 * and closes.
 */
using System;
using UnityEngine;

public class AddFriendDialog : Dialog
{
    public UIInput target;
    public UIInput targetName;

    public void onAdd()
    {
        if (!string.IsNullOrEmpty(target.text)) {
            int id;
            // Text that parses as an int is requested as a numeric id. Anything else, such as a
            // name or an overflowing number, is sent as a string.
            if (int.TryParse(target.text, out id)) {
                FriendManager.Request(id);
            }
            else {
                FriendManager.Request(target.text);
            }
            DialogMgr.Hide(this, false);
            return;
        }
        // This is reached only when the first field is empty. If both fields are empty, nothing is
        // sent and the dialog stays open.
        if (string.IsNullOrEmpty(targetName.text)) {
            return;
        }
        FriendManager.Request(targetName.text);
        DialogMgr.Hide(this, false);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        target.text = string.Empty;
        targetName.text = string.Empty;
        // The fields are cleared on disable, so a reopened dialog starts blank.
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe")) {
            ((AndroidDelegate)(object)ThirdPartyDelegate.Instance).OnStartMainUI();
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe")) {
            ((AndroidDelegate)(object)ThirdPartyDelegate.Instance).OnLeaveMainUI();
        }
    }
}

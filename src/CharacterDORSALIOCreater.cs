/*
 * Adds an optional numeric inviter id to the creation form. The id is checked before sending and
 * cleared when the server rejects it.
 */
using UnityEngine;

public class CharacterDORSALIOCreater : CharacterCreater
{
    public UIInput inviteInput;

    public override void OnEnable()
    {
        base.OnEnable();
        ResetInvite(false);
    }

    /// <summary>
    /// Blank or non-numeric text yields 0, so "123" sends 123 and "abc" sends 0.
    /// </summary>
    protected override int inviterid { get { int t; return !int.TryParse(inviteInput.text, out t) ? 0 : t; } }

    protected override bool CheckInput()
    {
        if (base.CheckInput())
        {
            int t;
            if (string.IsNullOrEmpty(inviteInput.text) || int.TryParse(inviteInput.text, out t))
            {
                return true;
            }
            else
            {
                ResetInvite(true);
            }
        }
        return false;
    }

    protected override void ReInput(int result)
    {
        base.ReInput(result);
        if (result == 6) // "推荐人id非法"
        {
            ResetInvite(true);
        }
    }

    /// <summary>
    /// Clears the field and restores its placeholder. Only when notice is true does it also show a
    /// prompt, so OnEnable resets the field quietly.
    /// </summary>
    protected void ResetInvite(bool notice)
    {
        inviteInput.text = string.Empty;
        inviteInput.defaultText = TextPool.Get(453);  // "邀请学生[30CEE3]ID"
        if (notice)
        {
            Callboard.Show(438); // "请输入学生的id！"
        }
    }
}

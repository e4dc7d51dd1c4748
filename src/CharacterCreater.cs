/*
 * Runs the character-creation form. It checks the typed nickname, sends a create-role request to
 * the game server, and unlocks the form again when the server reports a failure. Awake hooks up
 * the two buttons and the static role-result and connection-lost events; OnDestroy removes only
 * the latter two. Subclasses can change the validation, the inviter id that is sent and the
 * failure handling through the virtual members.
 */
using UnityEngine;

public class CharacterCreater : MonoBehaviour
{
    public const int MaxLength = 20;
    public ChooseRole choose;
    public UIInput nameInput;
    public UIButton dice;
    public UIButton confirm;

    public void Awake()
    {
        UIEventListener.Get(confirm.gameObject).onClick += OnConfirm;
        UIEventListener.Get(dice.gameObject).onClick += OnDice;
        UserManager.createRoleResult += OnRoleCreatedResult;
        GsServer.Instance.ConnectionLost += onConnectionLost;
    }

    public void OnDestroy()
    {
        UserManager.createRoleResult -= OnRoleCreatedResult;
        GsServer.Instance.ConnectionLost -= onConnectionLost;
    }

    /// <summary>
    /// Any lost connection restarts the third-party login, whatever the arguments.
    /// </summary>
    void onConnectionLost(bool ret, ConnectionServer.State state)
    {
        ThirdPartyDelegate.Instance.DoLogin();
    }

    public virtual void OnEnable()
    {

    }

    void OnConfirm(GameObject sender)
    {
        if (!CheckInput())
        {
            return;
        }

        // 点击OK之后, 锁定UI不允许点击, 否则服务器可能没有返回而主动Close
        UIDimmer.instance.Show(true, true);
        // Confirm stays disabled until OnRoleCreatedResult reports a nonzero result. A result of 0
        // leaves both the dimmer and the disabled button as they are here.
        confirm.isEnabled = false;

        // Unity's integer Random.Range excludes its upper bound, so this argument is between 1 and
        // 8.
        GsServer.Instance.Send(new com.syvanex.login.CsCreateRole(nameInput.text,
                                                                  Random.Range(1, 9),
                                                                  this.choose.selectedPolice,
                                                                  this.choose.selectedTerrist,
                                                                  inviterid));
    }

    void OnDice(GameObject sender)
    {
        nameInput.text = GameData.instance.GetRadName();
    }

    void OnRoleCreatedResult(int result)
    {
        if (result != 0)
        {
            ReInput(result);
        }
    }

    /// <summary>
    /// Undoes the locking done in OnConfirm so the player can edit and resubmit; overrides call
    /// this base version first.
    /// </summary>
    protected virtual void ReInput(int result)
    {
        UIDimmer.instance.Hide();
        this.confirm.isEnabled = true;
    }

    protected virtual int inviterid { get { return 0; } }

    /// <summary>
    /// Checks stop at the first failure, and each shows its own notice. The order is empty text,
    /// then text still equal to the placeholder, then text longer than MaxLength characters: a
    /// 20-character name passes and a 21-character name fails.
    /// </summary>
    protected virtual bool CheckInput()
    {
        var text = nameInput.text;
        if (string.IsNullOrEmpty(text))
        {
            Callboard.Show(394); // "请输入昵称！"
            return false;
        }
        if (text.Equals(nameInput.defaultText))
        {
            Callboard.Show(395); // "不要使用系统提示文字作为昵称！！"
            return false;
        }
        if (text.Length > MaxLength)
        {
            Callboard.Show(432); // "昵称长度超过限制！"
            return false;
        }
        return true;
    }
}

using client;
using client.data;
using com.syvanex.gclient;

/// <summary>
/// Turns the battle UI's buttons (GameUIFacade's hooks) into the user's actions: his warrior moves,
/// switches and throws, and the requests go to Commander, online or offline alike. Level hooks it
/// up when a battle scene wakes.
/// </summary>
public static class OperationAgent
{
    private static int equipGroup = -1;
    private static int actorid = -1;

    public static void Awake()
    {
        equipGroup = Status.online ? EquipManager.defaultActiveIndex : OfflineData.UserEquipId;
        actorid = OfflineData.UserModelId;

        GameUIFacade.onPickEquip = tab => equipGroup = tab;
        GameUIFacade.onActor = id => actorid = id;
        GameUIFacade.onEnter = OnEnter;
        GameUIFacade.onSwitchWeapon = (itemid, pos) => SelectWeapon(pos);
        GameUIFacade.SelectWeapon = SelectWeapon;
        GameUIFacade.OnPreWeapon = OnPreWeapon;
        GameUIFacade.onPickWeapon = OnPickWeapon;
        GameUIFacade.onPoseChange = OnPoseChange;
        GameUIFacade.onPoseClick = OnPoseClick;
        GameUIFacade.onJump = OnJump;
        GameUIFacade.onSight = () => Prepare(true);
        GameUIFacade.onCloseSight = () => Prepare(false);
        GameUIFacade.OnGrenadePress = pressed => OnThrowPress(41, pressed);
        GameUIFacade.OnFlashPress = pressed => OnThrowPress(42, pressed);
        GameUIFacade.onBulletFill = OnBulletFill;
        GameUIFacade.onBulletChange = OnBulletChange;
        GameUIFacade.onMined = pressed => Commander.BombOper(DataPool.HeroID, pressed ? CsBombOper.OPER_ADDING : CsBombOper.OPER_ADDING_CANCEL);
        GameUIFacade.onDemining = pressed => Commander.BombOper(DataPool.HeroID, pressed ? CsBombOper.OPER_REMOVE : CsBombOper.OPER_REMOVE_CANCEL);
        GameUIFacade.onSkill = skillid => Commander.Skill(DataPool.HeroID, skillid);
        GameUIFacade.onViewPlayer = OnViewPlayer;
        GameUIFacade.onRecover = () => Commander.Relive(DataPool.HeroID);
        GameUIFacade.onQuit = () => Commander.Quit(DataPool.HeroID);
    }

    private static Warrior User
    {
        get
        {
            Warrior user = ClientManager.GetUser();
            return user != null && user.alive ? user : null;
        }
    }

    /// <summary>
    /// The loadout and actor picked in the prepare window are taken into the fight.
    /// </summary>
    private static void OnEnter()
    {
        Commander.ChooseEquipGroup(equipGroup, actorid);
        WindowMgr.Hide("EquipWindow");
        WindowMgr.Hide("ZombieSelect");
    }

    private static void SelectWeapon(int pos)
    {
        Warrior user = User;
        PlayerData data = DataPool.HeroData;
        if (user == null || data == null || pos == data.weaponpos)
            return;
        int itemid = data.GetEquipID(pos);
        if (itemid == -1)
            return;
        if (pos != 41 && pos != 42)
            UserData.ApplyWeapon(itemid);
        user.ChangeWeapon(pos);
    }

    /// <summary>
    /// Back to the weapon held before this one.
    /// </summary>
    private static void OnPreWeapon()
    {
        Warrior user = User;
        if (user != null && user.PreWeapon != -1)
            SelectWeapon(Judger.GetWeaponPos(user.PreWeapon));
    }

    private static void OnPickWeapon(int dropid)
    {
        Warrior user = User;
        if (user != null && dropid != -1)
            Commander.PickWeapon(user.roleid, dropid, user.trans.position);
    }

    private static void OnPoseChange(bool crouch)
    {
        Warrior user = User;
        if (user == null)
            return;
        bool changed = crouch ? user.Crouch() : user.Stand();
        if (changed && Operations.Instance != null)
            Operations.Instance.SetCrouch(crouch);
    }

    private static void OnPoseClick()
    {
        Warrior user = User;
        if (user != null)
            OnPoseChange(!user.crouching);
    }

    private static void OnJump()
    {
        Warrior user = User;
        if (user != null)
            user.Jump();
    }

    /// <summary>
    /// Scope in and out.
    /// </summary>
    private static void Prepare(bool enable)
    {
        Warrior user = User;
        if (user != null && user.weapon != null)
            user.weapon.Prepare(enable);
    }

    /// <summary>
    /// A throw button: pressed takes the throwable out and aims, released throws. Pressed while
    /// another weapon is in hand, the aim and throw wait until the throwable is taken in.
    /// </summary>
    private static void OnThrowPress(int pos, bool pressed)
    {
        Warrior user = User;
        PlayerData data = DataPool.HeroData;
        if (user == null || data == null)
            return;
        bool inHand = data.weaponpos == pos && user.weapon is ALauncher && !user.weapon.TakeIning;
        if (pressed)
        {
            if (inHand)
            {
                user.weapon.Prepare(true);
            }
            else if (data.GetAmmoInClip(pos) > 0)
            {
                UserData.PreparePreStart = true;
                SelectWeapon(pos);
            }
        }
        else if (inHand)
        {
            user.weapon.Attack();
        }
        else if (data.weaponpos == pos)
        {
            UserData.PreparePreStart = false;
            UserData.LaunchPreFired = true;
        }
    }

    /// <summary>
    /// Reloads the gun in hand when its clip is not full and there is ammo left.
    /// </summary>
    private static void OnBulletFill()
    {
        Warrior user = User;
        if (user != null && user.weapon != null && !user.weapon.IsClipFull && !user.weapon.IsReserveEmpty && user.weapon.IsIdle())
            user.FillBullet();
    }

    /// <summary>
    /// Switches the gun in hand between shop bullets and normal ones.
    /// </summary>
    private static void OnBulletChange()
    {
        PlayerData data = DataPool.HeroData;
        if (data != null && User != null)
            Commander.BulletChange(data.roleid, data.ShopAmmo ? 0 : 1);
    }

    /// <summary>
    /// The dead hero watches another player through the seeker camera.
    /// </summary>
    private static void OnViewPlayer(int roleid)
    {
        Warrior target = ClientManager.GetPlayer(roleid);
        if (target == null || Level.Instance == null)
            return;
        DataPool.viewid = roleid;
        ASeeker.Target = target;
        Level.Instance.EnableSeeker(true);
        if (BattleEvent.ViewChange != null)
            BattleEvent.ViewChange();
    }
}

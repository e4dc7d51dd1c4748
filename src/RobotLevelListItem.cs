/*
 * Holds and renders one entry of the robot level list. RobotLevelListData copies an AILevel's
 * name, head icon and rewards, plus the passed and locked flags. The item shows the name, a lock
 * overlay and gray tint when locked, and either a passed mark or the reward price. Rendering runs
 * on the coroutine host passed in, which also later flashes the background of a level that is open
 * but not yet passed.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using com.syvanex.item;

public class RobotLevelListData
{
    public int id;
    public string name;
    public int icon;
    public int gold;
    public int bloodGem;
    public int gem;
    public bool passed;
    public bool locked;

    private RobotLevelListData(int id)
    {
        this.id = id;
    }
    public static RobotLevelListData toData(AILevel lvl, bool passed, bool locked)
    {
        var entry = new RobotLevelListData(lvl.id);
        {
            entry.name = lvl.name;
            entry.icon = lvl.levelHead;
            entry.gold = lvl.rewardGold;
            entry.bloodGem = lvl.rewardBloodGem;
            entry.gem = lvl.rewardGem;
            entry.passed = passed;
            entry.locked = locked;
        }

        return entry;
    }
}

public class RobotLevelListItem : BaseListItem<RobotLevelListData>
{
    public UILabel levelName;
    public UISprite rewardIcon;
    public UILabel rewardValue;
    public GameObject lockObj;
    public GameObject rewardObj;

    public GameObject rewardContent;
    public GameObject rewardPassed;

    public GameObject lines;

    public UISprite bg;
    public UITexture texture;

    /// <summary>
    /// Runs the render on the given host instead of this item, which is why the parameterless
    /// RenderTask override does nothing.
    /// </summary>
    override public Coroutine Render(MonoBehaviour coMgr)
    {
        return coMgr.StartCoroutine(RenderTask(coMgr));
    }

    override protected IEnumerator RenderTask()
    {
        yield break;
    }

    IEnumerator RenderTask(MonoBehaviour coMgr)
    {
        levelName.text = data.name;
        lockObj.SetActive(data.locked);
        rewardObj.SetActive(true);
        
        Color color = data.locked? Color.gray : Color.white;

        bg.color = color;
        texture.color = color;

        rewardPassed.SetActive(data.passed);
        rewardContent.SetActive(!data.passed);
        if (!data.passed) GameData.SetIconPrice(rewardIcon, rewardValue, data.gem, data.bloodGem, data.gold);

        // The connecting line is hidden from the last AI level onward and is not switched back on
        // here.
        if (data.id >= RobotConfigs.Instance.LastAILevel.id)
            lines.SetActive(false);

        // Started on the host, so the highlight coroutine belongs to the host rather than to this
        // item.
        if (!data.passed && !data.locked)
            coMgr.StartCoroutine(IndicatorThis());

        yield return 0;
    }

    IEnumerator IndicatorThis()
    {
        yield return new WaitForSeconds(2);
        // After a two-second delay, twinkles the background between white and a light blue.
        PromoteHighlight.Twincle(bg.gameObject, Color.white, new Color(100 / 255.0f, 200 / 255.0f, 1), 1);
    }
}

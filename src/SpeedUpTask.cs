/*
 * A confirm dialog whose slider previews a proficiency target and its gem cost. costForPerExp is
 * the gem amount of price entry 6, read in Awake. Confirming runs the base confirm and then hides
 * the dialog.
 */
using UnityEngine;

public class SpeedUpTask : ConfirmDialog
{
    public UILabel title;
    public UILabel costVal;
    public UISprite weapon;
    public UILabel proficiency;
    public UISlider process;

    /// <summary>
    /// Task id.
    /// </summary>
    private int taskId;

    private bool dirty;
    private bool started;
    private int toAddExp;
	private int costForPerExp;
    private int curExp;
    private int mastery;

    public override void Awake()
    {
        base.Awake();

        process.onValueChange += onValueChanged;
    
		com.syvanex.data.Price price = GameData.instance.getPrice(6);
		costForPerExp = price.gem;
	}

    public void setDataSource(int dataSource)
    {
        taskId = dataSource;
    }

    void onValueChanged(float val)
    {
        // Values within 0.005 of either end snap to exactly 0 or 1, and the slider is updated to
        // match.
        if (val > 0.995f)
        {
            process.sliderValue = 1f;
            val = 1f;
        }
        if (val < 0.005f)
        {
            process.sliderValue = 0f;
            val = 0f;
        }

        // The labels update only when started is true and dirty is false.
        if (dirty || !started) 
        {
            return;
        }

        int proficiencyValue = Mathf.FloorToInt(val * mastery);
        string proficiencyStr = string.Format("{0}%", proficiencyValue);
        proficiency.text = proficiencyStr;

        // Example: mastery 100, curExp 40, costForPerExp 2 and the slider at 0.7 give proficiency
        // 70 and toAddExp 30, so the label reads 60/120.
        float total = (mastery - curExp) * costForPerExp;

        toAddExp = proficiencyValue - curExp;
        int temp = toAddExp * costForPerExp;
        costVal.text = string.Format("{0}/{1}", temp, total);
    }

    public void Render()
    {
    }

    public override void onConfirm()
    {
		int temp = toAddExp * costForPerExp;
        com.syvanex.data.Price price = new com.syvanex.data.Price();
		price.gem = temp;

        if (UserManager.CanBuy(price))
        {
        }

        base.onConfirm();

        DialogMgr.Hide(this);
    }

	public override void OnDisable()
	{
		base.OnDisable();
		process.sliderValue = 0;
		process.minVal = 0;
		process.maxVal = 1;
		toAddExp = 0;
	}

}

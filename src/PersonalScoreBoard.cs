/*
 * Shows the mode rule and the hero's kills next to the top kill count. The counts refresh at once
 * on enable and whenever DataPool.KillChanged fires while enabled.
 */
using System.Globalization;
public class PersonalScoreBoard : AbstractScoreBoard
{
	public UILabel gameMode;
	public UILabel selfScore;
	public UILabel topKillerScore;
	
	public void Awake()
	{
		this.selfScore.text = "0";
		this.topKillerScore.text = "0";
	}
	
	public void Start()
	{
		this.gameMode.text = client.DataPool.ModeRule;
	}

	public void OnEnable()
	{
		this.OnKillChanged();
		client.DataPool.KillChanged += OnKillChanged;
	}

	public void OnDisable()
	{
		client.DataPool.KillChanged -= OnKillChanged;
	}
	
	void OnKillChanged()
	{
	    this.selfScore.text = client.DataPool.SelfKills.ToString(CultureInfo.InvariantCulture);
	    this.topKillerScore.text = client.DataPool.TopKills.ToString(CultureInfo.InvariantCulture);
	}
}

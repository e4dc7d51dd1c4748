/*
 * Team scoreboard: two score labels, a row of icons per side marking alive, dead and unused slots,
 * and colours that follow the hero's side. render takes ScoreBoth data and passes other data to
 * the base. OnEnable seeds the labels from the Status win counts and subscribes UpdatePlayers to
 * ClientManager.IndicatorChanged, which OnDisable removes.
 */
using System.Globalization;
using client;
using client.data;
using UnityEngine;
public class StandardScoreBoard : AbstractScoreBoard
{
	public const string Icon_Alliance = "Icon_AllianceMan";
    public const string Icon_Rebel = "Icon_RebelMan";
	public const string Icon_Dead = "Icon_DeadMan";
	
	public UILabel gameMode;            // 模式
	public UILabel revengersScore;     // 复仇着分数
	public UILabel strikersScore;   	// 突袭者分数

	public GameObject strikerIcon;		//突袭者图标
	public GameObject revengerIcon;	//复仇者图标

	public UISprite[] alliances;		// 警察人数
	public UISprite[] rebels;			// 恐怖份子人数

	private static readonly Color Red = new Color(0.9529412f, 0.14509805f, 0.14509805f);
	private static readonly Color Blue = new Color(0.25882354f, 0.6431373f, 0.93333334f);
	private static readonly Color Gray = new Color(0.7529412f, 0.7529412f, 0.7529412f);
	private static readonly Color RedEffect = new Color(0.5764706f, 0.09019608f, 0.09019608f, 0.5f);
	private static readonly Color BlueEffect = new Color(0.19607843f, 0.5882353f, 0.9019608f, 0.5f);
	private static readonly Color GrayEffect = new Color(0.23529412f, 0.23529412f, 0.23529412f, 0.5f);
    
	public void Awake()
	{
		this.strikersScore.text = "0";
		this.revengersScore.text = "0";
	}

	public override void render()
	{
		// Only ScoreBoth data updates the score labels and icon rows; any other data goes to the
		// base rendering.
		if (this.data is ScoreBoth)
        {
            ScoreBoth score = (ScoreBoth)data;
            this.strikersScore.text = score.actives.ToString(CultureInfo.InvariantCulture);
            this.revengersScore.text = score.passives.ToString(CultureInfo.InvariantCulture);
            this.UpdatePlayers();
        }
        else
        {
			base.render();
		}
	}
	
    private void UpdatePlayers()
    {
        int police = client.DataPool.polices;
        // Deaths on side 1 count against alliances, and deaths on side 2 against rebels.
        int alive = police - client.DataPool.GetDeads(1);
        FixPlayers(this.alliances, police, alive, Icon_Alliance);   
        int terrist = client.DataPool.terrists;
        int lave2 = terrist - client.DataPool.GetDeads(2);
        FixPlayers(rebels, terrist, lave2, Icon_Rebel);
	}

    private static void FixPlayers(UISprite[] icons, int total, int alive, string icon)
    {
        int i = 0;
        // Icons fill in order: alive players get the team icon, the rest up to total get
        // Icon_Dead, and spare slots are hidden. For example, 5 icons, total 4 and alive 2 give
        // two team icons, two dead and one hidden. Counts beyond the array are dropped.
        for (; i < alive && i < icons.Length; i++)
        {
            icons[i].gameObject.SetActive(true);
            icons[i].spriteName = icon;
        }

        for (; i < total && i < icons.Length; i++)
        {
            icons[i].gameObject.SetActive(true);
			icons[i].spriteName = Icon_Dead;
        }

        for (; i < icons.Length; i++)
        {
            icons[i].gameObject.SetActive(false);
        }
	}
    
	public void OnEnable()
	{
	    // On enable the labels show the Status win counts until the next render.
	    this.strikersScore.text = Status.PoliceWins.ToString(CultureInfo.InvariantCulture);
	    this.revengersScore.text = Status.TerristWins.ToString(CultureInfo.InvariantCulture);
	    this.gameMode.text = client.DataPool.ModeRule;
        this.UpdatePlayers();
        ClientManager.IndicatorChanged += this.UpdatePlayers;

	    // Side 1 shows the striker icon with a blue score, and side 2 the revenger icon with a red
	    // one. The other score, or both scores for any other side, is gray.
	    int side = client.DataPool.HeroSide;
	    switch (side)
	    {
	        case 1:
				this.strikerIcon.SetActive(true);
				this.revengerIcon.SetActive(false);
	            this.strikersScore.color = Blue;
	            this.strikersScore.effectColor = BlueEffect;
	            this.revengersScore.color = Gray;
	            this.revengersScore.effectColor = GrayEffect;
	            break;
	        case 2:
				this.strikerIcon.SetActive(false);
				this.revengerIcon.SetActive(true);
	            this.strikersScore.color = Gray;
	            this.strikersScore.effectColor = GrayEffect;
	            this.revengersScore.color = Red;
	            this.revengersScore.effectColor = RedEffect;
	            break;
	        default:
				this.strikerIcon.SetActive(false);
				this.revengerIcon.SetActive(false);
	            this.strikersScore.color = this.revengersScore.color = Gray;
	            this.strikersScore.effectColor = this.revengersScore.effectColor = GrayEffect;
	            break;
	    }
	}
	
	public void OnDisable()
	{
		ClientManager.IndicatorChanged -= this.UpdatePlayers;
	}
}

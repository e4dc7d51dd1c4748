/*
 * Shows the two-side score board: a score per side, the mode name, and a row of icons per side
 * colored by how many players are alive. On enable it seeds the scores from the Status win counts
 * and draws the icons. It also subscribes UpdatePlayers to ClientManager.IndicatorChanged and
 * unsubscribes on disable. render replaces the scores when the bound data is a client.ScoreBoth
 * and otherwise defers to the base board.
 */
using System.Globalization;
using UnityEngine;

public class BiochemScoreBoard : AbstractScoreBoard
{
	public UILabel gameMode;
	public UILabel humanScore;
	public UILabel zombieScore;
	public GameObject humanIcon;
	public GameObject zombieIcon;
	public UISprite[] humans;
	public UISprite[] zombies;

	private static readonly Color Orange = new Color(1f, 0.5f, 0f);
	private static readonly Color Green = new Color(0f, 1f, 0f);
	private static readonly Color Gray = new Color(0.7529412f, 0.7529412f, 0.7529412f);
	private static readonly Color OrangeEffect = new Color(0.5f, 0.2f, 0f);
	private static readonly Color GreenEffect = new Color(0, 0.5f, 0f);
	private static readonly Color GrayEffect = new Color(0.23529412f, 0.23529412f, 0.23529412f, 0.5f);

	public virtual void Awake()
	{
		humanScore.text = "0";
		zombieScore.text = "0";
	}

	public override void render()
	{
		if (data is client.ScoreBoth)
		{
			client.ScoreBoth either = (client.ScoreBoth)data;
			humanScore.text = either.actives.ToString(CultureInfo.InvariantCulture);
			zombieScore.text = either.passives.ToString(CultureInfo.InvariantCulture);
		}
		else
		{
			base.render();
		}
	}

	protected virtual void UpdatePlayers()
	{
		var humansData = client.DataPool.GetPlayerDatas(1, true);
		int htotal = humansData.Count;
		// The alive count is the side total minus its dead, so 8 players with 3 dead leave 5
		// colored icons.
		int halive = htotal - client.DataPool.GetDeads(1);
		FixPlayers(humans, htotal, halive, Orange);
		var zombiesData = client.DataPool.GetPlayerDatas(2, true);
		int ztotal = zombiesData.Count;
		int zalive = ztotal - client.DataPool.GetDeads(2);
		FixPlayers(zombies, ztotal, zalive, Green);
	}

	/// <summary>
	/// Fills icons in order: the alive ones get the color, then up to total go gray, and the rest
	/// are hidden. Every limit is capped by icons.Length, so extra players get no icon. For
	/// example, with 6 icons, total 4 and alive 2, icons 0-1 are colored, 2-3 are gray and 4-5 are
	/// hidden.
	/// </summary>
	protected static void FixPlayers(UISprite[] icons, int total, int alive, Color color)
	{
		int i = 0;
		for (; i < alive && i < icons.Length; i++)
		{
			icons[i].gameObject.SetActive(true);
			icons[i].color = color;
		}

		for (; i < total && i < icons.Length; i++)
		{
			icons[i].gameObject.SetActive(true);
			icons[i].color = Color.gray;
		}

		for (; i < icons.Length; i++)
		{
			icons[i].gameObject.SetActive(false);
		}
	}

	protected virtual void OnEnable()
	{
		humanScore.text = Status.PoliceWins.ToString(CultureInfo.InvariantCulture);
		zombieScore.text = Status.TerristWins.ToString(CultureInfo.InvariantCulture);
		gameMode.text = client.DataPool.ModeRule;
		UpdatePlayers();
		// This pairs with the removal in OnDisable, so a disabled board gets no refresh calls.
		ClientManager.IndicatorChanged += UpdatePlayers;
		int side = client.DataPool.HeroSide;
		// Side 1 is human here and side 2 is zombie. The hero's side shows its icon and a colored
		// score, and the other side is grayed. Any other side value grays both.
		if (side == 1)
		{
			humanIcon.SetActive(true);
			zombieIcon.SetActive(false);
			humanScore.color = Orange;
			humanScore.effectColor = OrangeEffect;
			zombieScore.color = Gray;
			zombieScore.effectColor = GrayEffect;
		}
		else if (side == 2)
		{
			humanIcon.SetActive(false);
			zombieIcon.SetActive(true);
			humanScore.color = Gray;
			humanScore.effectColor = GrayEffect;
			zombieScore.color = Green;
			zombieScore.effectColor = GreenEffect;
		}
		else
		{
			humanIcon.SetActive(false);
			zombieIcon.SetActive(false);
			humanScore.color = zombieScore.color = Gray;
			humanScore.effectColor = zombieScore.effectColor = GrayEffect;
		}
	}

	protected virtual void OnDisable()
	{
		ClientManager.IndicatorChanged -= UpdatePlayers;
	}
}

/*
 * Shows the biochem level, progress and bonus of the hero, or of the viewed player when the hero
 * is missing or dead, and flashes the bar each time a refresh finds experience above zero.
 * Invalidate is hooked to two BattleEvent delegates while the component is enabled. Because they
 * are assigned rather than added to, this component replaces any other handler on them, and
 * OnDisable clears them. The flash coroutines share twinkleIndex so that a newer flash stops an
 * older one.
 */
using System.Text;
using client;
using client.data;
using UnityEngine;
using System.Collections;

public class BioLevelBar : MonoBehaviour
{
    public enum Type
    {
        Human,
        Zimbie
    }

    public Type type;
    public UISprite icon;
    public UILabel level;
    public UILabel addition;
    public UISlider progress;

    /// <summary>
    /// Generation counter for TwinkleTask: each run takes a new value and stops once a later run
    /// has taken another.
    /// </summary>
    private int twinkleIndex;

    public void OnEnable()
    {
        Invalidate();
        BattleEvent.BioExpChange = Invalidate;
        BattleEvent.ViewChange = Invalidate;
    }

    public void OnDisable()
    {
        BattleEvent.BioExpChange = null;
        BattleEvent.ViewChange = null;
    }

    /// <summary>
    /// The level is bioExp divided by the per-level need, truncated. For example, 250 exp with a
    /// need of 100 gives LV.2, and with a max level of 10 the slider is 250/1000 = 0.25.
    /// </summary>
    private void Invalidate()
    {
        PlayerData playerData = DataPool.HeroData;
        if (playerData == null || !playerData.Alive)
        {
            playerData = DataPool.GetPlayerData(DataPool.viewid);
        }
        if (playerData != null)
        {
            com.syvanex.data.GameRule ruler = DataPool.CurrentGameRule;
            // Returning when the zombie need is zero or less avoids dividing by it below, and it
            // leaves the display as it was.
            if (ruler.zombieExpNeed <= 0)
            {
                return;
            }

            if (playerData.IsZombie)
            {
                int lv = playerData.bioExp / ruler.zombieExpNeed;
                level.text = new StringBuilder("LV.").Append(lv).ToString();
                progress.sliderValue = (float)playerData.bioExp / (float)(ruler.zombieMaxLv * ruler.zombieExpNeed);

                int hp = 0;
                if (playerData.Property != null)
                {
                    // The zombie bonus is level times hpPlus, and it shows +0 when there is no
                    // Property.
                    hp = (lv * playerData.Property.hpPlus);
                }
                addition.text = new StringBuilder(TextPool.GetConcept(94)).Append("+").Append(hp).ToString();
            }
            else
            {
                int lv = playerData.bioExp / ruler.humanExpNeed;
                level.text = new StringBuilder("LV.").Append(lv).ToString();
                progress.sliderValue = (float)playerData.bioExp / (float)(ruler.humanMaxLv * ruler.humanExpNeed);
                addition.text = new StringBuilder(TextPool.GetConcept(89)).Append("+").Append(lv * ruler.humanAtkPerLv).ToString();
            }

            if (playerData.bioExp > 0)
            {
                StartCoroutine(TwinkleTask(0.15f, Color.white, Colors.Tran));
            }
        }
    }

    private IEnumerator TwinkleTask(float gap, Color from, Color to)
    {
        int currTwinkleIndex = ++twinkleIndex;

        // Two cycles of fading to `to` and back to `from`, each half lasting gap seconds, so about
        // 0.6 s at 0.15.
        for (int i = 0; i < 2; i++)
        {
            TweenColor.Begin(gameObject, gap, to);
            yield return new WaitForSeconds(gap);
            if (currTwinkleIndex != twinkleIndex)
            {
                break;
            }
            TweenColor.Begin(gameObject, gap, from);
            yield return new WaitForSeconds(gap);
            if (currTwinkleIndex != twinkleIndex)
            {
                break;
            }
        }
    }
}

/*
 * Extends the biochem scoreboard with a hunter panel that shows hunter and zombie counts from
 * DataPool.GetTerminators. The panel is shown on enable when BioHeros is not empty, and after that
 * it follows ClientManager.HunterIn, which is subscribed only while enabled. The counts refresh
 * with every player update while the panel is active.
 */
using System.Globalization;
using client;
using UnityEngine;

public class TerminatorScoreBoard : BiochemScoreBoard
{
    public GameObject hunterIn;
    public UILabel hunterCount;
    public UILabel ghostCount;

    public override void Awake()
    {
        base.Awake();
        hunterIn.SetActive(false);
    }

    protected override void UpdatePlayers()
    {
        base.UpdatePlayers();

        UpdateTerminators();
    }

    protected void UpdateTerminators()
    {
        // Skips the count lookup while the panel is hidden.
        if (hunterIn.activeInHierarchy)
        {
            int hunters;
            int zombies;
            DataPool.GetTerminators(out hunters, out zombies);
            hunterCount.text = hunters.ToString(CultureInfo.InvariantCulture);
            ghostCount.text = zombies.ToString(CultureInfo.InvariantCulture);
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // The panel is set visible before UpdateTerminators so that the counts fill in at once.
        hunterIn.SetActive(DataPool.BioHeros.Count > 0);
        UpdateTerminators();
        ClientManager.HunterIn += OnHunterIn;
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        hunterIn.SetActive(false);
        ClientManager.HunterIn -= OnHunterIn;
    }

    private void OnHunterIn(bool coming)
    {
        hunterIn.SetActive(coming);
        if (coming)
        {
            UpdateTerminators();
        }
    }
}

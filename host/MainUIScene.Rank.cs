using System;
using UnityEngine;
using static Scenes;

/// <summary>
/// The parts of the ranking window, the card window, the medal and the rank-up dialogs: the tab
/// bars, the panels they switch, the lists with their item templates and the dialogs' effects.
/// </summary>
public static partial class MainUIScene
{
    /// <summary>
    /// The ranking window's tabs: each button shows the panel of its name plus "Panel".
    /// </summary>
    static readonly string[] rankingTabs = { "Score", "Upgrade", "Team", "Medal" };
    static readonly Type[] rankingPanels = { typeof(ScoreRankingPanel), typeof(UpgradeRankingPanel), typeof(TeamRankPanel), typeof(MedalRankingPanel) };

    /// <summary>
    /// The card window's tabs, each showing the panel of its name plus "Panel", and the rank
    /// groups of the rank panel's tabs (RankPanel names the groups of the table).
    /// </summary>
    static readonly string[] cardTabs = { "Archive", "Medal", "Rank" };
    static readonly string[] rankGroups = { "Recruit", "Veteran" };

    static void FurnishRank(Component screen)
    {
        switch (screen)
        {
            case RankingWindow ranking:
                var bar = Child(ranking.gameObject, "rankingToolbar", true);
                bar.AddComponent<RankingToolbar>().rankingWindow = ranking;
                for (int i = 0; i < rankingTabs.Length; i++)
                {
                    Button(bar, rankingTabs[i]);
                    var panel = Child(ranking.gameObject, rankingTabs[i] + "Panel", false).AddComponent(rankingPanels[i]);
                    List(panel, "list", typeof(RankingListMgr), typeof(RankingListItem));
                    foreach (string button in new[] { "prev", "next" })
                        Part(panel, button, typeof(BoxCollider), typeof(UIButton));
                    foreach (string button in new[] { "friendOnly", "mine", "share" })
                        Part(panel, button, typeof(BoxCollider));
                }
                break;
            case MyCardWindow card:
                Toolbar(card, "cardToolbar", typeof(CardToolbar), cardTabs);
                // the profile is the panel shown first
                var archive = Child(card.gameObject, "ArchivePanel", true);
                archive.AddComponent<ArchiveDetail>();
                archive.AddComponent<ArchivePanel>();
                Child(archive, "signature", true).AddComponent<Signature>();
                var medals = Child(card.gameObject, "MedalPanel", false);
                Child(medals, "medalDetail", true).AddComponent<MedalDetail>();
                List(medals.AddComponent<MedalPanel>(), "list", typeof(MedalListMgr), typeof(MedalListItem));
                var ranks = Child(card.gameObject, "RankPanel", false);
                Toolbar(ranks.transform, "rankToolbar", typeof(RankToolbar), rankGroups);
                Child(ranks, "rankLevelInfo", true).AddComponent<RankLevelInfo>();
                List(ranks.AddComponent<RankPanel>(), "list", typeof(RankListMgr), typeof(RankListItem));
                break;
            case GetMedalDialog medal:
                // an effect for each class of medal: gold, silver, bronze
                medal.effects = new ParticleSystemController[3];
                for (int i = 0; i < medal.effects.Length; i++)
                    medal.effects[i] = Child(medal.gameObject, "effect" + i, false).AddComponent<ParticleSystemController>();
                break;
            case LevelUpDialog levelUp:
                Label(Part(levelUp, "confirm", typeof(BoxCollider)), "Label", null);
                break;
        }
    }

    /// <summary>
    /// A list (see List) with its rows (see Rows), inactive templates beside the grid.
    /// </summary>
    static void List(Component owner, string field, Type list, Type item)
    {
        Rows(List(owner, field, list), item);
    }
}

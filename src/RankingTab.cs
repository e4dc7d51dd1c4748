/*
 * RankingTab derives from IToolbar and adds no members of its own.
 */
using UnityEngine;

public class RankingTab : IToolbar
{
}

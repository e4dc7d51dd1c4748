using UnityEngine;

/// <summary>
/// The medal row of a player card: it holds the gold, silver and bronze medal counts the card's
/// labels show.
/// </summary>
public class MedalGroup : MonoBehaviour
{
}

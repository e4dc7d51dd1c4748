using UnityEngine;

/// <summary>
/// Gives the qualifying room its own Window type; behaviour is inherited.
/// </summary>
public class QualifyingRoomWindow : Window
{
}

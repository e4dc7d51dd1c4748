using System;
using UnityEngine;

/// <summary>
/// The hide animation of a form; OnHide is told the form's object once it has played.
/// </summary>
public class FormAnimation : MonoBehaviour
{
    public static event Action<GameObject> OnHide;
}

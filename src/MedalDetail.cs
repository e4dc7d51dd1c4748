/*
 * Holds the two labels that MedalPanel fills with the selected medal's name and description.
 */
using UnityEngine;

public class MedalDetail: MonoBehaviour
{
    public UILabel condition;
    public UILabel medalName;
}

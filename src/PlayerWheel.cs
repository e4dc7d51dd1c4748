/*
 * Window subclass that adds no members or behaviour of its own.
 */
using UnityEngine;

public class PlayerWheel : Window
{
}

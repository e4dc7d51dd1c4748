using UnityEngine;

/// <summary>
/// The arrows paging a scrolled row: prev shows unless on the first page, next unless on the last.
/// </summary>
public class SlipGroup : MonoBehaviour
{
    public GameObject prev;
    public GameObject next;

    public void Set(int current, int max)
    {
        NGUITools.SetActive(prev, current > 0);
        NGUITools.SetActive(next, current < max);
    }
}

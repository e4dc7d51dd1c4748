/*
 * List component for LineItemData entries, which LineWindow fills; it adds no members.
 */
using UnityEngine;

public class LineListMgr : ListComponent<LineItemData>
{
}

/*
 * Attaches one public integer index to its game object.
 */
using UnityEngine;

/*
 * 单选标签索引
 */
public class TabIndex : MonoBehaviour
{
    public int index;
}

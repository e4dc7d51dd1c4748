/*
 * A table of Head entries that uses only the generic TableComponent behaviour.
 */
using UnityEngine;
using com.syvanex.data;

public class HeadIconTableComponent : TableComponent<Head>
{
}

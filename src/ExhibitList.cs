/*
 * A list component whose entries are ExhibitData values.
 */
using UnityEngine;

public class ExhibitList : ListComponent<ExhibitData> {
}

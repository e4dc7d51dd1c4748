/*
 * Defines an exhibit entry as a Type tag plus an id.
 */
using UnityEngine;

public class ExhibitData {
    public enum Type {
        Role,
        Item,
    }

    public Type type;
    public int id;
}

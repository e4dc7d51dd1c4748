/*
 * Serializable holder that wraps a single list of integers in one object.
 */
using System.Collections.Generic;

[System.Serializable]
internal class DummySerial
{
    public List<int> list = null;
}

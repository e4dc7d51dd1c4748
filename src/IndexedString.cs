using System.Collections.Generic;

/// <summary>
/// An event key: each distinct text gets one index, so keys compare and hash by that number.
/// </summary>
public sealed class IndexedString
{
    static readonly Dictionary<string, int> indices = new Dictionary<string, int>();

    readonly int index;
    readonly string text;

    IndexedString(string text)
    {
        this.text = text;
        lock (indices)
        {
            if (!indices.TryGetValue(text, out index))
            {
                index = indices.Count;
                indices.Add(text, index);
            }
        }
    }

    public static implicit operator IndexedString(string text)
    {
        return new IndexedString(text);
    }

    public override bool Equals(object obj)
    {
        IndexedString other = obj as IndexedString;
        return other != null && other.index == index;
    }

    public override int GetHashCode()
    {
        return index;
    }

    public override string ToString()
    {
        return text;
    }
}

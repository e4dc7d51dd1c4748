// Stand-in for NGUI (the UI plug-in; no registry package): BetterList<T>, NGUI's list with a public buffer and size.
using System;
using System.Collections;
using System.Collections.Generic;

public class BetterList<T> : IEnumerable<T>
{
    public T[] buffer;
    public int size;

    public BetterList() { }

    public T this[int i] { get { return buffer[i]; } set { buffer[i] = value; } }

    public IEnumerator<T> GetEnumerator()
    {
        for (int i = 0; i < size; ++i) yield return buffer[i];
    }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

    void Grow()
    {
        var newList = new T[buffer == null ? 32 : Math.Max(buffer.Length << 1, 32)];
        if (buffer != null && size > 0) Array.Copy(buffer, newList, size);
        buffer = newList;
    }

    public void Clear() { size = 0; }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length) Grow();
        buffer[size++] = item;
    }

    public int IndexOf(T item)
    {
        if (buffer == null) return -1;
        return Array.IndexOf(buffer, item, 0, size);
    }

    public bool Contains(T item) { return IndexOf(item) >= 0; }

    public bool Remove(T item)
    {
        int i = IndexOf(item);
        if (i < 0) return false;
        RemoveAt(i);
        return true;
    }

    public void RemoveAt(int index)
    {
        if (buffer == null || index < 0 || index >= size) return;
        --size;
        Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default(T);
    }

    public T[] ToArray()
    {
        var arr = new T[size];
        if (size > 0) Array.Copy(buffer, arr, size);
        return arr;
    }

    // This project's addition: adopt an existing array as the contents.
    public void SetBuffer(T[] items)
    {
        buffer = items;
        size = items != null ? items.Length : 0;
    }
}

// Stand-in for NGUI (the UI plug-in; no registry package): BetterList<T>, NGUI's list with a public buffer and size.
using System;
using System.Collections;
using System.Collections.Generic;

public class BetterList<T> : IEnumerable<T>
{
    public T[] buffer;
    public int size;

    public BetterList() { }
    public BetterList(int capacity) { buffer = new T[Math.Max(capacity, 0)]; }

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
    public void Release() { size = 0; buffer = null; }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length) Grow();
        buffer[size++] = item;
    }

    public void Insert(int index, T item)
    {
        if (buffer == null || size == buffer.Length) Grow();
        if (index < 0 || index >= size) { Add(item); return; }
        Array.Copy(buffer, index, buffer, index + 1, size - index);
        buffer[index] = item;
        ++size;
    }

    public void AddRange(IEnumerable<T> items) { foreach (T item in items) Add(item); }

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

    public T Pop()
    {
        if (buffer == null || size == 0) return default(T);
        T val = buffer[--size];
        buffer[size] = default(T);
        return val;
    }

    public T[] ToArray()
    {
        var arr = new T[size];
        if (size > 0) Array.Copy(buffer, arr, size);
        return arr;
    }

    public void Trim()
    {
        if (buffer != null && size < buffer.Length) Array.Resize(ref buffer, size);
    }

    public void Sort(Comparison<T> comparer) { if (size > 1) Array.Sort(buffer, 0, size, Comparer<T>.Create(comparer)); }

    // This project's addition: adopt an existing array as the contents.
    public void SetBuffer(T[] items)
    {
        buffer = items;
        size = items != null ? items.Length : 0;
    }

    public void SetBuffer(T[] items, int count)
    {
        buffer = items;
        size = items != null ? Math.Min(count, items.Length) : 0;
    }
}

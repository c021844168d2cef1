// Stand-in for spine-csharp: ExposedList<T>, a list whose backing array and count are open to callers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Spine
{
    public class ExposedList<T> : IEnumerable<T>
    {
        public T[] Items;
        public int Count;

        public ExposedList() : this(4) { }
        public ExposedList(int capacity) { Items = new T[capacity]; }

        public void Add(T item)
        {
            if (Count == Items.Length) Array.Resize(ref Items, Math.Max(4, Count * 2));
            Items[Count++] = item;
        }

        /// <summary>Sets Count to newSize: new slots hold the default value, dropped ones are cleared.</summary>
        public ExposedList<T> Resize(int newSize)
        {
            if (newSize > Items.Length) Array.Resize(ref Items, newSize);
            else Array.Clear(Items, newSize, Items.Length - newSize);
            Count = newSize;
            return this;
        }

        public void Clear()
        {
            Array.Clear(Items, 0, Count);
            Count = 0;
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Changing the list while walking it does not throw here, unlike spine-csharp's
            // ExposedList, whose enumerator throws.
            for (int i = 0; i < Count; i++) yield return Items[i];
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

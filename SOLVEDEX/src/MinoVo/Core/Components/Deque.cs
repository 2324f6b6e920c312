using System;
using System.Collections;
using System.Collections.Generic;

namespace Minovo.Core.Components
{
    /// <summary>
    /// Double-ended queue on a growing ring buffer: add and remove at both ends in constant time.
    /// Enumerates from front to back.
    /// </summary>
    public class Deque<T> : IEnumerable<T>
    {
        private T[] _items;
        private int _head;

        public Deque()
        {
            _items = new T[4];
        }

        public Deque(IEnumerable<T> elements) : this()
        {
            foreach (var element in elements)
                AddToBack(element);
        }

        public int Count { get; private set; }

        public void AddToFront(T item)
        {
            Grow();
            _head = (_head - 1 + _items.Length) % _items.Length;
            _items[_head] = item;
            Count++;
        }

        public void AddToBack(T item)
        {
            Grow();
            _items[(_head + Count) % _items.Length] = item;
            Count++;
        }

        public T GetFirst()
        {
            if (Count == 0)
                throw new InvalidOperationException("The deque is empty");
            return _items[_head];
        }

        public T RemoveFromFront()
        {
            var item = GetFirst();
            _items[_head] = default(T);
            _head = (_head + 1) % _items.Length;
            Count--;
            return item;
        }

        public T RemoveFromBack()
        {
            if (Count == 0)
                throw new InvalidOperationException("The deque is empty");
            int last = (_head + Count - 1) % _items.Length;
            var item = _items[last];
            _items[last] = default(T);
            Count--;
            return item;
        }

        public void Clear()
        {
            Array.Clear(_items, 0, _items.Length);
            _head = 0;
            Count = 0;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return _items[(_head + i) % _items.Length];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void Grow()
        {
            if (Count < _items.Length)
                return;
            var items = new T[_items.Length * 2];
            for (int i = 0; i < Count; i++)
                items[i] = _items[(_head + i) % _items.Length];
            _items = items;
            _head = 0;
        }
    }
}

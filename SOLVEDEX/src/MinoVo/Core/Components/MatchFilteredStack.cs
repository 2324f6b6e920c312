/*
 * A stack that, after each push, drops a run at the top when it repeats the run just below it. It
 * checks run lengths from 1 up to the limit passed to the constructor. Peek and Pop work on the
 * end of the list and throw when the list is empty.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Minovo.Core.Components
{
    public class MatchFilteredStack<T>
    {
        private readonly List<T> _list = new List<T>();
        private readonly int _maxMatchLength = 3;

        public MatchFilteredStack(int maxMatchLength)
        {
            _maxMatchLength = maxMatchLength;
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public T Peek()
        {
            if (_list.Count == 0)
            {
                throw new InvalidOperationException("MatchFilteredStack is empty");
            }
            return _list[_list.Count - 1];
        }

        public T Pop()
        {
            var item = Peek();
            _list.RemoveAt(_list.Count - 1);
            return item;
        }

        public void Push(T element)
        {
            _list.Add(element);
            Filter();
        }

        private void Filter()
        {
            // Lengths are tried in increasing order, once each per push, so a removal at a shorter
            // length changes what the longer lengths compare. A limit of zero or less turns
            // filtering off.
            for (var j = 1; j <= _maxMatchLength; j++)
            {
                FilterForLength(j);
            }
        }

        private void FilterForLength(int length)
        {
            if (_list.Count < 2 * length)
            {
                return;
            }
            var index = _list.Count;

            // With [A, B, A] and B pushed, length 2 compares A, B with A, B and removes the top
            // pair, leaving [A, B]. Pushing A onto [A] leaves [A] at length 1.
            var last = GetRange(index - length, length);
            var secondLast = GetRange(index - 2 * length, length);

            if (!last.SequenceEqual(secondLast))
            {
                return;
            }

            _list.RemoveRange(index - length, length);
        }

        private IEnumerable<T> GetRange(int index, int count)
        {
            for (var i = index; i < index + count; i++)
            {
                yield return _list[i];
            }
        }

        public void Clear()
        {
            _list.Clear();
        }
    }
}

/*
 * Treats a deque as a ring. Rolling moves one element between the ends, Peek reads the front, and
 * RollUntil keeps rolling clockwise to bring a wanted element to the front. Enumeration goes
 * straight to the deque, starting at the current front.
 */
using System.Collections;
using System.Collections.Generic;

namespace Minovo.Core.Components
{
    public class LoopDeque<T> : IEnumerable<T>
    {
        private readonly Deque<T> _deque;

        public LoopDeque(IEnumerable<T> elements)
        {
            _deque = new Deque<T>(elements);
        }

        public LoopDeque()
        {
            _deque = new Deque<T>();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _deque.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _deque.GetEnumerator();
        }

        public T Peek()
        {
            return _deque.GetFirst();
        }

        /// <summary>
        /// Roll the LoopDeque counter-clockwise.
        /// Last element becomes the first.
        /// </summary>
        public void RollCounterClockwise()
        {
            T last = _deque.RemoveFromBack();
            _deque.AddToFront(last);
        }

        /// <summary>
        /// Roll the LoopDeque clockwise.
        /// First element becomes the last.
        /// </summary>
        public void RollClockwise()
        {
            T last = _deque.RemoveFromFront();
            _deque.AddToBack(last);
        }

        /// <summary>
        /// Roll the LoopDeque clockwise until the desired element is at the front
        /// </summary>
        /// <returns>
        /// <c>true</c> if the element was found; otherwise, <c>false</c>.
        /// </returns>
        /// <param name="element">Element.</param>
        public bool RollUntil(T element)
        {
            // One roll per element marks a full turn: the search gives up once every element
            // has been at the front.
            T current = Peek();
            int size = _deque.Count;
            int rolls = 0;

            // Ring A, B, C with RollUntil(C) turns to B, C, A and then C, A, B, and returns true.
            // For a missing D it turns back to A, B, C and returns false. A front value that
            // occurs twice does not end the search early.
            while (!current.Equals(element))
            {
                RollClockwise();
                rolls++;

                current = Peek();
                if (rolls >= size)
                {
                    return false;
                }
            }

            return true;
        }

        public void Add(T element)
        {
            _deque.AddToBack(element);
        }

        public void Clear()
        {
            _deque.Clear();
        }
    }
}

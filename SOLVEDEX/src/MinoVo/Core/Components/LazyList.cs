/*
 * Keeps a list whose removals are deferred. Remove, RemoveAll and Clear only queue values, and Get
 * applies both queues before returning the live list itself.
 */
using System.Collections.Generic;

namespace Minovo.Core.Components
{
    public class LazyList<T>
    {
        private readonly List<T> _data = new List<T>();
        private readonly Queue<T> _removeValuesAll = new Queue<T>();
        private readonly Queue<T> _removeValues = new Queue<T>();

        public void Add(T data)
        {
            // Null is never stored, so the Equals calls made on stored items during cleanup never
            // run on null.
            if (data != null)
            {
                _data.Add(data);
            }
        }

        public void AddNotExist(T data)
        {
            // Values already queued for removal still count as present here.
            if (!_data.Contains(data))
            {
                Add(data);
            }
        }

        public void Remove(T data)
        {
            RegisterRemoval(_removeValues, data);
        }

        public void RemoveAll(T data)
        {
            RegisterRemoval(_removeValuesAll, data);
        }

        public void Clear()
        {
            T[] array = _data.ToArray();
            for (int i = 0; i < array.Length; i++)
            {
                RegisterRemoval(_removeValuesAll, array[i]);
            }
        }

        private void RegisterRemoval(Queue<T> queue, T data)
        {
            // A value absent at this moment is not queued, so it survives the next Get even if it
            // is added before then.
            if (data != null && _data.Contains(data))
            {
                queue.Enqueue(data);
            }
        }

        public List<T> Get()
        {
            Clean(_removeValuesAll);
            while (_removeValues.Count > 0)
            {
                _data.Remove(_removeValues.Dequeue());
            }
            return _data;
        }

        private void Clean(Queue<T> queue)
        {
            while (queue.Count > 0)
            {
                T value = queue.Dequeue();
                for (int i = _data.Count - 1; i >= 0; --i)
                {
                    // Scanning backwards keeps indexes valid while items are removed. Every item
                    // equal to the queued value goes, so [A, B, A] with A queued becomes [B].
                    if (_data[i].Equals(value))
                    {
                        _data.Remove(_data[i]);
                    }
                }
            }
        }
    }
}

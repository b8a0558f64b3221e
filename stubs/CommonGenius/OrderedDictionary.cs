// Stand-in for CommonGenius.Collections.OrderedDictionary<TKey, TValue>: a dictionary that keeps its insertion order and is indexable by position.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CommonGenius.Collections
{
    public class OrderedDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        readonly List<TKey> order = new List<TKey>();
        readonly Dictionary<TKey, TValue> map = new Dictionary<TKey, TValue>();

        public int Count { get { return order.Count; } }

        // Values in insertion order.
        public IList<TValue> Values { get { return order.Select(k => map[k]).ToList(); } }

        public TValue this[int index] { get { return map[order[index]]; } }

        public void Add(TKey key, TValue value)
        {
            map.Add(key, value);
            order.Add(key);
        }

        public bool ContainsKey(TKey key) { return map.ContainsKey(key); }

        public bool TryGetValue(TKey key, out TValue value) { return map.TryGetValue(key, out value); }

        // Position of key in insertion order, -1 when absent.
        public int IndexOfKey(TKey key) { return map.ContainsKey(key) ? order.IndexOf(key) : -1; }

        public void Clear()
        {
            map.Clear();
            order.Clear();
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            foreach (TKey k in order) yield return new KeyValuePair<TKey, TValue>(k, map[k]);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

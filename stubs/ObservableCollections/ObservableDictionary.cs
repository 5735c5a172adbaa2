// Stand-in for ObservableCollections' ObservableDictionary: the dictionary members the project calls.
using System.Collections.Generic;

namespace ObservableCollections
{
    /// <summary>
    /// Raises no CollectionChanged events, unlike the real ObservableDictionary.
    /// </summary>
    public class ObservableDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> dictionary = new();

        public int Count => dictionary.Count;

        public TValue this[TKey key] => dictionary[key];

        public void Add(TKey key, TValue value) => dictionary.Add(key, value);

        public bool Remove(TKey key, out TValue value) => dictionary.Remove(key, out value);

        public bool TryGetValue(TKey key, out TValue value) => dictionary.TryGetValue(key, out value);
    }
}

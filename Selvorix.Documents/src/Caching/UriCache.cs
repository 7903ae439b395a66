using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvorix.Documents.Caching
{
    /// <summary>
    /// Holds values keyed by their <see cref="Uri"/> and keeps at most a given number of them,
    /// dropping the least used and least recently used entries first.
    /// </summary>
    /// <typeparam name="T">The type of the cached values.</typeparam>
    internal class UriCache<T>
    {
        private Dictionary<Uri, CacheEntry> entriesValue;
        private int capacityValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="UriCache{T}"/> class.
        /// </summary>
        /// <param name="capacity">The number of entries kept when the cache is trimmed.</param>
        public UriCache(int capacity)
        {
            entriesValue = new Dictionary<Uri, CacheEntry>();
            capacityValue = capacity;
        }

        /// <summary>
        /// Removes all entries.
        /// </summary>
        public void Clear()
        {
            entriesValue.Clear();
        }

        /// <summary>
        /// Determines whether an entry exists for the given address.
        /// </summary>
        public bool Contains(Uri uri)
        {
            return entriesValue.ContainsKey(uri);
        }

        /// <summary>
        /// Gets the value stored for the given address and records the access.
        /// </summary>
        public bool TryGetValue(Uri uri, out T value)
        {
            CacheEntry entry;
            if (entriesValue.TryGetValue(uri, out entry))
            {
                value = entry.Value;
                // Hits are counted only here; an added entry starts at zero hits, so a value that
                // is never read is the first to be trimmed.
                entry.HitCount = entry.HitCount + 1;
                entry.LastAccess = DateTime.Now;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Adds a value for the given address.
        /// </summary>
        public void Add(Uri uri, T value)
        {
            var entry = new CacheEntry();
            entry.Value = value;
            entry.LastAccess = DateTime.Now;
            // Adding an address that is already present throws from the dictionary rather than
            // replacing the value.
            entriesValue.Add(uri, entry);
        }

        /// <summary>
        /// Removes the least used entries until no more than the capacity remain.
        /// </summary>
        public void Trim()
        {
            // At or below capacity nothing is removed, so a cache with capacity zero empties fully
            // once trimmed.
            if (entriesValue.Count <= capacityValue) return;

            // Fewest hits go first and ties go to the oldest access; for example, with 12 entries
            // and capacity 10, the two least-hit entries are dropped.
            var surplus = entriesValue
                .OrderBy(p => p.Value.HitCount)
                .ThenBy(p => p.Value.LastAccess)
                .Select(p => p.Key)
                .Take(entriesValue.Count - capacityValue);

            // The query is lazy and reads the dictionary while entries are removed, so every
            // removal here happens during enumeration of the same dictionary.
            foreach (var uri in surplus)
                entriesValue.Remove(uri);
        }

        /// <summary>
        /// Holds one value plus the use counts that Trim orders by.
        /// </summary>
        private class CacheEntry
        {
            private T valueValue;
            private int hitCountValue;
            private DateTime lastAccessValue;

            public T Value
            {
                get { return valueValue; }
                set { valueValue = value; }
            }

            public int HitCount
            {
                get { return hitCountValue; }
                set { hitCountValue = value; }
            }

            public DateTime LastAccess
            {
                get { return lastAccessValue; }
                set { lastAccessValue = value; }
            }
        }
    }
}

namespace Selvorix.Documents.Cache
{
    using System;
    using Selvorix.Documents.Caching;

    /// <summary>
    /// A thread-safe cache of values keyed by part URI. Values are added while a page is being
    /// built and the cache is trimmed to its capacity only on <see cref="Commit"/>, so nothing a
    /// page still uses is dropped while it is built.
    /// </summary>
    /// <typeparam name="T">The type of the cached values.</typeparam>
    public class SimpleCache<T>
    {
        private readonly UriCache<T> cache;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleCache{T}"/> class.
        /// </summary>
        /// <param name="capacity">The number of values kept after each commit.</param>
        public SimpleCache(int capacity)
        {
            this.cache = new UriCache<T>(capacity);
        }

        /// <summary>
        /// Gets the value cached for a URI.
        /// </summary>
        public bool TryGetValue(Uri uri, out T value)
        {
            lock (this.cache)
            {
                return this.cache.TryGetValue(uri, out value);
            }
        }

        /// <summary>
        /// Adds a value for a URI, unless one is cached already.
        /// </summary>
        public void AddToMemory(Uri uri, T value)
        {
            lock (this.cache)
            {
                if (!this.cache.Contains(uri))
                {
                    this.cache.Add(uri, value);
                }
            }
        }

        /// <summary>
        /// Drops the least used values beyond the capacity.
        /// </summary>
        public void Commit()
        {
            lock (this.cache)
            {
                this.cache.Trim();
            }
        }

        /// <summary>
        /// Removes every value.
        /// </summary>
        public void Clear()
        {
            lock (this.cache)
            {
                this.cache.Clear();
            }
        }
    }
}

using System;
using System.Collections.Concurrent;

namespace com.galnotia.sw.core.system
{
    /// <summary>
    /// Process-wide cache.
    /// </summary>
    public static class Cache
    {
        /// <summary>
        /// One entry per type: Add replaces the entry before it, Get gives default when there is none.
        /// </summary>
        public static class Keys
        {
            private static readonly ConcurrentDictionary<Type, object> entries = new ConcurrentDictionary<Type, object>();

            public static void Add<T>(T entry) => entries[typeof(T)] = entry;

            public static T Get<T>() => entries.TryGetValue(typeof(T), out object entry) ? (T)entry : default;
        }
    }
}

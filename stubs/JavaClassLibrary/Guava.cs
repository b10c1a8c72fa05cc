// Stand-in for Google Guava's com.google.common.collect.ArrayListMultimap as 007 calls it
// (create, put): each key holds the list of values put under it, in order, duplicates kept.
using System.Collections.Generic;

namespace com.google.common.collect
{
    public sealed class ArrayListMultimap : java.lang.Object
    {
        private readonly Dictionary<object, java.util.ArrayList> entries = new Dictionary<object, java.util.ArrayList>(java.util.JavaComparer.Instance);

        private ArrayListMultimap() { }

        public static ArrayListMultimap create() { return new ArrayListMultimap(); }

        public bool put(object key, object value)
        {
            java.util.ArrayList values;
            if (!entries.TryGetValue(key ?? NullKey, out values)) entries[key ?? NullKey] = values = new java.util.ArrayList();
            return values.add(value);
        }

        private static readonly object NullKey = new object();
    }
}

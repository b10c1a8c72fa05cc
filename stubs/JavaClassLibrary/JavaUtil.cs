// Stand-in for the Java class library's java.util collections and helpers as 007 calls them,
// over System.Collections.Generic. Java semantics kept: elements and keys are compared with
// their equals/hashCode (the .NET Equals/GetHashCode, which java.lang.Object forwards to),
// TreeMap/TreeSet keep their keys in natural order (strings by UTF-16 code units), HashMap and
// HashSet accept null, Hashtable refuses it, get(i) outside the list throws
// IndexOutOfBoundsException, toString prints "[a, b]" and "{k=v}".
using System;
using System.Collections;
using Generic = System.Collections.Generic;

namespace java.util
{
    public interface Iterator
    {
        bool hasNext();
        object next();
        void remove();
    }

    public interface Collection : IEnumerable
    {
        int size();
        bool isEmpty();
        bool contains(object o);
        bool containsAll(Collection c);
        bool add(object o);
        bool addAll(Collection c);
        bool remove(object o);
        void clear();
        Iterator iterator();
        object[] toArray();
    }

    public interface List : Collection
    {
        bool equals(object o);
        object get(int index);
        object set(int index, object element);
        void add(int index, object element);
        object remove(int index);
        int indexOf(object o);
        int lastIndexOf(object o);
    }

    public interface Set : Collection
    {
    }

    public interface SortedSet : Set
    {
    }

    public interface Map
    {
        int size();
        bool isEmpty();
        bool containsKey(object key);
        bool containsValue(object value);
        object get(object key);
        object put(object key, object value);
        object remove(object key);
        void clear();
        Set keySet();
    }

    /// <summary>Java's equality and ordering of elements and keys.</summary>
    [Serializable]
    internal sealed class JavaComparer : Generic.IEqualityComparer<object>, Generic.IComparer<object>
    {
        public static readonly JavaComparer Instance = new JavaComparer();
        public new bool Equals(object a, object b) { return a == null ? b == null : a.Equals(b); }
        public int GetHashCode(object o) { return o == null ? 0 : (o is string ? java.lang.String.instancehelper_hashCode((string)o) : o.GetHashCode()); }

        public int Compare(object a, object b)
        {
            if (a == null || b == null) throw new java.lang.NullPointerException();
            if (a is string && b is string) return string.CompareOrdinal((string)a, (string)b);
            IComparable c = a as IComparable;
            if (c == null) throw new java.lang.ClassCastException(a.GetType().FullName + " cannot be cast to java.lang.Comparable");
            return c.CompareTo(b);
        }
    }

    /// <summary>Iterates over a snapshot; remove() removes the last element from the source.</summary>
    [Serializable]
    internal sealed class SnapshotIterator : Iterator
    {
        private readonly object[] items;
        private readonly Action<object> removeFrom;
        private int index;
        public SnapshotIterator(object[] items, Action<object> removeFrom) { this.items = items; this.removeFrom = removeFrom; }
        public bool hasNext() { return index < items.Length; }
        public object next() { if (index >= items.Length) throw new NoSuchElementException(); return items[index++]; }
        /// <summary>
        /// Unlike Java, remove() may be called again after the same next() and removes another
        /// equal element, and changes to the source during iteration raise no
        /// ConcurrentModificationException.
        /// </summary>
        public void remove() { if (index == 0) throw new java.lang.IllegalStateException(); removeFrom(items[index - 1]); }
    }

    [Serializable]
    public abstract class AbstractCollection : java.lang.Object, Collection
    {
        public abstract int size();
        public abstract bool add(object o);
        public abstract bool remove(object o);
        public abstract void clear();
        public abstract object[] toArray();
        public virtual bool isEmpty() { return size() == 0; }
        public virtual Iterator iterator() { return new SnapshotIterator(toArray(), o => remove(o)); }

        public virtual bool contains(object o)
        {
            foreach (object e in toArray()) if (JavaComparer.Instance.Equals(o, e)) return true;
            return false;
        }

        public virtual bool containsAll(Collection c)
        {
            foreach (object e in c.toArray()) if (!contains(e)) return false;
            return true;
        }

        public virtual bool addAll(Collection c)
        {
            bool changed = false;
            foreach (object e in c.toArray()) changed |= add(e);
            return changed;
        }

        public IEnumerator GetEnumerator() { return toArray().GetEnumerator(); }

        public override string toString()
        {
            java.lang.StringBuilder sb = new java.lang.StringBuilder("[");
            object[] items = toArray();
            for (int i = 0; i < items.Length; i++)
            {
                if (i > 0) sb.append(", ");
                sb.append(items[i] == this ? "(this Collection)" : items[i]);
            }
            return sb.append("]").toString();
        }
    }

    [Serializable]
    public abstract class AbstractList : AbstractCollection, List
    {
        public abstract object get(int index);
        public abstract object set(int index, object element);
        public abstract void add(int index, object element);
        public abstract object remove(int index);
        public override bool add(object o) { add(size(), o); return true; }

        public virtual int indexOf(object o)
        {
            for (int i = 0; i < size(); i++) if (JavaComparer.Instance.Equals(o, get(i))) return i;
            return -1;
        }

        public virtual int lastIndexOf(object o)
        {
            for (int i = size() - 1; i >= 0; i--) if (JavaComparer.Instance.Equals(o, get(i))) return i;
            return -1;
        }

        public override bool contains(object o) { return indexOf(o) >= 0; }

        public override bool remove(object o)
        {
            int i = indexOf(o);
            if (i < 0) return false;
            remove(i);
            return true;
        }

        public override bool equals(object o)
        {
            if (o == this) return true;
            List other = o as List;
            if (other == null || other.size() != size()) return false;
            for (int i = 0; i < size(); i++) if (!JavaComparer.Instance.Equals(get(i), other.get(i))) return false;
            return true;
        }

        public override int hashCode()
        {
            int h = 1;
            for (int i = 0; i < size(); i++) h = unchecked(31 * h + JavaComparer.Instance.GetHashCode(get(i)));
            return h;
        }
    }

    [Serializable]
    public class ArrayList : AbstractList
    {
        private readonly Generic.List<object> items;

        public ArrayList() { items = new Generic.List<object>(); }
        /// <summary>
        /// A negative capacity throws .NET's ArgumentOutOfRangeException here, not Java's
        /// IllegalArgumentException.
        /// </summary>
        public ArrayList(int initialCapacity) { items = new Generic.List<object>(initialCapacity); }
        public ArrayList(Collection c) { items = new Generic.List<object>(c.toArray()); }

        private void check(int index, int limit)
        {
            if (index < 0 || index >= limit) throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + items.Count);
        }

        public override int size() { return items.Count; }
        public override object get(int index) { check(index, items.Count); return items[index]; }
        public override object set(int index, object element) { check(index, items.Count); object old = items[index]; items[index] = element; return old; }
        public override void add(int index, object element) { check(index, items.Count + 1); items.Insert(index, element); }
        public override bool add(object o) { items.Add(o); return true; }
        public override object remove(int index) { check(index, items.Count); object old = items[index]; items.RemoveAt(index); return old; }
        public override void clear() { items.Clear(); }
        public override object[] toArray() { return items.ToArray(); }
        public override Iterator iterator() { return new ListIterator(this); }

        /// <summary>Walks the list by position; remove() removes the element last returned.</summary>
        private sealed class ListIterator : Iterator
        {
            private readonly ArrayList list;
            private int cursor, lastReturned = -1;
            public ListIterator(ArrayList list) { this.list = list; }
            public bool hasNext() { return cursor < list.size(); }

            public object next()
            {
                if (cursor >= list.size()) throw new NoSuchElementException();
                lastReturned = cursor++;
                return list.get(lastReturned);
            }

            public void remove()
            {
                if (lastReturned < 0) throw new java.lang.IllegalStateException();
                list.remove(lastReturned);
                cursor = lastReturned;
                lastReturned = -1;
            }
        }
    }

    public static class Arrays
    {
        /// <summary>
        /// The result is a separate, growable ArrayList holding the array's elements, whereas
        /// Java's asList is a fixed-size view that writes through to the array.
        /// </summary>
        public static List asList(params object[] a)
        {
            ArrayList list = new ArrayList(a.Length);
            foreach (object o in a) list.add(o);
            return list;
        }
    }

    [Serializable]
    public class HashSet : AbstractCollection, Set
    {
        private readonly Generic.HashSet<object> items;
        public HashSet() { items = new Generic.HashSet<object>(JavaComparer.Instance); }
        public HashSet(Collection c) : this() { addAll(c); }
        public override int size() { return items.Count; }
        public override bool contains(object o) { return items.Contains(o); }
        public override bool add(object o) { return items.Add(o); }
        public override bool remove(object o) { return items.Remove(o); }
        public override void clear() { items.Clear(); }
        public override object[] toArray() { object[] a = new object[items.Count]; items.CopyTo(a); return a; }

        public override bool equals(object o)
        {
            Set other = o as Set;
            return other != null && other.size() == size() && containsAll(other);
        }

        public override int hashCode()
        {
            int h = 0;
            foreach (object e in items) h = unchecked(h + JavaComparer.Instance.GetHashCode(e));
            return h;
        }
    }

    [Serializable]
    public class TreeSet : AbstractCollection, SortedSet
    {
        private readonly Generic.SortedSet<object> items = new Generic.SortedSet<object>(JavaComparer.Instance);
        public override int size() { return items.Count; }
        public override bool contains(object o) { return items.Contains(o); }
        public override bool add(object o) { return items.Add(o); }
        public override bool remove(object o) { return items.Remove(o); }
        public override void clear() { items.Clear(); }
        public override object[] toArray() { object[] a = new object[items.Count]; items.CopyTo(a); return a; }
    }

    /// <summary>Map over a .NET dictionary; a null key is kept under a private marker.</summary>
    [Serializable]
    public abstract class AbstractMap : java.lang.Object, Map
    {
        [Serializable]
        private sealed class NullKey
        {
            public static readonly NullKey Value = new NullKey();
            public override bool Equals(object o) { return o is NullKey; }
            public override int GetHashCode() { return 0; }
        }

        private readonly Generic.IDictionary<object, object> entries;
        private readonly bool allowNull;

        protected AbstractMap(Generic.IDictionary<object, object> entries, bool allowNull)
        {
            this.entries = entries;
            this.allowNull = allowNull;
        }

        private object wrap(object key)
        {
            if (key != null) return key;
            if (!allowNull) throw new java.lang.NullPointerException();
            return NullKey.Value;
        }

        private static object unwrap(object key) { return key is NullKey ? null : key; }

        public int size() { return entries.Count; }
        public bool isEmpty() { return entries.Count == 0; }
        public bool containsKey(object key) { return entries.ContainsKey(wrap(key)); }

        public bool containsValue(object value)
        {
            foreach (object v in entries.Values) if (JavaComparer.Instance.Equals(value, v)) return true;
            return false;
        }

        public object get(object key)
        {
            object value;
            return entries.TryGetValue(wrap(key), out value) ? value : null;
        }

        public object put(object key, object value)
        {
            if (value == null && !allowNull) throw new java.lang.NullPointerException();
            object k = wrap(key), old;
            entries.TryGetValue(k, out old);
            entries[k] = value;
            return old;
        }

        public object remove(object key)
        {
            object k = wrap(key), old;
            if (!entries.TryGetValue(k, out old)) return null;
            entries.Remove(k);
            return old;
        }

        public void clear() { entries.Clear(); }

        /// <summary>The keys, in the map's order; removing one through the set's iterator
        /// removes it from the map.</summary>
        public Set keySet()
        {
            // The key set is a snapshot taken now, so keys put into the map later do not appear in
            // it, whereas Java's keySet is a live view.
            KeySet keys = new KeySet(this);
            foreach (object k in entries.Keys) keys.items.Add(unwrap(k));
            return keys;
        }

        [Serializable]
        private sealed class KeySet : AbstractCollection, Set
        {
            internal readonly Generic.List<object> items = new Generic.List<object>();
            private readonly AbstractMap map;
            public KeySet(AbstractMap map) { this.map = map; }
            public override int size() { return items.Count; }
            public override bool contains(object o) { return map.containsKey(o); }
            public override bool add(object o) { throw new java.lang.UnsupportedOperationException(); }
            public override bool remove(object o) { bool had = map.containsKey(o); map.remove(o); items.Remove(o); return had; }
            public override void clear() { map.clear(); items.Clear(); }
            public override object[] toArray() { return items.ToArray(); }
        }

        public override bool equals(object o)
        {
            Map other = o as Map;
            if (other == null || other.size() != size()) return false;
            foreach (Generic.KeyValuePair<object, object> e in entries)
            {
                object key = unwrap(e.Key);
                if (!other.containsKey(key) || !JavaComparer.Instance.Equals(e.Value, other.get(key))) return false;
            }
            return true;
        }

        public override int hashCode()
        {
            int h = 0;
            foreach (Generic.KeyValuePair<object, object> e in entries)
                h = unchecked(h + (JavaComparer.Instance.GetHashCode(unwrap(e.Key)) ^ JavaComparer.Instance.GetHashCode(e.Value)));
            return h;
        }

        public override string toString()
        {
            java.lang.StringBuilder sb = new java.lang.StringBuilder("{");
            bool first = true;
            foreach (Generic.KeyValuePair<object, object> e in entries)
            {
                if (!first) sb.append(", ");
                first = false;
                sb.append(unwrap(e.Key)).append("=").append(e.Value);
            }
            return sb.append("}").toString();
        }
    }

    [Serializable]
    public class HashMap : AbstractMap
    {
        public HashMap() : base(new Generic.Dictionary<object, object>(JavaComparer.Instance), true) { }
        protected HashMap(Generic.IDictionary<object, object> entries, bool allowNull) : base(entries, allowNull) { }
    }

    [Serializable]
    public class Hashtable : AbstractMap
    {
        public Hashtable() : base(new Generic.Dictionary<object, object>(JavaComparer.Instance), false) { }
    }

    /// <summary>Keys in natural order. Unlike Java's, it derives from HashMap, so that 007's
    /// error tables, typed TreeMap at the callers and HashMap in ErrorModel, meet.</summary>
    [Serializable]
    public class TreeMap : HashMap
    {
        /// <summary>
        /// Passing false also rejects null values, which Java's TreeMap accepts; null keys throw in
        /// both.
        /// </summary>
        public TreeMap() : base(new Generic.SortedDictionary<object, object>(JavaComparer.Instance), false) { }
    }

    [Serializable]
    public class NoSuchElementException : java.lang.RuntimeException
    {
        public NoSuchElementException() { }
        public NoSuchElementException(string message) : base(message) { }
    }

    [Serializable]
    public class MissingResourceException : java.lang.RuntimeException
    {
        /// <summary>
        /// className and key are dropped, whereas Java's exception keeps them for getClassName and
        /// getKey.
        /// </summary>
        public MissingResourceException(string message, string className, string key) : base(message) { }
    }

    public class StringTokenizer
    {
        private readonly string text, delimiters;
        private int position;

        public StringTokenizer(string text, string delimiters) { this.text = text; this.delimiters = delimiters; }

        private void skipDelimiters()
        {
            while (position < text.Length && delimiters.IndexOf(text[position]) >= 0) position++;
        }

        public bool hasMoreTokens() { skipDelimiters(); return position < text.Length; }

        public string nextToken()
        {
            skipDelimiters();
            if (position >= text.Length) throw new NoSuchElementException();
            int start = position;
            while (position < text.Length && delimiters.IndexOf(text[position]) < 0) position++;
            return text.Substring(start, position - start);
        }
    }

    [Serializable]
    public class Date : java.lang.Object
    {
        private readonly long time;
        public Date() : this(java.lang.System.currentTimeMillis()) { }
        public Date(long time) { this.time = time; }
        public long getTime() { return time; }
        public override bool equals(object o) { return o is Date && ((Date)o).time == time; }
        public override int hashCode() { return (int)time ^ (int)(time >> 32); }
    }
}

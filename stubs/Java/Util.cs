// Stand-in for java.util of IKVM's Java class library: the collections the converted parts call (erased to object),
// over System.Collections.Generic. Iterators walk a snapshot.
using System;
using System.Collections.Generic;
using System.Linq;

namespace java.util
{
	public interface Iterator
	{
		bool hasNext();

		object next();
	}

	public interface Collection
	{
		int size();
		bool isEmpty();
		bool contains(object o);
		bool add(object o);
		bool remove(object o);
		Iterator iterator();
		void clear();
		object[] toArray(object[] a);
		bool addAll(Collection c);
	}

	public interface List : Collection
	{
		object get(int index);

		object remove(int index);
	}

	public interface Set : Collection
	{
	}

	public interface Map
	{
		object get(object key);
		object put(object key, object value);
		bool containsKey(object key);
		object remove(object key);
		void clear();
		int size();
		bool isEmpty();
		Set keySet();
		Set entrySet();

		public interface Entry
		{
			object getKey();

			object getValue();
		}
	}

	public class NoSuchElementException : java.lang.RuntimeException
	{
		public NoSuchElementException(string message) : base(message) { }
	}

	public class EmptyStackException : java.lang.RuntimeException
	{
	}

	/// <summary>
	/// Changing the collection while walking it neither shows up nor throws
	/// ConcurrentModificationException, unlike the iterators of Java's ArrayList and HashMap, which
	/// throw.
	/// </summary>
	internal sealed class SnapshotIterator : Iterator
	{
		private readonly object[] items;
		private int position;

		internal SnapshotIterator(IEnumerable<object> items) { this.items = items.ToArray(); }

		public bool hasNext() => position < items.Length;

		public object next()
		{
			if (position >= items.Length) throw new NoSuchElementException(null);
			return items[position++];
		}
	}

	public abstract class AbstractCollection : java.lang.Object, Collection
	{
		public abstract int size();

		public abstract Iterator iterator();

		public virtual bool isEmpty() => size() == 0;

		public virtual bool contains(object o)
		{
			for (Iterator it = iterator(); it.hasNext();)
			{
				if (Equals(it.next(), o)) return true;
			}
			return false;
		}

		public virtual bool add(object o) => throw new java.lang.UnsupportedOperationException();

		public virtual bool remove(object o) => throw new java.lang.UnsupportedOperationException();

		public virtual void clear() => throw new java.lang.UnsupportedOperationException();

		public virtual bool addAll(Collection c)
		{
			bool changed = false;
			for (Iterator it = c.iterator(); it.hasNext();)
			{
				changed |= add(it.next());
			}
			return changed;
		}

		internal IEnumerable<object> Items()
		{
			for (Iterator it = iterator(); it.hasNext();) yield return it.next();
		}

		// Fills a when it is big enough, else makes an array of a's element type.
		public virtual object[] toArray(object[] a)
		{
			object[] items = Items().ToArray();
			object[] result = a.Length >= items.Length ? a : (object[])Array.CreateInstance(a.GetType().GetElementType(), items.Length);
			Array.Copy(items, result, items.Length);
			if (result.Length > items.Length) result[items.Length] = null;
			return result;
		}

		public override string ToString() => "[" + string.Join(", ", Items().Select(java.lang.String.valueOf)) + "]";
	}

	public abstract class AbstractSet : AbstractCollection, Set
	{
	}

	internal sealed class SnapshotSet : AbstractSet
	{
		private readonly List<object> items;

		internal SnapshotSet(IEnumerable<object> items) { this.items = items.ToList(); }

		public override int size() => items.Count;

		public override Iterator iterator() => new SnapshotIterator(items);
	}

	public class ArrayList : AbstractCollection, List
	{
		internal readonly List<object> items = new List<object>();

		public override int size() => items.Count;

		public override Iterator iterator() => new SnapshotIterator(items);

		public override bool contains(object o) => items.Contains(o);

		public override bool add(object o)
		{
			items.Add(o);
			return true;
		}

		public override bool remove(object o) => items.Remove(o);

		public override void clear() => items.Clear();

		public virtual object get(int index)
		{
			if (index < 0 || index >= items.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + items.Count);
			return items[index];
		}

		public virtual object remove(int index)
		{
			object o = get(index);
			items.RemoveAt(index);
			return o;
		}
	}

	// Synchronized, as Java's Stack (a Vector).
	public class Stack : ArrayList
	{
		/// <summary>
		/// Only push, pop and clear take a lock here, and it is on the backing list. Unlike Java's
		/// Stack, whose Vector methods are synchronized, the inherited get, add, remove and size
		/// take no lock.
		/// </summary>
		public virtual object push(object o)
		{
			lock (items) items.Add(o);
			return o;
		}

		public virtual object pop()
		{
			lock (items)
			{
				if (items.Count == 0) throw new EmptyStackException();
				object o = items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return o;
			}
		}

		public override void clear()
		{
			lock (items) items.Clear();
		}
	}

	public abstract class AbstractMap : java.lang.Object, Map
	{
		private static readonly object NullKey = new object();
		internal readonly IDictionary<object, object> map;

		protected AbstractMap(IDictionary<object, object> map) { this.map = map; }

		internal virtual object Key(object key) => key ?? NullKey;

		public virtual object get(object key) => map.TryGetValue(Key(key), out object v) ? v : null;

		public virtual object put(object key, object value)
		{
			object k = Key(key);
			map.TryGetValue(k, out object old);
			map[k] = value;
			return old;
		}

		public virtual bool containsKey(object key) => map.ContainsKey(Key(key));

		public virtual object remove(object key)
		{
			object k = Key(key);
			return map.TryGetValue(k, out object old) && map.Remove(k) ? old : null;
		}

		public virtual void clear() => map.Clear();

		public virtual int size() => map.Count;

		public virtual bool isEmpty() => map.Count == 0;

		/// <summary>
		/// keySet and entrySet return copies taken at the call, which ignore later changes to the
		/// map and throw on remove and clear. Java's sets are live views of the map that support
		/// both.
		/// </summary>
		public virtual Set keySet() => new SnapshotSet(map.Keys.Select(k => k == NullKey ? null : k));

		public virtual Set entrySet() => new SnapshotSet(map.Select(e => (object)new SimpleEntry(e.Key == NullKey ? null : e.Key, e.Value)));

		public class SimpleEntry : java.lang.Object, Map.Entry
		{
			private readonly object key;
			private readonly object value;

			public SimpleEntry(object key, object value)
			{
				this.key = key;
				this.value = value;
			}

			public virtual object getKey() => key;

			public virtual object getValue() => value;
		}
	}

	public class HashMap : AbstractMap
	{
		public HashMap() : base(new Dictionary<object, object>()) { }
	}

	// A locale is a .NET culture; the default one follows the running thread's culture, as Java's follows the system's.
	public sealed class Locale
	{
		public static readonly Locale ENGLISH = new Locale(System.Globalization.CultureInfo.GetCultureInfo("en"));

		internal readonly System.Globalization.CultureInfo culture;

		private Locale(System.Globalization.CultureInfo culture) { this.culture = culture; }

		public static Locale getDefault() => new Locale(System.Globalization.CultureInfo.CurrentCulture);
	}
}

namespace java.util.regex
{
	public static class Pattern
	{
		// .NET regex has no \Q...\E: the quoted text is escaped instead.
		public static string quote(string s) => System.Text.RegularExpressions.Regex.Escape(s);
	}
}

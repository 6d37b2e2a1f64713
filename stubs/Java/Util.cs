// Stand-in for java.util of IKVM's Java class library: the collections the converted parts call, over System.Collections.
using System.Collections.Generic;

namespace java.util
{
	public interface Map
	{
		object get(object key);
		object put(object key, object value);
	}

	// Keys compare with Equals/GetHashCode; a null key is allowed, as in Java.
	public class HashMap : java.lang.Object, Map
	{
		private static readonly object NullKey = new object();
		private readonly Dictionary<object, object> map = new Dictionary<object, object>();

		public virtual object get(object key)
		{
			return map.TryGetValue(key ?? NullKey, out object value) ? value : null;
		}

		public virtual object put(object key, object value)
		{
			object old = get(key);
			map[key ?? NullKey] = value;
			return old;
		}
	}
}

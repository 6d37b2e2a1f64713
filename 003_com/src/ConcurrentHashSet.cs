using System;

using IKVM.Attributes;

/**
 * A set backed by a concurrent map; add is atomic (putIfAbsent).
 */
[Serializable]
public class ConcurrentHashSet : MapBackedSet
{
	public ConcurrentHashSet() : base(new java.util.concurrent.ConcurrentHashMap())
	{
	}

	public override bool add(object o)
	{
		return ((java.util.concurrent.ConcurrentHashMap)map).putIfAbsent(o, java.lang.Boolean.TRUE) == null;
	}
}

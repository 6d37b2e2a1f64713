using System;

using IKVM.Attributes;

/**
 * A set backed by a map.
 */
[Serializable]
[Implements(new String[] { "java.io.Serializable" })]
public class MapBackedSet : java.util.AbstractSet
	, java.io.Serializable.__Interface
	, System.Runtime.Serialization.ISerializable
{
	
	private const long serialVersionUID=-8347878570391674042L;
	
	/**
	 * The backing map.
	 *
	 * <p>Subclasses can access backing map in methods.
	 */
	protected internal java.util.Map map;
	
	/**
	 * Constructs a set using the specified map.
	 *
	 * @param map the backing map
	 */
	public MapBackedSet(java.util.Map map) {
		this.map = map;
	}
	
	/**
	 * Constructs a set using the specified map, and bulk add
	 * elements from the given collection.
	 *
	 * @param map the backing map
	 * @param c   the collection of initial elements
	 */
	public MapBackedSet(java.util.Map map, java.util.Collection c) {
		this.map = map;
		addAll(c);
	}
	
	public override int size() {
		return map.size();
	}
	
	public override bool contains(object o) {
		return map.containsKey(o);
	}
	
	public override java.util.Iterator iterator() {
		return map.keySet().iterator();
	}
	
	public override bool add(object o) {
		return map.put(o, java.lang.Boolean.TRUE) == null;
	}
	
	public override bool remove(object o) {
		return map.remove(o) != null;
	}
	
	public override void clear() {
		map.clear();
	}
	
	[HideFromJavaAttribute]
	[System.Security.SecurityCritical]
	protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo c, System.Runtime.Serialization.StreamingContext o) {
		ikvm.@internal.Serialization.writeObject(this, c);
	}
	
	void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo p0, System.Runtime.Serialization.StreamingContext p1) {
		this.GetObjectData(p0, p1);
	}
	
	[HideFromJavaAttribute]
	protected MapBackedSet(System.Runtime.Serialization.SerializationInfo c, System.Runtime.Serialization.StreamingContext o) {
		ikvm.@internal.Serialization.readObject(this, c);
	}
}

// Stand-in for Jackrabbit core's AbstractPersistenceManager and the item-state types in its signatures:
// only what part 009 derives from and overrides. Compiled into 009's own assembly (it overrides protected internal members).
namespace org.apache.jackrabbit.core.state
{
	public class NodeState { }

	public class PropertyState { }

	public class NodeReferences { }
}

namespace org.apache.jackrabbit.core.persistence
{
	using org.apache.jackrabbit.core.state;

	public abstract class AbstractPersistenceManager : java.lang.Object
	{
		protected internal abstract void store(NodeState state);

		protected internal abstract void store(PropertyState state);

		protected internal abstract void store(NodeReferences refs);

		protected internal abstract void destroy(NodeState state);

		protected internal abstract void destroy(PropertyState state);

		protected internal abstract void destroy(NodeReferences refs);
	}
}

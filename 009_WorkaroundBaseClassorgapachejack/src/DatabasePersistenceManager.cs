/*
 * Abstract persistence manager base whose store and destroy overrides, for node states, property
 * states and node references, each throw java.lang.AbstractMethodError instead of persisting
 * anything. A concrete subclass must therefore override every one of these six methods before the
 * base class calls them.
 */
using IKVM.Attributes;

#pragma warning disable 109

namespace __WorkaroundBaseClass__.org.apache.jackrabbit.core.persistence.db
{
    /// <summary>
    /// The attributes keep the type out of Java-side member lookup and out of editor completion
    /// lists.
    /// </summary>
    [HideFromJava]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public abstract class DatabasePersistenceManager : global::org.apache.jackrabbit.core.persistence.AbstractPersistenceManager
    {
        /// <summary>
        /// Being internal, only types in this assembly can derive from this class.
        /// </summary>
        [HideFromJava]
        internal DatabasePersistenceManager() {}

        /// <summary>
        /// Overrides supply no behaviour and fail at call time, so an omitted subclass override
        /// surfaces as a runtime error.
        /// </summary>
        [HideFromJava] protected internal override void store(global::org.apache.jackrabbit.core.state.NodeState nodeState) { throw new java.lang.AbstractMethodError(); }

        [HideFromJava] protected internal override void store(global::org.apache.jackrabbit.core.state.PropertyState propertyState) { throw new java.lang.AbstractMethodError(); }

        [HideFromJava] protected internal override void destroy(global::org.apache.jackrabbit.core.state.NodeState nodeState) { throw new java.lang.AbstractMethodError(); }

        [HideFromJava] protected internal override void destroy(global::org.apache.jackrabbit.core.state.PropertyState propertyState) { throw new java.lang.AbstractMethodError(); }

        [HideFromJava] protected internal override void store(global::org.apache.jackrabbit.core.state.NodeReferences references) { throw new java.lang.AbstractMethodError(); }

        [HideFromJava] protected internal override void destroy(global::org.apache.jackrabbit.core.state.NodeReferences references) { throw new java.lang.AbstractMethodError(); }
    }
}

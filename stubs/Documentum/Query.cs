// Stand-in for the query model, the runtime (service context, service factory) and the service interfaces of the
// Emc.Documentum.FS client library: the members that part 001 calls. The services hand on to the in-memory server (Server.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Context;
using Emc.Documentum.FS.DataModel.Core.Query;
using Emc.Documentum.FS.DataModel.Core.Schema;
using Emc.Documentum.FS.DataModel.Core.Vdm;

namespace Emc.Documentum.FS.DataModel.Core.Query
{
    /// <summary>Both spellings of a condition name one value.</summary>
    public enum Condition
    {
        EQUAL, NOT_EQUAL, GREATER_THAN, LESS_THAN, GREATER_EQUAL, LESS_EQUAL, BEGINS_WITH, CONTAINS, DOES_NOT_CONTAIN,
        ENDS_WITH, IN, NOT_IN, BETWEEN, IS_NULL, IS_NOT_NULL,
        EQUALS = EQUAL, NOTEQUALS = NOT_EQUAL, GREATERTHAN = GREATER_THAN, LESSTHAN = LESS_THAN, GREATEREQUAL = GREATER_EQUAL,
        LESSEQUAL = LESS_EQUAL, BEGINSWITH = BEGINS_WITH, DOESNOTCONTAIN = DOES_NOT_CONTAIN, ENDSWITH = ENDS_WITH,
        NOTIN = NOT_IN, ISNULL = IS_NULL, ISNOTNULL = IS_NOT_NULL
    }

    public enum TimeUnit { DAY, WEEK, MONTH, YEAR }
    public enum ExpressionSetOperator { AND, OR }
    /// <summary>ERROR and FAILURE are one value.</summary>
    public enum Status { SUCCESS, FAILURE, ERROR = FAILURE }

    public abstract class ExpressionValue { }

    public class SimpleValue : ExpressionValue
    {
        public SimpleValue(string value) { Value = value; }
        public string Value { get; set; }
    }

    public class ValueList : ExpressionValue
    {
        public List<string> Values { get; } = new List<string>();
        public void AddValue(string value) { Values.Add(value); }
    }

    public class RelativeDateValue : ExpressionValue
    {
        public RelativeDateValue(int offset, TimeUnit unit) { Offset = offset; TimeUnit = unit; }
        public int Offset { get; set; }
        public TimeUnit TimeUnit { get; set; }
    }

    public class RangeValue : ExpressionValue
    {
        public RangeValue(string from, string to) { From = from; To = to; }
        public string From { get; set; }
        public string To { get; set; }
    }

    public abstract class Expression { }

    public class PropertyExpression : Expression
    {
        public PropertyExpression(string property, Condition condition, ExpressionValue value) { Property = property; Condition = condition; Value = value; }
        public string Property { get; set; }
        public Condition Condition { get; set; }
        public ExpressionValue Value { get; set; }
    }

    public class FullTextExpression : Expression
    {
        public FullTextExpression(string value) { Value = value; }
        public string Value { get; set; }
    }

    public class ExpressionSet : Expression
    {
        public ExpressionSetOperator Operator { get; set; }
        public List<Expression> Expressions { get; } = new List<Expression>();
        public void AddExpression(Expression expression) { Expressions.Add(expression); }
    }

    public abstract class Query
    {
        public List<string> Repositories { get; } = new List<string>();
        public void AddRepository(string name) { Repositories.Add(name); }
    }

    public class PassthroughQuery : Query
    {
        public string QueryString { get; set; }
    }

    public class StructuredQuery : Query
    {
        public string ObjectType { get; set; }
        public ExpressionSet RootExpressionSet { get; set; }
        public bool IsIncludeHidden { get; set; }
        public bool IsDatabaseSearch { get; set; }
        public bool IsIncludeAllVersions { get; set; }
        public string DateFormat { get; set; }
        public List<Search.RepositoryScope> Scopes { get; } = new List<Search.RepositoryScope>();
    }

    public class QueryExecution
    {
        public int StartingIndex { get; set; }
        public int MaxResultCount { get; set; }
        public int MaxResultPerSource { get; set; }
        public string QueryId { get; set; }
    }

    public class RepositoryStatusInfo
    {
        public string RepositoryName { get; set; }
        public Status Status { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class QueryStatus
    {
        public bool HasMoreResults { get; set; }
        public List<RepositoryStatusInfo> RepositoryStatusInfos { get; } = new List<RepositoryStatusInfo>();
    }

    public class QueryResult
    {
        public string QueryId { get; set; }
        public List<DataObject> DataObjects { get; set; } = new List<DataObject>();
        public QueryStatus QueryStatus { get; } = new QueryStatus();
    }
}

namespace Emc.Documentum.FS.DataModel.Core.Search
{
    public class RepositoryScope
    {
        public string RepositoryName { get; set; }
        public string LocationPath { get; set; }
        public bool IsDescend { get; set; }
    }
}

namespace Emc.Documentum.FS.Runtime.Context
{
    public interface IServiceContext
    {
        void SetProfile(object profile);
        object GetProfile(Type type);
        void AddIdentity(RepositoryIdentity identity);
        IEnumerator GetIdentities();
        void SetLocale(string locale);
    }

    public sealed class ContextFactory
    {
        public static ContextFactory Instance { get; } = new ContextFactory();
        public IServiceContext NewContext() { return new ServiceContext(); }

        private class ServiceContext : IServiceContext
        {
            private readonly Dictionary<Type, object> m_profiles = new Dictionary<Type, object>();
            private readonly List<RepositoryIdentity> m_identities = new List<RepositoryIdentity>();
            public void SetProfile(object profile) { m_profiles[profile.GetType()] = profile; }
            public object GetProfile(Type type) { object p; return m_profiles.TryGetValue(type, out p) ? p : null; }
            public void AddIdentity(RepositoryIdentity identity) { m_identities.Add(identity); }
            public IEnumerator GetIdentities() { return m_identities.GetEnumerator(); }
            public void SetLocale(string locale) { }
        }
    }
}

namespace Emc.Documentum.FS.Runtime
{
    public sealed class ServiceFactory
    {
        public static ServiceFactory Instance { get; } = new ServiceFactory();

        /// <summary>A service of the server at the address, working with the context's identities.</summary>
        public T GetRemoteService<T>(Context.IServiceContext context, string module, string address) where T : class
        {
            if (string.IsNullOrEmpty(address))
                throw new ArgumentException("No service address given");
            // The module argument is ignored and no connection is made; each address names its own
            // in-memory server, made on first use and shared by later calls with that address,
            // whereas the real factory builds the service's location from the address and module
            // and calls it remotely.
            object service = new Services.Core.Service(Server.ContentServer.At(address), context);
            return service as T ?? throw new NotSupportedException("No such service: " + typeof(T).Name);
        }
    }
}

namespace Emc.Documentum.FS.Services.Core
{
    public interface IObjectService
    {
        DataPackage Get(ObjectIdentitySet forObjects, OperationOptions options);
        DataPackage Create(DataPackage dataPackage, OperationOptions options);
        DataPackage Update(DataPackage dataPackage, OperationOptions options);
        void Delete(ObjectIdentitySet forObjects, OperationOptions options);
        ObjectIdentity CreatePath(ObjectPath objectPath, string repositoryName);
    }

    public interface IVersionControlService
    {
        DataPackage Checkout(ObjectIdentitySet forObjects, OperationOptions options);
        DataPackage Checkin(DataPackage dataPackage, VersionStrategy strategy, bool isRetainLock, List<string> labels, OperationOptions options);
        DataPackage GetCurrent(ObjectIdentitySet forObjects, OperationOptions options);
        void CancelCheckout(ObjectIdentitySet forObjects);
    }

    public interface ISchemaService
    {
        SchemaInfo GetSchemaInfo(string repositoryName, string schemaName, OperationOptions options);
        TypeInfo GetTypeInfo(string repositoryName, string schemaName, string typeName, OperationOptions options);
    }
}

namespace Emc.Documentum.FS.Services.Core.Vdm
{
    public interface IVirtualDocumentService
    {
        DataObject Retrieve(ObjectIdentity identity, OperationOptions options);
        DataObject Update(DataObject parent, List<VdmChildrenActionInfo> actions, OperationOptions options);
    }
}

namespace Emc.Documentum.FS.Services.Search
{
    public interface ISearchService
    {
        QueryResult Execute(Query query, QueryExecution execution, OperationOptions options);
    }
}

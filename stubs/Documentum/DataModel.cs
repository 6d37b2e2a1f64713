// Stand-in for the data model of the Emc.Documentum.FS client library (identities, data objects, properties,
// content, profiles, virtual-document nodes, queries, schema): the members that part 001 calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Emc.Documentum.FS.DataModel.Core.Content;
using Emc.Documentum.FS.DataModel.Core.Profiles;
using Emc.Documentum.FS.DataModel.Core.Properties;

namespace Emc.Documentum.FS.DataModel.Core
{
    public class ObjectId
    {
        public ObjectId(string id) { Id = id; }
        public string Id { get; set; }
        public override string ToString() { return Id; }
    }

    public class ObjectPath
    {
        public ObjectPath(string path) { Path = path; }
        public string Path { get; set; }
        public override string ToString() { return Path; }
    }

    public class Qualification
    {
        public Qualification(string dql) { String = dql; }
        public string String { get; set; }
        public override string ToString() { return String; }
    }

    public enum ObjectIdentityType { OBJECT_ID, OBJECT_PATH }

    public class ObjectIdentity
    {
        public ObjectIdentity(string repositoryName) { RepositoryName = repositoryName; }
        public ObjectIdentity(ObjectId id, string repositoryName) : this(repositoryName) { Value = id; ValueType = ObjectIdentityType.OBJECT_ID; }
        public ObjectIdentity(ObjectPath path, string repositoryName) : this(repositoryName) { Value = path; ValueType = ObjectIdentityType.OBJECT_PATH; }
        public object Value { get; set; }
        public ObjectIdentityType ValueType { get; set; }
        public string RepositoryName { get; set; }
        public string GetValueAsString() { return Value == null ? null : Value.ToString(); }
    }

    public class ObjectIdentitySet
    {
        public ObjectIdentitySet() { }
        public ObjectIdentitySet(ObjectIdentity identity) { AddIdentity(identity); }
        public List<ObjectIdentity> Identities { get; } = new List<ObjectIdentity>();
        public void AddIdentity(ObjectIdentity identity) { Identities.Add(identity); }
    }

    public class DataObject
    {
        public DataObject(ObjectIdentity identity) { Identity = identity; }
        public DataObject(ObjectIdentity identity, string type) : this(identity) { Type = type; }
        public ObjectIdentity Identity { get; set; }
        public string Type { get; set; }
        public PropertySet Properties { get; set; } = new PropertySet();
        public List<Relationship> Relationships { get; } = new List<Relationship>();
        public List<Content.Content> Contents { get; } = new List<Content.Content>();
    }

    public class DataPackage
    {
        public DataPackage() { }
        public DataPackage(DataObject dataObject) { AddDataObject(dataObject); }
        public List<DataObject> DataObjects { get; set; } = new List<DataObject>();
        public void AddDataObject(DataObject dataObject) { DataObjects.Add(dataObject); }
    }

    public abstract class Relationship
    {
        public string Name { get; set; }
        public string TargetRole { get; set; }
    }

    public class ReferenceRelationship : Relationship
    {
        public ObjectIdentity Target { get; set; }
    }

    public class ObjectRelationship : Relationship
    {
        public DataObject Target { get; set; }
    }

    public enum VersionStrategy { SAME_VERSION, NEXT_MAJOR, NEXT_MINOR }

    public class OperationOptions
    {
        public PropertyProfile PropertyProfile { get; set; }
        public ContentProfile ContentProfile { get; set; }
        public ContentTransferProfile ContentTransferProfile { get; set; }
        public CheckoutProfile CheckoutProfile { get; set; }
        public CheckinProfile CheckinProfile { get; set; }
        public DeleteProfile DeleteProfile { get; set; }
        public RelationshipProfile RelationshipProfile { get; set; }
        public SchemaProfile SchemaProfile { get; set; }
        public VdmRetrieveProfile VdmRetrieveProfile { get; set; }
        public VdmUpdateProfile VdmUpdateProfile { get; set; }
    }
}

namespace Emc.Documentum.FS.DataModel.Core.Properties
{
    public abstract class Property
    {
        public string Name { get; set; }
        public abstract string GetValueAsString();
    }

    public class StringProperty : Property
    {
        public string Value { get; set; }
        public override string GetValueAsString() { return Value; }
    }

    public class StringArrayProperty : Property
    {
        public List<string> Values { get; set; } = new List<string>();
        public string[] GetValues() { return Values.ToArray(); }
        public void SetValues(string[] values) { Values = new List<string>(values); }
        public override string GetValueAsString() { return string.Join(",", Values); }
    }

    public class ObjectIdProperty : Property
    {
        public ObjectId Value { get; set; }
        public override string GetValueAsString() { return Value == null ? null : Value.Id; }
    }

    public class NumberProperty : Property
    {
        public object Item { get; set; }
        public override string GetValueAsString() { return Convert.ToString(Item, System.Globalization.CultureInfo.InvariantCulture); }
    }

    public class BooleanProperty : Property
    {
        public bool Value { get; set; }
        public override string GetValueAsString() { return Value ? "true" : "false"; }
    }

    public class DateProperty : Property
    {
        public DateTime Value { get; set; }
        public override string GetValueAsString() { return Value.ToString("s"); }
    }

    public class PropertySet
    {
        public List<Property> Properties { get; } = new List<Property>();

        public Property Get(string name) { return Properties.FirstOrDefault(p => p.Name == name); }

        /// <summary>Puts the property in place of one of the same name.</summary>
        public void Set(Property property)
        {
            int i = Properties.FindIndex(p => p.Name == property.Name);
            if (i < 0) Properties.Add(property); else Properties[i] = property;
        }

        /// <summary>Sets a value, the property class chosen by the value's run-time type.</summary>
        public void Set<T>(string name, T value) { Set(Make(name, value)); }

        internal static Property Make(string name, object value)
        {
            Property p;
            if (value is bool b) p = new BooleanProperty { Value = b };
            else if (value is string[] a) p = new StringArrayProperty { Values = new List<string>(a) };
            else if (value is List<string> l) p = new StringArrayProperty { Values = new List<string>(l) };
            else if (value is ObjectId id) p = new ObjectIdProperty { Value = id };
            else if (value is DateTime d) p = new DateProperty { Value = d };
            else if (value is int || value is double || value is long) p = new NumberProperty { Item = value };
            else p = new StringProperty { Value = value == null ? null : value.ToString() };
            p.Name = name;
            return p;
        }
    }
}

namespace Emc.Documentum.FS.DataModel.Core.Content
{
    public enum ContentTransferMode { MTOM, UCF }

    public abstract class Content
    {
        public string Format { get; set; }
    }

    public class FileContent : Content
    {
        public FileContent(string path, string format) { LocalPath = path; Format = format; }
        public string LocalPath { get; set; }
    }

    public class UcfContent : Content
    {
        public string LocalFilePath { get; set; }
    }
}

namespace Emc.Documentum.FS.DataModel.Core.Profiles
{
    public enum PropertyFilterMode { NONE, SPECIFIED_BY_INCLUDE }
    public enum FormatFilter { ANY, NONE, PRIMARY }
    public enum PageFilter { PRIMARY }
    public enum PageModifierFilter { PRIMARY }
    /// <summary>SPECIFIED_VERSION_ONLY and SELECTED_VERSIONS are one value: delete this version only.</summary>
    public enum DeleteVersionStrategy { ALL_VERSIONS, SELECTED_VERSIONS, SPECIFIED_VERSION_ONLY = SELECTED_VERSIONS }
    public enum RelationshipNameFilter { SPECIFIED }
    public enum ResultDataMode { REFERENCE, OBJECT }
    public enum TargetRoleFilter { SPECIFIED, ANY }
    /// <summary>IMMEDIATE and SINGLE are one value: the first level only.</summary>
    public enum DepthFilter { SINGLE, UNLIMITED, IMMEDIATE = SINGLE }

    public class PropertyProfile
    {
        public PropertyProfile() { }
        public PropertyProfile(PropertyFilterMode mode) { FilterMode = mode; }
        public PropertyFilterMode FilterMode { get; set; }
        private List<string> m_include = new List<string>();
        public List<string> IncludeProperties { get { return m_include; } set { m_include = value ?? new List<string>(); } }
    }

    public class ContentProfile
    {
        public FormatFilter FormatFilter { get; set; }
        public PageFilter PageFilter { get; set; }
        public PageModifierFilter PageModifierFilter { get; set; }
    }

    public class ContentTransferProfile
    {
        public ContentTransferMode TransferMode { get; set; }
    }

    public class CheckoutProfile
    {
        public CheckoutProfile(bool rootOnly) { IsCheckoutOnlyVDMRoot = rootOnly; }
        public bool IsCheckoutOnlyVDMRoot { get; set; }
    }

    public class CheckinProfile
    {
        public CheckinProfile(bool deleteLocalFile, bool makeCurrent) { IsMakeCurrent = makeCurrent; }
        public bool IsMakeCurrent { get; set; }
        public bool IsCheckinOnlyVDMRoot { get; set; }
    }

    public class DeleteProfile
    {
        public DeleteVersionStrategy VersionStrategy { get; set; }
        public bool IsDeleteVdm { get; set; }
        public bool IsDeepDeleteVdmInFolders { get; set; }
        public bool IsDeepDeleteFolders { get; set; }
        public bool IsDeepDeleteChildrenInFolders { get; set; }
    }

    public class RelationshipProfile
    {
        public RelationshipNameFilter NameFilter { get; set; }
        public string RelationName { get; set; }
        public ResultDataMode ResultDataMode { get; set; }
        public TargetRoleFilter TargetRoleFilter { get; set; }
        public string TargetRole { get; set; }
        public DepthFilter DepthFilter { get; set; }
    }

    public class SchemaProfile
    {
        public bool IncludeTypes { get; set; }
        public bool IncludeProperties { get; set; }
    }

    public class VdmRetrieveProfile
    {
        public bool IsShouldFollowAssembly { get; set; }
        public string Binding { get; set; }
    }

    public class VdmUpdateProfile
    {
        public VdmUpdateProfile(VersionStrategy strategy, bool retainLock, List<string> labels) { }
        /// <summary>
        /// All the arguments except the list update method are dropped here. The version strategy,
        /// lock retention, labels and the parent-assembly flag, which the library's profile carries
        /// into an update, never reach any caller.
        /// </summary>
        public VdmUpdateProfile(VersionStrategy strategy, bool retainLock, List<string> labels, Vdm.ListUpdateMethod method, bool updateParentAssembly)
            : this(strategy, retainLock, labels) { ListUpdateMethod = method; }
        /// <summary>MERGE_LIST: a child the document already holds is not added again.</summary>
        public Vdm.ListUpdateMethod? ListUpdateMethod { get; set; }
    }
}

namespace Emc.Documentum.FS.DataModel.Core.Vdm
{
    public enum ListUpdateMethod { MERGE_LIST }
    public enum VdmChildrenAction { APPEND, REMOVE }
    public enum CopyBehaviorMode { USE_TEMPLATE_SETTING }

    public class VdmChildrenActionInfo
    {
        public VdmChildrenAction Action { get; set; }
        public VirtualDocumentNode Node { get; set; }
    }

    public class VirtualDocumentNode
    {
        public VirtualDocumentNode(ObjectIdentity identity, VirtualDocumentInfo info) { Identity = identity; Policy = info; }
        public ObjectIdentity Identity { get; set; }
        public VirtualDocumentInfo Policy { get; set; }
    }

    public class VirtualDocumentInfo
    {
        /// <summary>Late binding: a child resolves to the version that carries this label when the document is assembled.</summary>
        public const string BINDING_LATE = "CURRENT";
        public VirtualDocumentInfo(string binding, CopyBehaviorMode copyBehavior, bool overrideLateBindingValue) { Binding = binding; }
        public string Binding { get; set; }
    }
}

namespace Emc.Documentum.FS.DataModel.Core.Context
{
    public class RepositoryIdentity
    {
        public RepositoryIdentity(string repositoryName, string userName, string password, string domain)
        { RepositoryName = repositoryName; UserName = userName; Password = password; Domain = domain; }
        public string RepositoryName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
    }
}

namespace Emc.Documentum.FS.DataModel.Core.Schema
{
    public enum DataType { BOOLEAN, CUSTOM, DATE, DOUBLE, INTEGER, LONG, OBJECTID, SHORT, STRING }

    public class SchemaInfo
    {
        public List<TypeInfo> TypeInfos { get; } = new List<TypeInfo>();
    }

    public class TypeInfo
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
        public string ParentName { get; set; }
        public List<PropertyInfo> PropertyInfos { get; } = new List<PropertyInfo>();
    }

    public class PropertyInfo
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool IsArray { get; set; }
        public bool IsReadOnly { get; set; }
        public DataType DataType { get; set; }
        public bool IsSearchable { get; set; }
        public bool IsDynamic { get; set; }
        public bool IsHidden { get; set; }
        public bool IsNotNull { get; set; }
        public bool IsRequired { get; set; }
        public int Length { get; set; }
        public List<Query.Condition> SearchOperations { get; set; }
        public Query.Condition DefaultCondition { get; set; }
    }
}

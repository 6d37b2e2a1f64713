// Stand-in for the Emc.Documentum.FS core, version-control, schema, virtual-document and search services: each call
// signs in with the context's identity for the repository and works on the in-memory server (Server.cs, Dql.cs).
// UCF transfers write and read real local files; a checked-out file is recorded where the client looks for it
// (registry HKCU\Software\Documentum\Common\WorkingFiles\<id>, value FileName; viewed files under ...\ViewFiles\<id>).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Content;
using Emc.Documentum.FS.DataModel.Core.Context;
using Emc.Documentum.FS.DataModel.Core.Profiles;
using Emc.Documentum.FS.DataModel.Core.Properties;
using Emc.Documentum.FS.DataModel.Core.Query;
using Emc.Documentum.FS.DataModel.Core.Schema;
using Emc.Documentum.FS.DataModel.Core.Vdm;
using Emc.Documentum.FS.Runtime.Context;
using Emc.Documentum.FS.Server;
using Emc.Documentum.FS.Services.Core.Vdm;
using Emc.Documentum.FS.Services.Search;

namespace Emc.Documentum.FS.Services.Core
{
    internal class Service : IObjectService, IVersionControlService, ISchemaService, IVirtualDocumentService, ISearchService
    {
        private const string WORKING_FILES = "Software\\Documentum\\Common\\WorkingFiles\\";
        private const string VIEW_FILES = "Software\\Documentum\\Common\\ViewFiles\\";
        private readonly ContentServer m_server;
        private readonly IServiceContext m_context;

        public Service(ContentServer server, IServiceContext context) { m_server = server; m_context = context; }

        /// <summary>A signed-in call on one repository.</summary>
        private class Call
        {
            public Docbase Db;
            public string User;
        }

        private Call Open(string repositoryName)
        {
            System.Collections.IEnumerator e = m_context.GetIdentities();
            while (e.MoveNext())
            {
                RepositoryIdentity id = (RepositoryIdentity)e.Current;
                if (string.Equals(id.RepositoryName, repositoryName, StringComparison.OrdinalIgnoreCase))
                {
                    Docbase db = m_server.Open(id);
                    return new Call { Db = db, User = id.UserName };
                }
            }
            throw new InvalidOperationException("No identity for repository " + repositoryName);
        }

        private ContentTransferMode Mode(OperationOptions options)
        {
            if (options != null && options.ContentTransferProfile != null) return options.ContentTransferProfile.TransferMode;
            ContentTransferProfile p = (ContentTransferProfile)m_context.GetProfile(typeof(ContentTransferProfile));
            return p == null ? ContentTransferMode.MTOM : p.TransferMode;
        }

        private static Row Resolve(Call c, ObjectIdentity identity)
        {
            if (identity.Value is ObjectPath)
                return c.Db.ByPath(((ObjectPath)identity.Value).Path) ?? throw new DqlException("Path " + identity.Value + " does not exist");
            if (identity.Value is Qualification)
            {
                List<AttrDef> attrs;
                return c.Db.Select(new Docbase.Parser(identity.Value.ToString()), out attrs).FirstOrDefault()
                       ?? throw new DqlException("No object qualifies: " + identity.Value);
            }
            return c.Db.Get(identity.GetValueAsString());
        }

        /// <summary>A row as the services answer it, with the properties the profile names.</summary>
        private static DataObject Out(Call c, Row r, OperationOptions options)
        {
            PropertyProfile pp = options == null ? null : options.PropertyProfile;
            IEnumerable<AttrDef> attrs = pp == null ? r.Type.Attrs
                                       : pp.FilterMode == PropertyFilterMode.NONE ? Enumerable.Empty<AttrDef>()
                                       : pp.IncludeProperties.Select(n => r.Type.Attr(n)).Where(a => a != null);
            return c.Db.Render(r, attrs, false);
        }

        private static void Assign(Row r, Property p)
        {
            AttrDef a = r.Type.Attr(p.Name) ?? throw new DqlException("Attribute " + p.Name + " is not an attribute of type " + r.Type.Name);
            object v;
            if (p is StringArrayProperty) v = ((StringArrayProperty)p).Values;
            else if (p is BooleanProperty) v = ((BooleanProperty)p).Value;
            else if (p is NumberProperty) v = ((NumberProperty)p).Item;
            else if (p is DateProperty) v = ((DateProperty)p).Value;
            else v = p.GetValueAsString();
            r[a.Name] = Row.Convert(a, v);
        }

        private static void CheckLock(Call c, Row r)
        {
            if (r.Locked && r.Str("r_lock_owner") != c.User)
                throw new DqlException("Object " + r.Id + " is checked out by " + r.Str("r_lock_owner"));
        }

        /// <summary>Writes the content to a local file, records it in the registry and hands it out.</summary>
        private static UcfContent Download(Row r, bool checkout)
        {
            string dir = Path.Combine(Path.GetTempPath(), "Documentum", checkout ? "Checkout" : "Viewed", r.Id);
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, r.Str("object_name"));
            if (File.Exists(path)) File.SetAttributes(path, FileAttributes.Normal);
            File.WriteAllBytes(path, r.Content);
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey((checkout ? WORKING_FILES : VIEW_FILES) + r.Id))
                key.SetValue("FileName", path);
            return new UcfContent { LocalFilePath = path, Format = r.Str("a_content_type") };
        }

        private static string WorkingFile(string id)
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(WORKING_FILES + id))
                return key == null ? null : key.GetValue("FileName") as string;
        }

        private static void Release(Row r)
        {
            r["r_lock_owner"] = r["r_lock_machine"] = "";
            r["r_lock_date"] = null;
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(WORKING_FILES + r.Id, false);
        }

        private bool WantsContent(OperationOptions options)
        {
            return options != null && options.ContentProfile != null && options.ContentProfile.FormatFilter != FormatFilter.NONE
                   && Mode(options) == ContentTransferMode.UCF;
        }

        #region IObjectService

        /// <summary>Signs in, then answers each object in the request's order.</summary>
        private DataPackage Each(ObjectIdentitySet forObjects, Func<Call, Row, DataObject> answer)
        {
            DataPackage result = new DataPackage();
            if (forObjects.Identities.Count == 0) return result;
            Call c = Open(forObjects.Identities[0].RepositoryName);
            lock (c.Db)
            {
                foreach (ObjectIdentity identity in forObjects.Identities)
                {
                    DataObject d = answer(c, Resolve(c, identity));
                    if (d != null) result.AddDataObject(d);
                }
            }
            return result;
        }

        public DataPackage Get(ObjectIdentitySet forObjects, OperationOptions options)
        {
            return Each(forObjects, (c, r) =>
            {
                DataObject d = Out(c, r, options);
                if (options != null && options.RelationshipProfile != null)
                    AddRelations(c, d, r, options.RelationshipProfile, options, new HashSet<string> { r.Id });
                if (WantsContent(options) && r.Content != null)
                    d.Contents.Add(Download(r, false));
                return d;
            });
        }

        /// <summary>The rows related to r by the relation name: folder contents, virtual-document components or dm_relation children.</summary>
        private static IEnumerable<Row> Related(Call c, Row r, string relationName)
        {
            if (relationName == "folder") return c.Db.InFolder(r.Id).Where(x => x.IsCurrent).ToList();
            if (relationName == "virtual_document") return c.Db.Components(r).ToList();
            return c.Db.Rows.Where(x => x.Type.Name == "dm_relation" && x.Str("relation_name") == relationName && x.Str("parent_id") == r.Id)
                            .Select(x => c.Db.Version(x.Str("child_id"), x.Str("child_label"))).Where(x => x != null).ToList();
        }

        private static void AddRelations(Call c, DataObject d, Row r, RelationshipProfile rp, OperationOptions options, HashSet<string> seen)
        {
            foreach (Row t in Related(c, r, rp.RelationName))
            {
                Relationship rel;
                if (rp.ResultDataMode == ResultDataMode.OBJECT)
                {
                    DataObject td = Out(c, t, options);
                    if (rp.DepthFilter == DepthFilter.UNLIMITED && seen.Add(t.Id))
                        AddRelations(c, td, t, rp, options, seen);
                    rel = new ObjectRelationship { Target = td };
                }
                else
                    rel = new ReferenceRelationship { Target = new ObjectIdentity(new ObjectId(t.Id), c.Db.Name) };
                rel.Name = rp.RelationName;
                rel.TargetRole = "child";
                d.Relationships.Add(rel);
            }
        }

        public DataPackage Create(DataPackage dataPackage, OperationOptions options)
        {
            DataPackage result = new DataPackage();
            if (dataPackage.DataObjects.Count == 0) return result;
            Call c = Open(dataPackage.DataObjects[0].Identity.RepositoryName);
            lock (c.Db)
            {
                List<Row> made = new List<Row>();
                foreach (DataObject d in dataPackage.DataObjects)
                {
                    TypeDef t;
                    if (d.Type == null || !c.Db.Types.TryGetValue(d.Type, out t)) throw new DqlException("Type " + d.Type + " does not exist");
                    Row r = c.Db.NewRow(t);
                    if (t.Is("dm_sysobject")) r["owner_name"] = r["r_modifier"] = c.User;
                    foreach (Property p in d.Properties.Properties) Assign(r, p);
                    foreach (ReferenceRelationship rr in d.Relationships.OfType<ReferenceRelationship>().Where(x => x.Name == "folder"))
                    {
                        Row parent = Resolve(c, rr.Target);
                        if (!parent.Type.Is("dm_folder")) throw new DqlException("Object " + parent.Id + " is not a folder");
                        r["i_folder_id"] = r.List("i_folder_id").Concat(new[] { parent.Id }).ToList();
                    }
                    if (t.Is("dm_cabinet") && c.Db.Rows.Any(x => x.Type.Is("dm_cabinet") && x.Str("object_name") == r.Str("object_name")))
                        throw new DqlException("A cabinet named " + r.Str("object_name") + " already exists");
                    FileContent fc = d.Contents.OfType<FileContent>().FirstOrDefault();
                    if (fc != null)
                    {
                        r.Content = File.ReadAllBytes(fc.LocalPath);
                        r["a_content_type"] = fc.Format;
                        r["r_content_size"] = r.Content.Length;
                    }
                    made.Add(r);
                }
                foreach (Row r in made)
                {
                    c.Db.Add(r);
                    result.AddDataObject(Out(c, r, options));
                }
            }
            return result;
        }

        public DataPackage Update(DataPackage dataPackage, OperationOptions options)
        {
            DataPackage result = new DataPackage();
            if (dataPackage.DataObjects.Count == 0) return result;
            Call c = Open(dataPackage.DataObjects[0].Identity.RepositoryName);
            lock (c.Db)
            {
                foreach (DataObject d in dataPackage.DataObjects)
                {
                    Row r = Resolve(c, d.Identity);
                    CheckLock(c, r);
                    foreach (Property p in d.Properties.Properties) Assign(r, p);
                    if (r.Type.Is("dm_sysobject"))
                    {
                        r["r_modify_date"] = DateTime.Now;
                        r["r_modifier"] = c.User;
                    }
                    result.AddDataObject(Out(c, r, options));
                }
            }
            return result;
        }

        public void Delete(ObjectIdentitySet forObjects, OperationOptions options)
        {
            DeleteProfile dp = options != null && options.DeleteProfile != null ? options.DeleteProfile : new DeleteProfile();
            Each(forObjects, (c, r) => { Delete(c, r, dp, new HashSet<string>()); return null; });
        }

        private static void Delete(Call c, Row r, DeleteProfile dp, HashSet<string> seen)
        {
            if (!seen.Add(r.Id)) return;
            if (r.Type.Is("dm_folder"))
            {
                List<Row> contents = c.Db.InFolder(r.Id).ToList();
                if (contents.Count > 0 && !dp.IsDeepDeleteFolders) throw new DqlException("Folder " + r.Str("object_name") + " is not empty");
                DeleteProfile inner = new DeleteProfile { VersionStrategy = DeleteVersionStrategy.ALL_VERSIONS, IsDeleteVdm = dp.IsDeepDeleteVdmInFolders,
                                                          IsDeepDeleteFolders = true, IsDeepDeleteVdmInFolders = dp.IsDeepDeleteVdmInFolders };
                foreach (Row x in contents) if (c.Db.Rows.Contains(x)) Delete(c, x, inner, seen);
                Remove(c, r);
                return;
            }
            if (!r.Type.Is("dm_sysobject"))
            {
                Remove(c, r);
                return;
            }
            string chronicle = r.Str("i_chronicle_id");
            List<Row> versions = dp.VersionStrategy == DeleteVersionStrategy.ALL_VERSIONS ? c.Db.Versions(chronicle).ToList() : new List<Row> { r };
            foreach (Row v in versions) CheckLock(c, v);
            if (dp.IsDeleteVdm)
                foreach (Row v in versions)
                    foreach (Row child in c.Db.Components(v).ToList())
                        if (c.Db.Rows.Contains(child)) Delete(c, child, dp, seen);
            bool wasCurrent = versions.Any(v => v.IsCurrent);
            foreach (Row v in versions) Remove(c, v);
            List<Row> rest = c.Db.Versions(chronicle).ToList();
            if (rest.Count > 0 && wasCurrent)
            {
                Row latest = rest.Last();
                List<string> labels = latest.List("r_version_label");
                labels.Add("CURRENT");
                Docbase.SetLabels(latest, labels);
                latest["i_latest_flag"] = true;
            }
            if (rest.Count == 0)
                foreach (Row link in c.Db.Rows.Where(x => (x.Type.Name == "dm_relation" && x.Str("child_id") == chronicle)
                                                         || (x.Type.Name == "dmr_containment" && x.Str("component_id") == chronicle)).ToList())
                {
                    c.Db.Remove(link);
                    c.Db.Relink(link.Str("parent_id"));
                }
        }

        /// <summary>Removes a row with the relations and containment rows it is the parent of.</summary>
        private static void Remove(Call c, Row r)
        {
            c.Db.Remove(r);
            foreach (Row link in c.Db.Rows.Where(x => (x.Type.Name == "dm_relation" || x.Type.Name == "dmr_containment") && x.Str("parent_id") == r.Id).ToList())
                c.Db.Remove(link);
        }

        public ObjectIdentity CreatePath(ObjectPath objectPath, string repositoryName)
        {
            Call c = Open(repositoryName);
            lock (c.Db)
            {
                Row at = null;
                foreach (string name in objectPath.Path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    IEnumerable<Row> candidates = at == null ? c.Db.Rows.Where(r => r.Type.Is("dm_cabinet")) : c.Db.InFolder(at.Id).Where(r => r.Type.Is("dm_folder"));
                    Row next = candidates.FirstOrDefault(r => r.Str("object_name") == name);
                    if (next == null)
                    {
                        next = c.Db.NewRow(c.Db.Types[at == null ? "dm_cabinet" : "dm_folder"]);
                        next["object_name"] = name;
                        next["owner_name"] = next["r_modifier"] = c.User;
                        if (at != null) next["i_folder_id"] = new List<string> { at.Id };
                        c.Db.Add(next);
                    }
                    at = next;
                }
                if (at == null) throw new DqlException("Empty path");
                return new ObjectIdentity(new ObjectId(at.Id), repositoryName);
            }
        }

        #endregion

        #region IVersionControlService

        public DataPackage Checkout(ObjectIdentitySet forObjects, OperationOptions options)
        {
            bool rootOnly = options == null || options.CheckoutProfile == null || options.CheckoutProfile.IsCheckoutOnlyVDMRoot;
            return Each(forObjects, (c, r) =>
            {
                if (r.Locked) throw new DqlException("Object " + r.Id + " is already checked out by " + r.Str("r_lock_owner"));
                List<Row> rows = new List<Row> { r };
                if (!rootOnly)
                    for (int i = 0; i < rows.Count; i++)
                        rows.AddRange(c.Db.Components(rows[i]).Where(x => !x.Locked && !rows.Contains(x)));
                DataObject d = null;
                foreach (Row x in rows)
                {
                    x["r_lock_owner"] = c.User;
                    x["r_lock_date"] = DateTime.Now;
                    x["r_lock_machine"] = Environment.MachineName;
                    UcfContent ucf = WantsContent(options) && x.Content != null ? Download(x, true) : null;
                    if (x != r) continue;
                    d = Out(c, r, options);
                    if (ucf != null) d.Contents.Add(ucf);
                }
                return d;
            });
        }

        public DataPackage Checkin(DataPackage dataPackage, VersionStrategy strategy, bool isRetainLock, List<string> labels, OperationOptions options)
        {
            DataPackage result = new DataPackage();
            if (dataPackage.DataObjects.Count == 0) return result;
            bool makeCurrent = options == null || options.CheckinProfile == null || options.CheckinProfile.IsMakeCurrent;
            Call c = Open(dataPackage.DataObjects[0].Identity.RepositoryName);
            lock (c.Db)
            {
                foreach (DataObject d in dataPackage.DataObjects)
                {
                    Row r = Resolve(c, d.Identity);
                    if (r.Str("r_lock_owner") != c.User) throw new DqlException("Object " + r.Id + " is not checked out by " + c.User);
                    FileContent fc = d.Contents.OfType<FileContent>().FirstOrDefault();
                    string file = fc != null ? fc.LocalPath : WorkingFile(r.Id);
                    byte[] content = file != null && File.Exists(file) ? File.ReadAllBytes(file) : r.Content;
                    string workingFile = WorkingFile(r.Id);
                    Release(r);

                    Row target = strategy == VersionStrategy.SAME_VERSION ? r : NewVersion(c, r, strategy == VersionStrategy.NEXT_MAJOR);
                    List<Row> versions = c.Db.Versions(r.Str("i_chronicle_id")).ToList();
                    List<string> extra = makeCurrent ? new List<string> { "CURRENT" } : new List<string>();
                    extra.AddRange(labels ?? new List<string>());
                    foreach (string label in extra.Where(l => !string.IsNullOrEmpty(l)))
                    {
                        foreach (Row v in versions.Where(v => v != target)) Docbase.SetLabels(v, v.List("r_version_label").Where(l => l != label).ToList());
                        if (!target.List("r_version_label").Contains(label)) Docbase.SetLabels(target, target.List("r_version_label").Concat(new[] { label }).ToList());
                    }
                    foreach (Property p in d.Properties.Properties) Assign(target, p);
                    target.Content = content;
                    if (fc != null) target["a_content_type"] = fc.Format;
                    target["r_content_size"] = content == null ? 0 : content.Length;
                    target["r_modify_date"] = DateTime.Now;
                    target["r_modifier"] = c.User;
                    if (isRetainLock)
                    {
                        target["r_lock_owner"] = c.User;
                        target["r_lock_date"] = DateTime.Now;
                        target["r_lock_machine"] = Environment.MachineName;
                        if (workingFile != null)
                            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(WORKING_FILES + target.Id))
                                key.SetValue("FileName", workingFile);
                    }
                    result.AddDataObject(Out(c, target, options));
                }
            }
            return result;
        }

        /// <summary>A new version after r: the next major or minor number, or a branch when that number is taken.</summary>
        private static Row NewVersion(Call c, Row r, bool major)
        {
            List<Row> versions = c.Db.Versions(r.Str("i_chronicle_id")).ToList();
            string number = r.List("r_version_label").FirstOrDefault() ?? "1.0";
            int[] parts = number.Split('.').Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            string next = major ? (parts[0] + 1) + ".0" : string.Join(".", parts.Take(parts.Length - 1)) + "." + (parts[parts.Length - 1] + 1);
            if (versions.Any(v => v.List("r_version_label").Contains(next)))
            {
                int branches = (int)r["i_branch_cnt"] + 1;
                r["i_branch_cnt"] = branches;
                next = number + "." + branches + ".0";
            }
            Row n = c.Db.NewRow(r.Type);
            foreach (KeyValuePair<string, object> kv in r.Values.ToList())
                if (kv.Key != "r_object_id" && kv.Key != "r_creation_date")
                    n[kv.Key] = kv.Value is List<string> ? new List<string>((List<string>)kv.Value) : kv.Value;
            n["i_branch_cnt"] = 0;
            Docbase.SetLabels(n, new List<string> { next });
            foreach (Row v in versions) v["i_latest_flag"] = false;
            n["i_latest_flag"] = true;
            c.Db.Add(n);
            foreach (Row link in c.Db.Rows.Where(x => x.Type.Name == "dmr_containment" && x.Str("parent_id") == r.Id).ToList())
            {
                Row copy = c.Db.NewRow(link.Type);
                foreach (KeyValuePair<string, object> kv in link.Values.Where(kv => kv.Key != "r_object_id")) copy[kv.Key] = kv.Value;
                copy["parent_id"] = n.Id;
                c.Db.Add(copy);
            }
            return n;
        }

        public DataPackage GetCurrent(ObjectIdentitySet forObjects, OperationOptions options)
        {
            return Each(forObjects, (c, r) => Out(c, c.Db.Version(r.Str("i_chronicle_id"), "CURRENT") ?? r, options));
        }

        public void CancelCheckout(ObjectIdentitySet forObjects)
        {
            Each(forObjects, (c, r) =>
            {
                CheckLock(c, r);
                if (r.Locked) Release(r);
                return null;
            });
        }

        #endregion

        #region ISchemaService

        /// <summary>
        /// The schemaName argument is ignored here and in GetTypeInfo: this stub always reads the
        /// repository's single type table, while the real schema service answers for the schema it
        /// is given.
        /// </summary>
        public SchemaInfo GetSchemaInfo(string repositoryName, string schemaName, OperationOptions options)
        {
            Call c = Open(repositoryName);
            bool withProperties = options != null && options.SchemaProfile != null && options.SchemaProfile.IncludeProperties;
            SchemaInfo info = new SchemaInfo();
            lock (c.Db)
                foreach (TypeDef t in c.Db.Types.Values) info.TypeInfos.Add(c.Db.TypeInfo(t, withProperties));
            return info;
        }

        public TypeInfo GetTypeInfo(string repositoryName, string schemaName, string typeName, OperationOptions options)
        {
            Call c = Open(repositoryName);
            TypeDef t;
            lock (c.Db)
            {
                if (typeName == null || !c.Db.Types.TryGetValue(typeName, out t)) return null;
                return c.Db.TypeInfo(t, options == null || options.SchemaProfile == null || options.SchemaProfile.IncludeProperties);
            }
        }

        #endregion

        #region IVirtualDocumentService

        public DataObject Retrieve(ObjectIdentity identity, OperationOptions options)
        {
            Call c = Open(identity.RepositoryName);
            lock (c.Db)
            {
                Row r = Resolve(c, identity);
                DataObject d = Out(c, r, options != null && options.PropertyProfile != null ? options : null);
                foreach (Row child in c.Db.Components(r))
                    d.Relationships.Add(new ReferenceRelationship { Name = "virtual_document", TargetRole = "child",
                                                                    Target = new ObjectIdentity(new ObjectId(child.Id), c.Db.Name) });
                if (WantsContent(options) && r.Content != null) d.Contents.Add(Download(r, false));
                return d;
            }
        }

        public DataObject Update(DataObject parent, List<VdmChildrenActionInfo> actions, OperationOptions options)
        {
            Call c = Open(parent.Identity.RepositoryName);
            lock (c.Db)
            {
                Row r = Resolve(c, parent.Identity);
                CheckLock(c, r);
                bool merge = options != null && options.VdmUpdateProfile != null && options.VdmUpdateProfile.ListUpdateMethod == ListUpdateMethod.MERGE_LIST;
                foreach (VdmChildrenActionInfo action in actions)
                {
                    string chronicle = Resolve(c, action.Node.Identity).Str("i_chronicle_id");
                    List<Row> rows = c.Db.Rows.Where(x => x.Type.Name == "dmr_containment" && x.Str("parent_id") == r.Id).ToList();
                    if (action.Action == VdmChildrenAction.REMOVE)
                    {
                        foreach (Row x in rows.Where(x => x.Str("component_id") == chronicle)) c.Db.Remove(x);
                        continue;
                    }
                    if (merge && rows.Any(x => x.Str("component_id") == chronicle)) continue;
                    Row link = c.Db.NewRow(c.Db.Types["dmr_containment"]);
                    link["parent_id"] = r.Id;
                    link["component_id"] = chronicle;
                    link["version_label"] = action.Node.Policy != null && action.Node.Policy.Binding != null ? action.Node.Policy.Binding : "CURRENT";
                    link["order_no"] = rows.Count == 0 ? 1.0 : rows.Max(x => (double)x["order_no"]) + 1;
                    c.Db.Add(link);
                }
                c.Db.Relink(r.Id);
                if ((int)r["r_link_cnt"] > 0) r["r_is_virtual_doc"] = true;
                return Out(c, r, null);
            }
        }

        #endregion

        #region ISearchService

        public QueryResult Execute(Query query, QueryExecution execution, OperationOptions options)
        {
            QueryResult result = new QueryResult { QueryId = execution.QueryId ?? Guid.NewGuid().ToString("N") };
            // Only the first repository named in the query is opened, searched and given a status
            // entry in this stub; the real search service runs the query against each listed
            // repository and reports a status for each one.
            string repository = query.Repositories.FirstOrDefault();
            RepositoryStatusInfo status = new RepositoryStatusInfo { RepositoryName = repository, Status = Status.SUCCESS };
            result.QueryStatus.RepositoryStatusInfos.Add(status);
            try
            {
                Call c = Open(repository);
                List<DataObject> all;
                lock (c.Db)
                {
                    if (query is PassthroughQuery)
                        all = c.Db.Dql(((PassthroughQuery)query).QueryString);
                    else
                        all = Search(c, (StructuredQuery)query).Select(r => Out(c, r, options)).ToList();
                }
                int total = execution.MaxResultCount > 0 ? Math.Min(all.Count, execution.MaxResultCount) : all.Count;
                int end = execution.MaxResultPerSource > 0 ? Math.Min(total, execution.MaxResultPerSource) : total;
                int start = Math.Min(Math.Max(execution.StartingIndex, 0), end);
                result.DataObjects = all.GetRange(start, end - start);
                result.QueryStatus.HasMoreResults = end < total;
            }
            catch (Exception e)
            {
                status.Status = Status.FAILURE;
                status.ErrorMessage = e.Message;
            }
            return result;
        }

        private static IEnumerable<Row> Search(Call c, StructuredQuery q)
        {
            TypeDef t;
            string typeName = q.ObjectType ?? "dm_sysobject";
            if (!c.Db.Types.TryGetValue(typeName, out t)) throw new DqlException("Type " + typeName + " does not exist");
            string dateFormat = (q.DateFormat ?? "mm/dd/yyyy").Replace("mm", "MM");
            List<string> scopes = q.Scopes.Select(s => (c.Db.ByPath(s.LocationPath) ?? throw new DqlException("Path " + s.LocationPath + " does not exist")).Id).ToList();
            return c.Db.Rows.Where(r => r.Type.Is(t.Name) && r.Type.Is("dm_sysobject")
                                        && (q.IsIncludeAllVersions || r.IsCurrent) && (q.IsIncludeHidden || !(bool)r["a_is_hidden"])
                                        && (scopes.Count == 0 || scopes.Any(s => c.Db.IsUnder(r, s, q.Scopes[scopes.IndexOf(s)].IsDescend)))
                                        && (q.RootExpressionSet == null || Matches(r, t, q.RootExpressionSet, dateFormat))).ToList();
        }

        private static bool Matches(Row r, TypeDef t, Expression e, string dateFormat)
        {
            if (e is ExpressionSet set)
                return set.Operator == ExpressionSetOperator.OR ? set.Expressions.Count == 0 || set.Expressions.Any(x => Matches(r, t, x, dateFormat))
                                                                : set.Expressions.All(x => Matches(r, t, x, dateFormat));
            if (e is FullTextExpression ft)
            {
                string text = string.Join(" ", new[] { r.Str("object_name"), r.Str("title"), r.Str("subject") }
                                                 .Concat(r.List("keywords")).Concat(r.List("authors")))
                              + " " + (r.Content == null ? "" : Encoding.UTF8.GetString(r.Content));
                return ft.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).All(w => text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0);
            }
            PropertyExpression pe = (PropertyExpression)e;
            AttrDef a = t.Attr(pe.Property) ?? throw new DqlException("Attribute " + pe.Property + " is not an attribute of type " + t.Name);
            List<object> values = a.Repeating ? r.List(a.Name).Cast<object>().ToList() : new List<object> { r[a.Name] };
            values = values.Where(v => v != null && v.ToString().Length > 0).ToList();
            Func<string, object> typed = s => a.Kind == AttrKind.DATE ? DateTime.ParseExact(s, dateFormat, CultureInfo.InvariantCulture)
                                             : Row.Convert(new AttrDef { Kind = a.Kind }, s);
            Func<object, object, int> cmp = (x, y) => x is string && y is string ? string.Compare((string)x, (string)y, StringComparison.OrdinalIgnoreCase)
                                                      : System.Collections.Comparer.DefaultInvariant.Compare(x is DateTime && y is DateTime ? ((DateTime)x).Date : x,
                                                                                                           y is DateTime ? ((DateTime)y).Date : y);
            switch (pe.Condition)
            {
                case Condition.IS_NULL: return values.Count == 0;
                case Condition.IS_NOT_NULL: return values.Count > 0;
                case Condition.IN: return values.Any(v => ((ValueList)pe.Value).Values.Any(s => cmp(v, typed(s)) == 0));
                case Condition.NOT_IN: return values.All(v => !((ValueList)pe.Value).Values.Any(s => cmp(v, typed(s)) == 0));
                case Condition.BETWEEN:
                    RangeValue range = (RangeValue)pe.Value;
                    return values.Any(v => cmp(v, typed(range.From)) >= 0 && cmp(v, typed(range.To)) <= 0);
            }
            if (pe.Value is RelativeDateValue rd)
            {
                DateTime now = DateTime.Now, other = rd.TimeUnit == TimeUnit.DAY ? now.AddDays(rd.Offset) : rd.TimeUnit == TimeUnit.WEEK ? now.AddDays(7 * rd.Offset)
                                                   : rd.TimeUnit == TimeUnit.MONTH ? now.AddMonths(rd.Offset) : now.AddYears(rd.Offset);
                bool within = values.Any(v => v is DateTime && (DateTime)v >= (other < now ? other : now) && (DateTime)v <= (other < now ? now : other));
                return pe.Condition == Condition.NOT_EQUAL ? !within : within;
            }
            string literal = ((SimpleValue)pe.Value).Value ?? "";
            object value = typed(literal);
            switch (pe.Condition)
            {
                case Condition.EQUAL: return values.Any(v => cmp(v, value) == 0);
                case Condition.NOT_EQUAL: return values.All(v => cmp(v, value) != 0);
                case Condition.GREATER_THAN: return values.Any(v => cmp(v, value) > 0);
                case Condition.LESS_THAN: return values.Any(v => cmp(v, value) < 0);
                case Condition.GREATER_EQUAL: return values.Any(v => cmp(v, value) >= 0);
                case Condition.LESS_EQUAL: return values.Any(v => cmp(v, value) <= 0);
                case Condition.BEGINS_WITH: return values.Any(v => v.ToString().StartsWith(literal, StringComparison.OrdinalIgnoreCase));
                case Condition.ENDS_WITH: return values.Any(v => v.ToString().EndsWith(literal, StringComparison.OrdinalIgnoreCase));
                case Condition.CONTAINS: return values.Any(v => v.ToString().IndexOf(literal, StringComparison.OrdinalIgnoreCase) >= 0);
                default: return values.All(v => v.ToString().IndexOf(literal, StringComparison.OrdinalIgnoreCase) < 0);
            }
        }

        #endregion
    }
}

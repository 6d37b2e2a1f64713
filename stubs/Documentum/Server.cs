// Stand-in for the content server behind the Emc.Documentum.FS services: an in-memory repository (docbase) per
// address and name, with its types and schema, formats, users, cabinets, folders, documents with content and
// versions, relations (dm_relation), virtual-document containment (dmr_containment) and the DQL subset of Dql.cs.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Emc.Documentum.FS.DataModel.Core.Context;
using Emc.Documentum.FS.DataModel.Core.Schema;
using Cond = Emc.Documentum.FS.DataModel.Core.Query.Condition;

namespace Emc.Documentum.FS.Server
{
    internal enum AttrKind { ID, STRING, BOOLEAN, INTEGER, DOUBLE, DATE }

    internal class AttrDef
    {
        public string Name, Label;
        public AttrKind Kind;
        public bool Repeating, ReadOnly;
        public int Length;
    }

    internal class TypeDef
    {
        public string Name, Label, Prefix;
        public TypeDef Super;
        public readonly List<AttrDef> Own = new List<AttrDef>();

        public IEnumerable<AttrDef> Attrs { get { return Super == null ? Own : Super.Attrs.Concat(Own); } }
        public AttrDef Attr(string name) { return Attrs.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase)); }
        public bool Is(string name) { return string.Equals(Name, name, StringComparison.OrdinalIgnoreCase) || (Super != null && Super.Is(name)); }
    }

    internal class Row
    {
        public string Id;
        public TypeDef Type;
        public byte[] Content;
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string name]
        {
            get
            {
                object v;
                if (Values.TryGetValue(name, out v)) return v;
                AttrDef a = Type.Attr(name);
                return a == null ? null : Default(a);
            }
            set { Values[name] = value; }
        }

        public string Str(string name) { return this[name] as string ?? ""; }
        public List<string> List(string name) { return this[name] as List<string> ?? new List<string>(); }
        public bool Locked { get { return Str("r_lock_owner").Length > 0; } }
        public bool IsCurrent { get { return List("r_version_label").Contains("CURRENT"); } }

        public static object Default(AttrDef a)
        {
            if (a.Repeating) return new List<string>();
            switch (a.Kind)
            {
                case AttrKind.BOOLEAN: return false;
                case AttrKind.INTEGER: return 0;
                case AttrKind.DOUBLE: return 0.0;
                case AttrKind.DATE: return null;
                default: return "";
            }
        }

        /// <summary>The value converted to the attribute's kind.</summary>
        public static object Convert(AttrDef a, object value)
        {
            if (a.Repeating)
            {
                if (value is IEnumerable<string> e && !(value is string)) return new List<string>(e);
                return value == null ? new List<string>() : new List<string> { value.ToString() };
            }
            if (value == null) return Default(a);
            switch (a.Kind)
            {
                case AttrKind.BOOLEAN:
                    if (value is bool) return value;
                    string s = value.ToString().Trim();
                    return s == "1" || s.Equals("T", StringComparison.OrdinalIgnoreCase) || s.Equals("true", StringComparison.OrdinalIgnoreCase);
                case AttrKind.INTEGER: return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case AttrKind.DOUBLE: return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case AttrKind.DATE: return value is DateTime ? value : DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }
    }

    /// <summary>A content server: its repositories by name, made on the first sign-in.</summary>
    internal class ContentServer
    {
        private static readonly ConcurrentDictionary<string, ContentServer> sm_servers = new ConcurrentDictionary<string, ContentServer>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Docbase> m_docbases = new Dictionary<string, Docbase>(StringComparer.OrdinalIgnoreCase);

        public static ContentServer At(string address) { return sm_servers.GetOrAdd(address, a => new ContentServer()); }

        /// <summary>Signs the identity in: each identity is accepted and has its dm_user row.</summary>
        public Docbase Open(RepositoryIdentity identity)
        {
            Docbase db;
            lock (m_docbases)
            {
                // A repository name not seen before gets a new repository holding only the
                // built-in types and formats, unlike a real content server, which serves only the
                // repositories it already holds and refuses any other name.
                if (!m_docbases.TryGetValue(identity.RepositoryName, out db))
                    m_docbases[identity.RepositoryName] = db = new Docbase(identity.RepositoryName);
            }
            lock (db)
            {
                // No password is checked and an unknown login gets a new dm_user row, unlike a
                // real content server, which refuses a sign-in its authentication does not accept.
                if (!db.Rows.Any(r => r.Type.Name == "dm_user" && r.Str("user_login_name") == identity.UserName))
                {
                    Row user = db.NewRow(db.Types["dm_user"]);
                    user["user_name"] = identity.UserName;
                    user["user_login_name"] = identity.UserName;
                    db.Add(user);
                }
            }
            return db;
        }
    }

    internal class DqlException : Exception
    {
        public DqlException(string message) : base(message) { }
    }

    /// <summary>One repository: its types, and its rows in the order they were made.</summary>
    internal partial class Docbase
    {
        public readonly string Name;
        public readonly Dictionary<string, TypeDef> Types = new Dictionary<string, TypeDef>(StringComparer.OrdinalIgnoreCase);
        public readonly List<Row> Rows = new List<Row>();
        private readonly Dictionary<string, Row> m_byId = new Dictionary<string, Row>();
        /// <summary>
        /// The six hex digits that mark the repository in each object id are drawn at random for
        /// each instance here, so ids differ between runs, while a real repository keeps one fixed
        /// docbase id.
        /// </summary>
        private readonly string m_docbaseId = new Random().Next(0x1000000).ToString("x6");
        private long m_next;

        public Docbase(string name)
        {
            Name = name;
            TypeDef sys = DefineType("dm_sysobject", null, "Sysobject", "08",
                "r_object_id:ID:r", "object_name:STRING", "r_object_type:STRING:r", "title:STRING", "subject:STRING",
                "keywords:STRING:m", "authors:STRING:m", "a_content_type:STRING", "owner_name:STRING", "log_entry:STRING",
                "a_category:STRING", "a_status:STRING", "a_is_hidden:BOOLEAN", "r_creation_date:DATE:r", "r_modify_date:DATE:r",
                "r_modifier:STRING:r", "r_lock_owner:STRING:r", "r_lock_date:DATE:r", "r_lock_machine:STRING:r",
                "r_version_label:STRING:rm", "i_chronicle_id:ID:r", "i_latest_flag:BOOLEAN:r", "i_has_folder:BOOLEAN:r",
                "i_branch_cnt:INTEGER:r", "r_frozen_flag:BOOLEAN:r", "r_immutable_flag:BOOLEAN:r", "r_is_virtual_doc:BOOLEAN:r",
                "r_link_cnt:INTEGER:r", "r_content_size:INTEGER:r", "i_folder_id:ID:rm");
            DefineType("dm_document", sys, "Document", "09");
            TypeDef folder = DefineType("dm_folder", sys, "Folder", "0b", "r_folder_path:STRING:rm");
            DefineType("dm_cabinet", folder, "Cabinet", "0c", "is_private:BOOLEAN");
            DefineType("dm_relation", null, "Relation", "37", "r_object_id:ID:r", "relation_name:STRING", "parent_id:ID",
                "child_id:ID", "child_label:STRING", "permanent_link:BOOLEAN", "order_no:INTEGER", "description:STRING");
            DefineType("dmr_containment", null, "Containment", "05", "r_object_id:ID:r", "parent_id:ID", "component_id:ID",
                "version_label:STRING", "a_contain_type:STRING", "a_contain_desc:STRING", "order_no:DOUBLE");
            DefineType("dm_user", null, "User", "11", "r_object_id:ID:r", "user_name:STRING", "user_login_name:STRING", "user_address:STRING");
            DefineType("dm_format", null, "Format", "27", "r_object_id:ID:r", "name:STRING", "description:STRING",
                "format_class:STRING:m", "dos_extension:STRING");
            // Only these five formats are seeded, whereas a real repository comes with a much
            // larger set of dm_format objects.
            foreach (string[] f in new[] { new[] { "crtext", "Text Document", "txt", "" }, new[] { "xml", "XML Document", "xml", "XML" },
                                           new[] { "pdf", "Acrobat PDF", "pdf", "" }, new[] { "msw8", "Word Document", "doc", "" },
                                           new[] { "unknown", "Unknown format", "", "" } })
            {
                Row r = NewRow(Types["dm_format"]);
                r["name"] = f[0]; r["description"] = f[1]; r["dos_extension"] = f[2];
                r["format_class"] = f[3].Length > 0 ? new List<string> { f[3] } : new List<string>();
                Add(r);
            }
        }

        /// <summary>Attribute specs are name:KIND[:flags], flags r = read-only, m = repeating.</summary>
        public TypeDef DefineType(string name, TypeDef super, string label, string prefix, params string[] attrs)
        {
            TypeDef t = new TypeDef { Name = name, Super = super, Label = label, Prefix = prefix ?? super.Prefix };
            foreach (string spec in attrs)
            {
                string[] p = spec.Split(':');
                string flags = p.Length > 2 ? p[2] : "";
                t.Own.Add(new AttrDef { Name = p[0], Label = p[0], Kind = (AttrKind)Enum.Parse(typeof(AttrKind), p[1]),
                                        ReadOnly = flags.Contains("r"), Repeating = flags.Contains("m"), Length = p[1] == "STRING" ? 255 : 0 });
            }
            Types[name] = t;
            return t;
        }

        public Row NewRow(TypeDef t)
        {
            Row r = new Row { Type = t };
            r.Id = t.Prefix + m_docbaseId + (++m_next).ToString("x8");
            r["r_object_id"] = r.Id;
            if (t.Is("dm_sysobject"))
            {
                r["r_object_type"] = t.Name;
                r["i_chronicle_id"] = r.Id;
                r["r_creation_date"] = r["r_modify_date"] = DateTime.Now;
                r["i_latest_flag"] = true;
                SetLabels(r, new List<string> { "1.0", "CURRENT" });
            }
            return r;
        }

        public void Add(Row r) { Rows.Add(r); m_byId[r.Id] = r; }

        public void Remove(Row r) { Rows.Remove(r); m_byId.Remove(r.Id); }

        public Row Get(string id)
        {
            Row r;
            if (id == null || !m_byId.TryGetValue(id, out r)) throw new DqlException("Object " + id + " does not exist");
            return r;
        }

        /// <summary>The labels, numeric one first; i_has_folder follows CURRENT.</summary>
        public static void SetLabels(Row r, List<string> labels)
        {
            r["r_version_label"] = labels;
            r["i_has_folder"] = labels.Contains("CURRENT");
        }

        public IEnumerable<Row> Versions(string chronicleId) { return Rows.Where(r => r.Type.Is("dm_sysobject") && r.Str("i_chronicle_id") == chronicleId); }

        /// <summary>The version of a chronicle that carries the label.</summary>
        public Row Version(string chronicleId, string label)
        {
            return Versions(chronicleId).FirstOrDefault(r => r.List("r_version_label").Contains(string.IsNullOrEmpty(label) ? "CURRENT" : label));
        }

        public IEnumerable<Row> InFolder(string folderId) { return Rows.Where(r => r.List("i_folder_id").Contains(folderId)); }

        public bool IsUnder(Row r, string folderId, bool descend)
        {
            HashSet<string> seen = new HashSet<string>();
            Queue<string> parents = new Queue<string>(r.List("i_folder_id"));
            while (parents.Count > 0)
            {
                string p = parents.Dequeue();
                if (p == folderId) return true;
                Row pr;
                if (descend && seen.Add(p) && m_byId.TryGetValue(p, out pr))
                    foreach (string pp in pr.List("i_folder_id")) parents.Enqueue(pp);
            }
            return false;
        }

        /// <summary>The CURRENT object at a path /cabinet/folder/.../name, or null.</summary>
        public Row ByPath(string path)
        {
            Row at = null;
            foreach (string name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                IEnumerable<Row> candidates = at == null ? Rows.Where(r => r.Type.Is("dm_cabinet")) : InFolder(at.Id).Where(r => r.IsCurrent);
                at = candidates.FirstOrDefault(r => r.Str("object_name") == name);
                if (at == null) return null;
            }
            return at;
        }

        /// <summary>The components of a virtual document, in order: the version each containment row binds.</summary>
        public IEnumerable<Row> Components(Row parent)
        {
            foreach (Row c in Rows.Where(c => c.Type.Name == "dmr_containment" && c.Str("parent_id") == parent.Id).OrderBy(c => (double)c["order_no"]).ToList())
            {
                Row v = Version(c.Str("component_id"), c.Str("version_label"));
                if (v != null) yield return v;
            }
        }

        /// <summary>Counts the containment rows of a parent into r_link_cnt.</summary>
        public void Relink(string parentId)
        {
            Row p;
            if (m_byId.TryGetValue(parentId, out p))
                p["r_link_cnt"] = Rows.Count(c => c.Type.Name == "dmr_containment" && c.Str("parent_id") == parentId);
        }

        public TypeInfo TypeInfo(TypeDef t, bool withProperties)
        {
            TypeInfo info = new TypeInfo { Name = t.Name, Label = t.Label, Description = t.Label, ParentName = t.Super == null ? "" : t.Super.Name };
            if (withProperties)
            {
                foreach (AttrDef a in t.Attrs)
                {
                    List<Cond> ops = Conditions(a);
                    info.PropertyInfos.Add(new PropertyInfo
                    {
                        Name = a.Name, Label = a.Label, IsArray = a.Repeating, IsReadOnly = a.ReadOnly, Length = a.Length,
                        DataType = a.Kind == AttrKind.ID ? DataType.OBJECTID : (DataType)Enum.Parse(typeof(DataType), a.Kind.ToString()),
                        IsSearchable = true, IsHidden = a.Name.StartsWith("i_"), SearchOperations = ops, DefaultCondition = ops[0]
                    });
                }
            }
            return info;
        }

        private static List<Cond> Conditions(AttrDef a)
        {
            var c = new List<Cond>();
            switch (a.Kind)
            {
                case AttrKind.STRING:
                    c.AddRange(new[] { Cond.CONTAINS, Cond.EQUAL, Cond.NOT_EQUAL,
                        Cond.BEGINS_WITH, Cond.ENDS_WITH, Cond.DOES_NOT_CONTAIN,
                        Cond.IN, Cond.NOT_IN });
                    break;
                case AttrKind.BOOLEAN:
                case AttrKind.ID:
                    c.AddRange(new[] { Cond.EQUAL, Cond.NOT_EQUAL });
                    break;
                default:
                    c.AddRange(new[] { Cond.EQUAL, Cond.NOT_EQUAL, Cond.GREATER_THAN,
                        Cond.LESS_THAN, Cond.GREATER_EQUAL, Cond.LESS_EQUAL,
                        Cond.BETWEEN });
                    break;
            }
            c.Add(Cond.IS_NULL);
            c.Add(Cond.IS_NOT_NULL);
            return c;
        }
    }
}

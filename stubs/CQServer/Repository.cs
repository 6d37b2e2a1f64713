// Stand-in for the content repository behind the server part 003 talks to: an in-memory node tree with JCR-style
// types, properties, mixins, locks, versions and labels, and the query-builder predicates the connector sends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace CQServer
{
	public sealed class RepoNode
	{
		public string Name;
		public RepoNode Parent;
		public readonly List<RepoNode> Children = new List<RepoNode>();
		public readonly Dictionary<string, object> Props = new Dictionary<string, object>();
		public byte[] Data;
		public string LockToken;

		public string Path
		{
			get
			{
				if (Parent == null) return "/";
				string p = Parent.Path;
				return (p == "/" ? "" : p) + "/" + Name;
			}
		}

		public string Type => Get("jcr:primaryType");
		public string LockOwner => Get("jcr:lockOwner");
		public string[] Mixins => Props.TryGetValue("jcr:mixinTypes", out object m) ? (string[])m : new string[0];
		public RepoNode Child(string name) => Children.Find(c => c.Name == name);
		public string Get(string prop) => Props.TryGetValue(prop, out object v) ? v as string : null;
	}

	public sealed class Repository
	{
		public readonly object Sync = new object();
		public readonly RepoNode Root = new RepoNode();
		private const string VersionStorage = "/jcr:system/jcr:versionStorage";

		public Repository(IEnumerable<string> users)
		{
			Root.Props["jcr:primaryType"] = "rep:root";
			Root.Props["sling:resourceType"] = "sling:redirect";
			Make("/content/dam", "sling:OrderedFolder");
			Make(VersionStorage, "rep:versionStorage");
			Make("/home/groups/e/everyone/preferences", "nt:unstructured");
			foreach (string user in users)
			{
				RepoNode home = Make("/home/users/" + user.Substring(0, 1) + "/" + user, "rep:User");
				Make(home.Path + "/preferences", "nt:unstructured");
			}
		}

		public static string Now()
		{
			DateTime t = DateTime.Now;
			return t.ToString("ddd MMM dd yyyy HH:mm:ss 'GMT'", CultureInfo.InvariantCulture) + t.ToString("zzz", CultureInfo.InvariantCulture).Replace(":", "");
		}

		public RepoNode Find(string path)
		{
			RepoNode n = Root;
			foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				n = n.Child(part);
				if (n == null) return null;
			}
			return n;
		}

		// Creates the node and any missing ancestors (all of the given type; under /content/dam folders are DAM folders).
		public RepoNode Make(string path, string type)
		{
			RepoNode n = Root;
			foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				RepoNode c = n.Child(part);
				if (c == null)
				{
					c = AddChild(n, part, type);
				}
				n = c;
			}
			return n;
		}

		private static RepoNode AddChild(RepoNode parent, string name, string type)
		{
			var c = new RepoNode { Name = name, Parent = parent };
			c.Props["jcr:primaryType"] = type;
			c.Props["jcr:created"] = Now();
			parent.Children.Add(c);
			return c;
		}

		public static bool IsDamFolder(RepoNode n) => n.Type == "sling:OrderedFolder";

		// A node (or one below it) locked by someone other than the user.
		public static bool LockedByOther(RepoNode n, string user)
		{
			if (n.LockToken != null && n.LockOwner != user) return true;
			return n.Children.Any(c => LockedByOther(c, user));
		}

		// PUT: creates or replaces a file; DAM folders hold dam:Asset nodes, others nt:file. Returns 201/204, 409 without parent.
		public int PutFile(string path, byte[] data)
		{
			RepoNode node = Find(path);
			if (node == null)
			{
				int cut = path.LastIndexOf('/');
				RepoNode parent = Find(cut <= 0 ? "/" : path.Substring(0, cut));
				if (parent == null) return 409;
				bool dam = IsDamFolder(parent);
				node = AddChild(parent, path.Substring(cut + 1), dam ? "dam:Asset" : "nt:file");
				RepoNode content = AddChild(node, "jcr:content", dam ? "dam:AssetContent" : "nt:resource");
				// The bytes are kept on the file node itself, not as a jcr:data property of its
				// jcr:content child as in JCR, so Json never renders them and only fulltext
				// queries see them.
				node.Data = data;
				Touch(content);
				return 201;
			}
			node.Data = data;
			RepoNode c = node.Child("jcr:content") ?? AddChild(node, "jcr:content", "nt:resource");
			Touch(c);
			if (node.Mixins.Contains("mix:versionable"))
			{
				NewVersion(node);
			}
			return 204;
		}

		private static void Touch(RepoNode content)
		{
			content.Props["jcr:lastModified"] = Now();
		}

		// Sling POST: each key is a property path relative to the target ("./a/b", "a") or absolute ("/x/y"); several
		// values make a multi-value property, a bare key or empty value removes it. Returns 200/201, 423 if locked.
		public int Post(string path, List<KeyValuePair<string, string>> form, string user)
		{
			RepoNode target = Find(path);
			bool created = target == null;
			if (created)
			{
				string type = form.Where(p => p.Key == "./jcr:primaryType" || p.Key == "jcr:primaryType").Select(p => p.Value).FirstOrDefault();
				RepoNode parent = Find(path.Substring(0, Math.Max(path.LastIndexOf('/'), 0)));
				if (parent != null && parent.LockToken != null && parent.LockOwner != user) return 423;
				target = Make(path, type ?? "nt:unstructured");
			}
			else if (target.LockToken != null && target.LockOwner != user)
			{
				return 423;
			}
			// Keys starting with ':' are skipped entirely here, so operations such as ":operation"
			// that Sling's POST servlet carries out have no effect. Keys with '@' suffixes such as
			// "@TypeHint" or "@Delete" are not interpreted either: they are stored as literal
			// property names.
			foreach (var group in form.Where(p => p.Key != "_charset_" && !p.Key.StartsWith(":")).GroupBy(p => p.Key))
			{
				string key = group.Key.StartsWith("./") ? group.Key.Substring(2) : group.Key;
				string full = key.StartsWith("/") ? key : (target.Path == "/" ? "" : target.Path) + "/" + key;
				int cut = full.LastIndexOf('/');
				string name = full.Substring(cut + 1);
				RepoNode owner = Find(full.Substring(0, cut));
				bool fresh = owner == null;
				owner = owner ?? Make(full.Substring(0, cut), "nt:unstructured");
				if (owner.LockToken != null && owner.LockOwner != user) return 423;
				string[] values = group.Select(p => p.Value).ToArray();
				if (name == "jcr:primaryType")
				{
					if (fresh || created && owner == target) owner.Props[name] = values[0];
				}
				else if (name == "jcr:mixinTypes")
				{
					foreach (string m in values) AddMixin(owner, m);
				}
				else if (values.Any(v => string.IsNullOrEmpty(v)))
				{
					owner.Props.Remove(name);
				}
				else
				{
					owner.Props[name] = values.Length == 1 ? (object)values[0] : values;
				}
			}
			return created ? 201 : 200;
		}

		public void AddMixin(RepoNode node, string mixin)
		{
			if (node.Mixins.Contains(mixin)) return;
			node.Props["jcr:mixinTypes"] = node.Mixins.Concat(new[] { mixin }).ToArray();
			if (mixin != "mix:versionable") return;
			if (node.Get("jcr:uuid") == null) node.Props["jcr:uuid"] = Guid.NewGuid().ToString();
			string historyId = Guid.NewGuid().ToString();
			RepoNode history = Make(VersionStorage + "/" + historyId, "nt:versionHistory");
			history.Props["jcr:uuid"] = historyId;
			AddChild(history, "jcr:versionLabels", "nt:versionLabels");
			RepoNode root = AddChild(history, "jcr:rootVersion", "nt:version");
			root.Props["jcr:uuid"] = Guid.NewGuid().ToString();
			node.Props["jcr:versionHistory"] = historyId;
			node.Props["jcr:baseVersion"] = root.Get("jcr:uuid");
			node.Props["jcr:isCheckedOut"] = true;
		}

		// A write to a versionable node checks in a new version (1.0, 1.1, ...) that becomes the base version.
		private void NewVersion(RepoNode node)
		{
			RepoNode history = Find(VersionStorage + "/" + node.Get("jcr:versionHistory"));
			if (history == null) return;
			int count = history.Children.Count(c => c.Type == "nt:version") - 1;
			RepoNode version = AddChild(history, "1." + count, "nt:version");
			version.Props["jcr:uuid"] = Guid.NewGuid().ToString();
			version.Data = node.Data;
			node.Props["jcr:baseVersion"] = version.Get("jcr:uuid");
		}

		// WebDAV LOCK: exclusive write lock; 412 if the node is not mix:lockable, 423 if already locked.
		public int Lock(string path, string owner, out string token)
		{
			token = null;
			RepoNode node = Find(path);
			if (node == null) return 404;
			if (!node.Mixins.Contains("mix:lockable")) return 412;
			if (node.LockToken != null) return 423;
			token = node.LockToken = "opaquelocktoken:" + Guid.NewGuid();
			// Only jcr:lockOwner is recorded. JCR also sets jcr:lockIsDeep on a locked node, so
			// that property never shows up in this stub's Json.
			node.Props["jcr:lockOwner"] = owner;
			return 200;
		}

		public int Unlock(string path, string token)
		{
			RepoNode node = Find(path);
			if (node == null) return 404;
			if (node.LockToken == null || token == null || node.LockToken != token.Trim().TrimStart('<').TrimEnd('>')) return 409;
			node.LockToken = null;
			node.Props.Remove("jcr:lockOwner");
			return 204;
		}

		// WebDAV LABEL set: the label moves to the given version of its history.
		public int Label(string versionPath, string label)
		{
			RepoNode version = Find(versionPath);
			if (version == null || version.Type != "nt:version" || string.IsNullOrEmpty(label)) return version == null ? 404 : 409;
			RepoNode labels = version.Parent.Child("jcr:versionLabels");
			labels.Props[label] = version.Get("jcr:uuid");
			return 200;
		}

		public int Delete(string path, string user)
		{
			RepoNode node = Find(path);
			if (node == null || node.Parent == null) return 404;
			if (LockedByOther(node, user)) return 423;
			node.Parent.Children.Remove(node);
			return 204;
		}

		public IEnumerable<RepoNode> Descendants(RepoNode n)
		{
			foreach (RepoNode c in n.Children)
			{
				yield return c;
				foreach (RepoNode d in Descendants(c)) yield return d;
			}
		}

		public static object Prop(RepoNode n, string relPath)
		{
			int cut = relPath.LastIndexOf('/');
			foreach (string part in cut < 0 ? new string[0] : relPath.Substring(0, cut).Split('/'))
			{
				n = n.Child(part);
				if (n == null) return null;
			}
			return n.Props.TryGetValue(relPath.Substring(cut + 1), out object v) ? v : null;
		}

		private static IEnumerable<string> Values(object v) => v is string[] a ? a : v == null ? new string[0] : new[] { Convert.ToString(v, CultureInfo.InvariantCulture) };

		// Query builder subset: path, type, nodename, fulltext, property(+.value), N_group.property with N_group.property.M_value
		// (p.or), N_daterange (property, lowerBound, upperBound), orderby=path, p.offset, p.limit (-1 = all).
		public List<RepoNode> Query(Dictionary<string, string> q, out int total)
		{
			RepoNode root = Find(q.TryGetValue("path", out string p) && p.Length > 0 ? p : "/");
			IEnumerable<RepoNode> hits = root == null ? new RepoNode[0] : Descendants(root).Where(n => n.Name != "jcr:content");
			if (q.TryGetValue("type", out string type) && type.Length > 0) hits = hits.Where(n => n.Type == type);
			if (q.TryGetValue("nodename", out string name) && name.Length > 0) hits = hits.Where(n => Wildcard(n.Name, name));
			if (q.TryGetValue("fulltext", out string text) && text.Length > 0)
			{
				hits = hits.Where(n => n.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 || (n.Data != null && Encoding.UTF8.GetString(n.Data).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
					|| n.Props.Values.SelectMany(Values).Any(v => v.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0));
			}
			if (q.TryGetValue("property", out string prop) && prop.Length > 0 && q.TryGetValue("property.value", out string pv))
			{
				hits = hits.Where(n => Values(Prop(n, prop)).Contains(pv));
			}
			foreach (string key in q.Keys.Where(k => k.EndsWith("_group.property")).ToList())
			{
				string prefix = key.Substring(0, key.Length - "property".Length);
				string[] wanted = q.Where(e => e.Key.StartsWith(prefix + "property.") && e.Key.EndsWith("_value")).Select(e => e.Value).ToArray();
				if (wanted.Length == 0) continue;
				string rel = q[key];
				hits = hits.Where(n => Values(Prop(n, rel)).Any(v => wanted.Contains(v)));
			}
			foreach (string key in q.Keys.Where(k => k.EndsWith("_daterange.property")).ToList())
			{
				string prefix = key.Substring(0, key.Length - "property".Length);
				DateTime? lower = ParseDate(q.TryGetValue(prefix + "lowerBound", out string lo) ? lo : null);
				DateTime? upper = ParseDate(q.TryGetValue(prefix + "upperBound", out string up) ? up : null);
				string rel = q[key];
				hits = hits.Where(n =>
				{
					DateTime? d = ParseDate(Prop(n, rel) as string);
					return d != null && (lower == null || d >= lower) && (upper == null || d <= upper);
				});
			}
			List<RepoNode> all = hits.ToList();
			// Only "orderby=path" sorts here. Any other orderby value, such as a property ordering
			// the query builder accepts, is ignored, and the hits keep tree order.
			if (q.TryGetValue("orderby", out string order) && order == "path") all = all.OrderBy(n => n.Path, StringComparer.Ordinal).ToList();
			total = all.Count;
			int offset = q.TryGetValue("p.offset", out string o) && int.TryParse(o, out int oi) ? oi : 0;
			int limit = q.TryGetValue("p.limit", out string l) && int.TryParse(l, out int li) ? li : 10;
			IEnumerable<RepoNode> page = all.Skip(offset);
			return (limit < 0 ? page : page.Take(limit)).ToList();
		}

		private static bool Wildcard(string name, string pattern)
		{
			return System.Text.RegularExpressions.Regex.IsMatch(name, "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}

		public static DateTime? ParseDate(string s)
		{
			if (string.IsNullOrEmpty(s)) return null;
			string plain = s.Length > 27 && s.Substring(0, 28).Contains("GMT") ? s.Substring(4, 20) : s;
			return DateTime.TryParse(plain, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) ? d : (DateTime?)null;
		}

		// Sling JSON rendering of a node to the given depth (properties, then child nodes as objects).
		public static void Json(StringBuilder sb, RepoNode n, int depth)
		{
			sb.Append('{');
			bool first = true;
			foreach (var p in n.Props)
			{
				if (!first) sb.Append(',');
				first = false;
				JsonString(sb, p.Key);
				sb.Append(':');
				JsonValue(sb, p.Value);
			}
			if (depth > 0)
			{
				foreach (RepoNode c in n.Children)
				{
					if (!first) sb.Append(',');
					first = false;
					JsonString(sb, c.Name);
					sb.Append(':');
					Json(sb, c, depth - 1);
				}
			}
			sb.Append('}');
		}

		public static void JsonValue(StringBuilder sb, object v)
		{
			if (v is bool b) sb.Append(b ? "true" : "false");
			else if (v is long || v is int) sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
			else if (v is string[] a)
			{
				sb.Append('[');
				for (int i = 0; i < a.Length; i++)
				{
					if (i > 0) sb.Append(',');
					JsonString(sb, a[i]);
				}
				sb.Append(']');
			}
			else JsonString(sb, Convert.ToString(v, CultureInfo.InvariantCulture));
		}

		public static void JsonString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				if (c == '"' || c == '\\') sb.Append('\\').Append(c);
				else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
				else sb.Append(c);
			}
			sb.Append('"');
		}
	}
}

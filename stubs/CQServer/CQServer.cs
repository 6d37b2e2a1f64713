// Stand-in for the content-repository server that part 003 talks to: a loopback HTTP server (HttpListener on 127.0.0.1)
// answering what the connector sends: Sling JSON reads (.N.json), Sling POST, PUT, DELETE, WebDAV LOCK/UNLOCK/LABEL under
// /crx/server/<workspace>/jcr:root, /bin/security/authorizables.json, /bin/querybuilder.json and the review servlet
// /bin/publishlistener, over the in-memory Repository. Basic auth against the users given on its command line.
// Run: CQServer.exe <port> <user:password>... [<repository path>[=<local file>]]... [--name=<host alias of this machine>]...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace CQServer
{
	public sealed class Server : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly Dictionary<string, string> users;
		private readonly Dictionary<string, Review> reviews = new Dictionary<string, Review>();
		public readonly Repository Repo;
		public readonly int Port;
		public string Url => "http://127.0.0.1:" + Port;

		private sealed class Review
		{
			public bool Started;
			public readonly List<string[]> Comments = new List<string[]>(); // id, author, text, status, replies...
		}

		// Other host names (hosts-file aliases of this machine) may be answered as well.
		public Server(int port, IDictionary<string, string> users, params string[] hostNames)
		{
			this.users = new Dictionary<string, string>(users);
			Repo = new Repository(users.Keys);
			Port = port != 0 ? port : FreePort();
			listener.Prefixes.Add(Url + "/");
			foreach (string name in hostNames)
			{
				listener.Prefixes.Add("http://" + name + ":" + Port + "/");
			}
		}

		private static int FreePort()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		public Server Start()
		{
			listener.Start();
			new Thread(Loop) { IsBackground = true }.Start();
			return this;
		}

		public void Dispose()
		{
			listener.Close();
		}

		private void Loop()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
			}
		}

		private void Handle(HttpListenerContext ctx)
		{
			HttpListenerResponse res = ctx.Response;
			try
			{
				int status;
				byte[] body;
				string user = Authenticate(ctx.Request.Headers["Authorization"]);
				if (ctx.Request.HttpMethod == "OPTIONS")
				{
					res.AddHeader("DAV", "1, 2");
					res.AddHeader("Allow", "OPTIONS, GET, HEAD, POST, PUT, DELETE, LOCK, UNLOCK, LABEL");
					status = 200;
					body = new byte[0];
				}
				else if (user == null)
				{
					res.AddHeader("WWW-Authenticate", "Basic realm=\"CQ stand-in\"");
					status = 401;
					body = Encoding.UTF8.GetBytes("Unauthorized");
				}
				else
				{
					lock (Repo.Sync)
					{
						status = Dispatch(ctx.Request, res, user, out body);
					}
				}
				res.StatusCode = status;
				res.ContentLength64 = body.Length;
				res.OutputStream.Write(body, 0, body.Length);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				res.StatusCode = 500;
			}
			res.Close();
		}

		private string Authenticate(string header)
		{
			if (header == null || !header.StartsWith("Basic ")) return null;
			string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
			int colon = pair.IndexOf(':');
			if (colon < 0) return null;
			string user = pair.Substring(0, colon);
			return users.TryGetValue(user, out string pwd) && pwd == pair.Substring(colon + 1) ? user : null;
		}

		private static Dictionary<string, string> Query(string query, List<KeyValuePair<string, string>> pairs = null, Encoding enc = null)
		{
			var map = new Dictionary<string, string>();
			foreach (string part in (query ?? "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = part.IndexOf('=');
				string key = HttpUtility.UrlDecode(eq < 0 ? part : part.Substring(0, eq), enc ?? Encoding.UTF8);
				string value = eq < 0 ? null : HttpUtility.UrlDecode(part.Substring(eq + 1), enc ?? Encoding.UTF8);
				map[key] = value;
				pairs?.Add(new KeyValuePair<string, string>(key, value));
			}
			return map;
		}

		private static string Text(string s, out byte[] body)
		{
			body = Encoding.UTF8.GetBytes(s);
			return s;
		}

		private int Dispatch(HttpListenerRequest req, HttpListenerResponse res, string user, out byte[] body)
		{
			string raw = req.RawUrl;
			int q = raw.IndexOf('?');
			string path = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q));
			Dictionary<string, string> query = Query(q < 0 ? null : raw.Substring(q + 1));
			byte[] input;
			using (var ms = new MemoryStream())
			{
				req.InputStream.CopyTo(ms);
				input = ms.ToArray();
			}
			body = new byte[0];
			string dav = DavPath(path);
			switch (req.HttpMethod)
			{
				case "GET":
				case "HEAD":
					return Get(path, query, user, out body);
				case "PUT":
					RepoNode existing = Repo.Find(path);
					// A PUT to a locked node is refused only by comparing the lock's owner with
					// the authenticated user, and no lock token is needed. Under WebDAV, a write
					// to a locked resource must submit the lock token, and the owner element of a
					// LOCK request is information only, yet here that element becomes the owner
					// this check compares.
					if (existing != null && existing.LockToken != null && existing.LockOwner != user) return 423;
					return Repo.PutFile(path, input);
				case "DELETE":
					return Repo.Delete(path, user);
				case "POST":
					if (path == "/bin/publishlistener") return Publish(query, user, out body);
					string charset = (req.ContentType ?? "").Split(';').Select(s => s.Trim()).Where(s => s.StartsWith("charset=")).Select(s => s.Substring(8)).FirstOrDefault();
					var form = new List<KeyValuePair<string, string>>();
					Encoding enc = Encoding.GetEncoding(charset ?? "ISO-8859-1");
					Query(enc.GetString(input), form, enc);
					int status = Repo.Post(path, form, user);
					Text("Content modified " + path, out body);
					return status;
				case "LOCK":
				case "UNLOCK":
				case "LABEL":
					return dav == null ? 405 : Dav(req, res, dav, user, input, out body);
				default:
					return 405;
			}
		}

		// WebDAV methods answer under /crx/server/<workspace>/jcr:root only.
		private int Dav(HttpListenerRequest req, HttpListenerResponse res, string dav, string user, byte[] input, out byte[] body)
		{
			body = new byte[0];
			switch (req.HttpMethod)
			{
				case "LOCK":
					string owner = Between(Encoding.UTF8.GetString(input), "owner>", "</");
					int locked = Repo.Lock(dav, string.IsNullOrEmpty(owner) ? user : WebUtility.HtmlDecode(owner), out string token);
					if (locked == 200)
					{
						res.AddHeader("Lock-Token", "<" + token + ">");
						Text("<?xml version=\"1.0\" encoding=\"UTF-8\"?><D:prop xmlns:D=\"DAV:\"><D:lockdiscovery><D:activelock><D:locktoken><D:href>" + token + "</D:href></D:locktoken></D:activelock></D:lockdiscovery></D:prop>", out body);
					}
					return locked;
				case "UNLOCK":
					return Repo.Unlock(dav, req.Headers["Lock-Token"]);
				default:
					return Repo.Label(dav, WebUtility.HtmlDecode(Between(Encoding.UTF8.GetString(input), "label-name>", "</")));
			}
		}

		private static string Between(string s, string start, string end)
		{
			int a = s.IndexOf(start, StringComparison.Ordinal);
			if (a < 0) return null;
			a += start.Length;
			int b = s.IndexOf(end, a, StringComparison.Ordinal);
			return b < 0 ? null : s.Substring(a, b - a).Trim();
		}

		// /crx/server/<workspace>/jcr:root/a/b -> /a/b
		private static string DavPath(string path)
		{
			if (!path.StartsWith("/crx/server/")) return null;
			int root = path.IndexOf("/jcr:root", 12, StringComparison.Ordinal);
			if (root < 0) return null;
			string rest = path.Substring(root + 9);
			return rest.Length == 0 ? "/" : rest;
		}

		private int Get(string path, Dictionary<string, string> query, string user, out byte[] body)
		{
			var sb = new StringBuilder();
			body = new byte[0];
			if (path == "/bin/security/authorizables.json")
			{
				query.TryGetValue("filter", out string filter);
				sb.Append("{\"authorizables\":[");
				bool first = true;
				foreach (string u in users.Keys.Where(u => string.IsNullOrEmpty(filter) || u.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0))
				{
					if (!first) sb.Append(',');
					first = false;
					sb.Append("{\"principal\":");
					Repository.JsonString(sb, u);
					sb.Append(",\"type\":\"user\",\"home\":");
					Repository.JsonString(sb, "/home/users/" + u.Substring(0, 1) + "/" + u);
					sb.Append('}');
				}
				sb.Append("]}");
				Text(sb.ToString(), out body);
				return 200;
			}
			if (path == "/bin/querybuilder.json")
			{
				List<RepoNode> hits = Repo.Query(query, out int total);
				sb.Append("{\"total\":" + total + ",\"hits\":[");
				for (int i = 0; i < hits.Count; i++)
				{
					if (i > 0) sb.Append(',');
					sb.Append("{\"jcr:path\":");
					Repository.JsonString(sb, hits[i].Path);
					sb.Append('}');
				}
				sb.Append("]}");
				Text(sb.ToString(), out body);
				return 200;
			}
			if (path == "/bin/publishlistener")
			{
				return Publish(query, user, out body);
			}
			RepoNode node = Repo.Find(path);
			if (node != null)
			{
				body = node.Data ?? Encoding.UTF8.GetBytes(string.Join("\n", node.Children.Select(c => c.Name)));
				return 200;
			}
			if (!path.EndsWith(".json")) return 404;
			string rest = path.Substring(0, path.Length - 5);
			int depth = 0;
			int dot = rest.LastIndexOf('.');
			if (dot > rest.LastIndexOf('/'))
			{
				string selector = rest.Substring(dot + 1);
				if (selector == "infinity" || int.TryParse(selector, out depth))
				{
					// The infinity selector always renders the whole subtree here, whereas the
					// Sling default JSON rendering can answer 300 Multiple Choices with
					// limited-depth alternatives when the tree has more nodes than its configured
					// result limit.
					depth = selector == "infinity" ? int.MaxValue : depth;
					rest = rest.Substring(0, dot);
				}
			}
			node = Repo.Find(rest);
			if (node != null)
			{
				Repository.Json(sb, node, depth);
			}
			else
			{
				// A property addressed as a resource: {"name": value}
				int cut = rest.LastIndexOf('/');
				RepoNode owner = cut < 0 ? null : Repo.Find(rest.Substring(0, cut));
				string name = rest.Substring(cut + 1);
				if (owner == null || !owner.Props.ContainsKey(name)) return 404;
				sb.Append('{');
				Repository.JsonString(sb, name);
				sb.Append(':');
				Repository.JsonValue(sb, owner.Props[name]);
				sb.Append('}');
			}
			Text(sb.ToString(), out body);
			return 200;
		}

		// The review servlet: the operation comes as "operation" (GET) or ":operation" (POST), parameters in the query string.
		private int Publish(Dictionary<string, string> q, string user, out byte[] body)
		{
			body = new byte[0];
			string op = q.TryGetValue(":operation", out string o1) ? o1 : q.TryGetValue("operation", out string o2) ? o2 : null;
			if (op == null) return 200;
			q.TryGetValue("source", out string source);
			Review review = null;
			if (source != null && !reviews.TryGetValue(source, out review)) reviews[source] = review = new Review();
			var sb = new StringBuilder();
			switch (op)
			{
				case "REVIEW":
					if (Repo.Find(source) == null) return 404;
					review.Started = true;
					return 200;
				case "COMMENTS":
					sb.Append('[');
					foreach (string[] c in review.Comments)
					{
						if (sb.Length > 1) sb.Append(',');
						sb.Append("{\"id\":" + c[0] + ",\"author\":");
						Repository.JsonString(sb, c[1]);
						sb.Append(",\"comment\":");
						Repository.JsonString(sb, c[2]);
						sb.Append(",\"status\":");
						Repository.JsonString(sb, c[3]);
						sb.Append(",\"replies\":");
						Repository.JsonValue(sb, c.Skip(4).ToArray());
						sb.Append('}');
					}
					Text(sb.Append(']').ToString(), out body);
					return 200;
				case "ADDCOMMENT":
					if (!review.Started || string.IsNullOrEmpty(q.TryGetValue("comment", out string text) ? text : null)) return 400;
					review.Comments.Add(new[] { (review.Comments.Count + 1).ToString(), user, text, "open" });
					return 200;
				case "ADDREPLY":
				case "COMMENTSTATUSCHANGE":
					int index = review.Comments.FindIndex(c => q.TryGetValue("commentId", out string id) && c[0] == id);
					if (index < 0) return 404;
					string[] comment = review.Comments[index];
					if (op == "ADDREPLY") review.Comments[index] = comment.Concat(new[] { user + ": " + q["reply"] }).ToArray();
					else comment[3] = q.TryGetValue("status", out string st) ? st : comment[3];
					return 200;
				case "REVIEWSTATUS":
					string[] topics = (q.TryGetValue("topics", out string t) ? t : "").Trim('[', ']').Split(',').Select(s => s.Trim().Trim('"')).ToArray();
					Text("[" + string.Join(",", topics.Select(p => reviews.TryGetValue(p, out Review r) && r.Started ? "1" : "0")) + "]", out body);
					return 200;
				case "SEARCH_EX":
					RepoNode root = Repo.Find(q.TryGetValue("path", out string path) ? path : "/");
					if (root == null) return 404;
					IEnumerable<RepoNode> hits = Repo.Descendants(root).Where(n => n.Name != "jcr:content");
					if (q.TryGetValue("attrname", out string attr))
					{
						hits = hits.Where(n => Convert.ToString(Repository.Prop(n, attr)) == q["attrvalue"]);
					}
					else
					{
						var query = new Dictionary<string, string> { { "path", root.Path }, { "fulltext", q.TryGetValue("text", out string ft) ? ft : "" }, { "p.limit", "-1" } };
						hits = Repo.Query(query, out int _);
					}
					sb.Append('[');
					foreach (RepoNode n in hits)
					{
						if (sb.Length > 1) sb.Append(',');
						Repository.JsonString(sb, n.Path);
					}
					Text(sb.Append(']').ToString(), out body);
					return 200;
				default:
					return 400;
			}
		}

		public static int Main(string[] args)
		{
			if (args.Length < 2 || !int.TryParse(args[0], out int port))
			{
				Console.Error.WriteLine("usage: CQServer.exe <port> <user:password>... [<repository path>[=<local file>]]... [--name=<host alias of this machine>]...");
				return 2;
			}
			string[] names = args.Where(a => a.StartsWith("--name=")).Select(a => a.Substring(7)).ToArray();
			args = args.Where(a => !a.StartsWith("--name=")).ToArray();
			var users = args.Skip(1).Where(a => !a.StartsWith("/")).Select(a => a.Split(new[] { ':' }, 2)).ToDictionary(a => a[0], a => a.Length > 1 ? a[1] : "");
			using (Server server = new Server(port, users, names))
			{
				foreach (string seed in args.Skip(1).Where(a => a.StartsWith("/")))
				{
					string[] parts = seed.Split(new[] { '=' }, 2);
					string folder = parts.Length == 2 ? parts[0].Substring(0, parts[0].LastIndexOf('/')) : parts[0];
					server.Repo.Make(folder, folder.StartsWith("/content") ? "sling:OrderedFolder" : "nt:folder");
					if (parts.Length == 2) server.Repo.PutFile(parts[0], File.ReadAllBytes(parts[1]));
					// A file under /content/dam is left as the part's DAM upload leaves it: versionable (with its first version) and lockable.
					if (parts.Length == 2 && parts[0].StartsWith("/content/dam/")) foreach (string mixin in new[] { "mix:versionable", "mix:lockable" }) server.Repo.AddMixin(server.Repo.Find(parts[0]), mixin);
				}
				server.Start();
				Console.WriteLine("CQ stand-in listening on " + server.Url + " (Ctrl-C or end of input stops it)");
				while (Console.ReadLine() != null)
				{
				}
				if (Console.IsInputRedirected) Thread.Sleep(Timeout.Infinite);
			}
			return 0;
		}
	}
}

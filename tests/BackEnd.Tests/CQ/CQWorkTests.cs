/*
 * Drives the connector's editing calls (check out, upload, check in, cancel, delete, labels,
 * search, review) through the aem session and checks the effect on the shared Repository nodes and
 * on local files. Checkout and LockNode record an entry in the fmPreference property of alice's
 * preferences node, in the form server path::lock token::local write time in Unix milliseconds,
 * which Tokens reads back; check in and a full cancel must remove it. Job writes the XML job lists
 * that upload and check in take, and LocalFile the source files they point to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CQServer;
using Xunit;

namespace BackEnd.Tests.CQ
{
	// Part 003, issue 9: check out, upload, check in, cancel, delete, version labels, search, review.
	[Collection("CQ")]
	public class CQWorkTests
	{
		private readonly CQFixture f;
		private CQConnectorInterface Cq => f.Cq;
		private Repository Repo => f.Server.Repo;
		private const string S = CQFixture.Session;

		public CQWorkTests(CQFixture fixture) { f = fixture; }

		private string[] Tokens()
		{
			// The property may hold a string array, a single string, or be absent when nothing is
			// recorded; all three come back as an array, empty in the last case.
			object v = Repo.Find("/home/users/a/alice/preferences").Props.TryGetValue("fmPreference", out object p) ? p : null;
			return v is string[] a ? a : v == null ? new string[0] : new[] { (string)v };
		}

		// A job list: each file with its dependents (paths relative to it); target starts a folder group.
		private string Job(params (string file, string target, string[] deps)[] files)
		{
			// Builds, for example,
			// <nodes><node>path<dependent>img/x.png</dependent></node></nodes>; the target
			// attribute is written only when given, since XElement skips null content.
			var root = new XElement("nodes", files.Select(x => new XElement("node", x.target == null ? null : new XAttribute("target", x.target), x.file, x.deps.Select(d => new XElement("dependent", d)))));
			// A fresh GUID name keeps one job file from overwriting another in the shared folder.
			string path = Path.Combine(f.Dir, Guid.NewGuid() + ".xml");
			root.Save(path);
			return path;
		}

		private string LocalFile(string name, string text)
		{
			// Local sources live under f.Dir/local, apart from the session area, with subfolders
			// such as up/img created as needed.
			string path = Path.Combine(f.Dir, "local", name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void CheckoutLocksDownloadsAndKeepsToken()
		{
			f.Put("/var/files/co.txt", "co");
			// Checkout locks the node for alice, adds mix:lockable, downloads a writable copy and
			// records a token entry.
			string local = Cq.CRXNodeCheckout(S, "/var/files/co.txt", false);
			Assert.Equal(f.Local("/var/files/co.txt").Replace('/', '\\'), local);
			Assert.Equal("co", File.ReadAllText(f.Local("/var/files/co.txt")));
			Assert.False(new FileInfo(f.Local("/var/files/co.txt")).IsReadOnly);
			RepoNode node = Repo.Find("/var/files/co.txt");
			Assert.Equal("alice", node.LockOwner);
			Assert.Contains("mix:lockable", node.Mixins);
			string entry = Tokens().Single(t => t.StartsWith("/var/files/co.txt::"));
			string[] parts = entry.Split(new[] { "::" }, StringSplitOptions.None);
			Assert.Equal(node.LockToken, parts[1]);
			// The third part must equal the local copy's last write time, converted from UTC to
			// Unix milliseconds.
			Assert.Equal(new DateTimeOffset(File.GetLastWriteTimeUtc(f.Local("/var/files/co.txt"))).ToUnixTimeMilliseconds(), long.Parse(parts[2]));
			Assert.True(new CQNode(S, null, "/var/files/co.txt", "alice").isCheckedOutByCurrentUser());
			// A second checkout of a file alice already holds must keep the local edit and the
			// same lock token rather than download and lock again.
			File.WriteAllText(f.Local("/var/files/co.txt"), "edited");
			Assert.Equal(local, Cq.CRXNodeCheckout(S, "/var/files/co.txt", false));
			Assert.Equal("edited", File.ReadAllText(f.Local("/var/files/co.txt")));
			Assert.Equal(node.LockToken, Tokens().Single(t => t.StartsWith("/var/files/co.txt::")).Split(new[] { "::" }, StringSplitOptions.None)[1]);

			f.Put("/var/files/other.txt", "other");
			Repo.AddMixin(Repo.Find("/var/files/other.txt"), "mix:lockable");
			// A node locked by bob cannot be checked out: the call gives null, the reason is
			// listed with the owner's name, and bob keeps the lock.
			Repo.Lock("/var/files/other.txt", "bob", out _);
			Assert.Null(Cq.CRXNodeCheckout(S, "/var/files/other.txt", false));
			Assert.Contains("/var/files/other.txt is locked by bob", Cq.GetMissingFileList());
			Assert.Equal("bob", Repo.Find("/var/files/other.txt").LockOwner);

			f.Put("/content/dam/docs/main.fm", "main");
			f.Put("/content/dam/docs/pics/p.png", "p", "/content/dam/docs/pics");
			// With the dependents flag true, the posted dependent pics/p.png, resolved relative to
			// main.fm's folder, must be locked, downloaded and recorded too.
			Repo.Post("/content/dam/docs/main.fm", new List<KeyValuePair<string, string>> { CQFixture.Pair("jcr:content/fmDependents", "pics/p.png") }, "alice");
			Assert.NotNull(Cq.CRXNodeCheckout(S, "/content/dam/docs/main.fm", true));
			Assert.Equal("alice", Repo.Find("/content/dam/docs/pics/p.png").LockOwner);
			Assert.True(File.Exists(f.Local("/content/dam/docs/pics/p.png")));
			Assert.Contains(Tokens(), t => t.StartsWith("/content/dam/docs/pics/p.png::"));

			f.Put("/var/files/explicit.txt", "e");
			// LockNode succeeds once; a second lock on the node it already holds gives false.
			Assert.True(Cq.LockNode(S, "/var/files/explicit.txt"));
			Assert.Equal("alice", Repo.Find("/var/files/explicit.txt").LockOwner);
			Assert.False(Cq.LockNode(S, "/var/files/explicit.txt"));
		}

		[Fact]
		public void UploadFileWithDependentsAndFolderGroups()
		{
			// The name with a space and + must arrive unencoded as /var/files/book 1+.fm.
			string main = LocalFile("up/book 1+.fm", "book");
			LocalFile("up/img/x.png", "x");
			// The job lists the main file with dependent img/x.png and, as a second node, that
			// dependent's own local path; the dependent lands at the same relative place on the
			// server, /var/files/img/x.png.
			string job = Job((main, null, new[] { "img/x.png" }), (Path.Combine(f.Dir, "local", "up", "img", "x.png"), null, new string[0]));
			Assert.Equal("/var/files/book 1+.fm", Cq.CRXUploadFile(S, "/var/files", job));
			RepoNode book = Repo.Find("/var/files/book 1+.fm");
			Assert.Equal("book", System.Text.Encoding.UTF8.GetString(book.Data));
			// The dependent list is stored as fmDependents under jcr:content, the node is made
			// versionable, and after upload it is not left checked out.
			Assert.Equal("img/x.png", book.Child("jcr:content").Get("fmDependents"));
			Assert.Contains("mix:versionable", book.Mixins);
			Assert.Equal("x", System.Text.Encoding.UTF8.GetString(Repo.Find("/var/files/img/x.png").Data));
			Assert.False(new CQNode(S, null, "/var/files/book 1+.fm", "alice").isCheckedOut());

			string a = LocalFile("grp/a.fm", "a");
			string b = LocalFile("grp/b.fm", "b");
			Repo.Make("/content/dam/g1", "sling:OrderedFolder");
			Repo.Make("/content/dam/g2", "sling:OrderedFolder");
			// Each target attribute sends its file to that folder, a.fm to g1 and b.fm to g2, both
			// created as dam:Asset nodes.
			Assert.NotNull(Cq.CRXUploadFolder(S, Job((a, "/content/dam/g1", new string[0]), (b, "/content/dam/g2", new string[0]))));
			Assert.Equal("dam:Asset", Repo.Find("/content/dam/g1/a.fm").Type);
			Assert.Equal("b", System.Text.Encoding.UTF8.GetString(Repo.Find("/content/dam/g2/b.fm").Data));

			Repo.AddMixin(Repo.Find("/content/dam/g1/a.fm"), "mix:lockable");
			Repo.Lock("/content/dam/g1/a.fm", "bob", out _);
			// Uploading over a.fm while bob holds its lock fails, and the reason is looked up by
			// the local source path.
			Assert.Null(Cq.CRXUploadFolder(S, Job((LocalFile("grp2/a.fm", "new"), "/content/dam/g1", new string[0]))));
			Assert.Contains("/content/dam/g1/a.fm is locked", Cq.GetMissingFileList(Path.Combine(f.Dir, "local", "grp2", "a.fm")));
		}

		[Fact]
		public void CheckinUploadsUnlocksAndLabels()
		{
			f.Put("/var/files/ci 1+.txt", "v0");
			Assert.NotNull(Cq.CRXNodeCheckout(S, "/var/files/ci 1+.txt", false));
			string local = f.Local("/var/files/ci 1+.txt");
			File.WriteAllText(local, "v1");
			// getRelativePath strips the session folder and joins the rest with the given
			// separator, so the local copy below area/aem gives var\files\ci 1+.txt.
			Assert.Equal("var\\files\\ci 1+.txt", CQConnectorUtil.getRelativePath(local, Path.Combine(f.Area, S), "\\"));
			// Check-in uploads the edited v1, replaces fmDependents with the job's dependent,
			// unlocks the node and labels the new base version release-1.
			Assert.True(Cq.CRXNodeCheckin(S, Job((local, null, new[] { "ci-pic.png" })), "release-1"));
			RepoNode node = Repo.Find("/var/files/ci 1+.txt");
			Assert.Equal("v1", System.Text.Encoding.UTF8.GetString(node.Data));
			Assert.Null(node.LockToken);
			Assert.Equal("ci-pic.png", node.Child("jcr:content").Get("fmDependents"));
			// Labels live under the version history named by jcr:versionHistory; each label
			// property holds the version it points at.
			RepoNode labels = Repo.Find("/jcr:system/jcr:versionStorage/" + node.Get("jcr:versionHistory") + "/jcr:versionLabels");
			Assert.Equal(node.Get("jcr:baseVersion"), labels.Get("release-1"));
			Assert.DoesNotContain(Tokens(), t => t.StartsWith("/var/files/ci 1+.txt::"));

			// addVersionLabel adds a second label to the same base version.
			Cq.addVersionLabel(S, "/var/files/ci 1+.txt", "again");
			Assert.Equal(node.Get("jcr:baseVersion"), labels.Get("again"));
		}

		[Fact]
		public void CancelCheckoutRevertsUnchangedOrAll()
		{
			f.Put("/var/files/cc.txt", "server");
			Assert.NotNull(Cq.CRXNodeCheckout(S, "/var/files/cc.txt", false));
			string local = f.Local("/var/files/cc.txt");
			File.WriteAllText(local, "edited");
			// Moving the write time a minute ahead makes the copy newer than the time recorded at
			// checkout, so it counts as changed.
			File.SetLastWriteTimeUtc(local, DateTime.UtcNow.AddMinutes(1));

			// With the last argument true the changed copy is left alone: the lock stays with
			// alice and the edit survives.
			Assert.True(Cq.CRXNodeCancelCheckout(S, "/var/files/cc.txt", false, true));
			Assert.Equal("alice", Repo.Find("/var/files/cc.txt").LockOwner);
			Assert.Equal("edited", File.ReadAllText(local));

			// With false everything is reverted: the lock is released, the server text replaces
			// the edit and the token entry goes.
			Assert.True(Cq.CRXNodeCancelCheckout(S, "/var/files/cc.txt", false, false));
			Assert.Null(Repo.Find("/var/files/cc.txt").LockToken);
			Assert.Equal("server", File.ReadAllText(local));
			Assert.DoesNotContain(Tokens(), t => t.StartsWith("/var/files/cc.txt::"));
			f.Put("/var/files/cc2.txt", "2");
			// A later lock writes the token list again; the removed cc.txt entry must not come
			// back with it.
			Assert.True(Cq.LockNode(S, "/var/files/cc2.txt"));
			Assert.DoesNotContain(Tokens(), t => t.StartsWith("/var/files/cc.txt::"));
		}

		[Fact]
		public void DeleteNodeDependentsAndFolderUnlessCheckedOut()
		{
			Repo.Make("/var/del/sub", "nt:folder");
			f.Put("/var/del/d.fm", "d");
			f.Put("/var/del/sub/dep.png", "p");
			Repo.Post("/var/del/d.fm", new List<KeyValuePair<string, string>> { CQFixture.Pair("jcr:content/fmDependents", "sub/dep.png") }, "alice");
			f.Put("/var/del/locked.txt", "l");
			Repo.AddMixin(Repo.Find("/var/del/locked.txt"), "mix:lockable");
			// bob's token is kept so the lock can be released before the folder delete at the end.
			Repo.Lock("/var/del/locked.txt", "bob", out string token);

			// A file locked by another user cannot be deleted, nor can the folder holding it, and
			// nothing below it is removed.
			Assert.False(Cq.CRXNodeDelete(S, "/var/del/locked.txt", false));
			Assert.False(Cq.CRXNodeDelete(S, "/var/del", false));
			Assert.NotNull(Repo.Find("/var/del/locked.txt"));

			// Deleting d.fm with true also removes its dependent sub/dep.png.
			Assert.True(Cq.CRXNodeDelete(S, "/var/del/d.fm", true));
			Assert.Null(Repo.Find("/var/del/d.fm"));
			Assert.Null(Repo.Find("/var/del/sub/dep.png"));

			Repo.Unlock("/var/del/locked.txt", token);
			Assert.True(Cq.CRXNodeDelete(S, "/var/del", false));
			Assert.Null(Repo.Find("/var/del"));
		}

		[Fact]
		public void AdvancedSearchFromPreferenceEntries()
		{
			string pref = Path.Combine(f.Dir, "pref-search.xml");
			// Book lists two comma-separated mimetypes, so a file with application/book belongs to
			// it.
			File.WriteAllText(pref, "<P><FmDocuments><T label=\"Book\" mimetypes=\"application/fm, application/book\"/><T label=\"Doc\" mimetypes=\"application/doc\"/></FmDocuments>"
				+ "<Lifestyle><T label=\"Travel\" mimetypes=\"tags:travel\"/></Lifestyle></P>");
			Assert.True(Cq.CQReadPreference(pref, Path.Combine(f.Dir, "adv.xml")));
			Repo.Make("/content/dam/find", "sling:OrderedFolder");
			// Only hit.fm matches both Book and Travel: wrongtag.fm has a Book type but the work
			// tag, wrongtype.fm the Travel tag but Doc's type.
			foreach (var (name, format, tag) in new[] { ("hit.fm", "application/book", "tags:travel"), ("wrongtag.fm", "application/fm", "tags:work"), ("wrongtype.fm", "application/doc", "tags:travel") })
			{
				f.Put("/content/dam/find/" + name, name);
				Repo.Post("/content/dam/find/" + name, new List<KeyValuePair<string, string>> { CQFixture.Pair("jcr:content/metadata/dc:format", format), CQFixture.Pair("jcr:content/metadata/cq:tags", tag) }, "alice");
			}
			string query = Path.Combine(f.Dir, "query.xml");
			// A modified-date range around the uploads, then one before any upload.
			foreach (var (from, hits) in new[] { (DateTime.Now.AddMinutes(-1), new[] { "/content/dam/find/hit.fm" }), (new DateTime(2000, 1, 1), new string[0]) })
			{
				// Dates use the s format, local time with no offset, and each range spans two
				// minutes from its start. The range starting a minute ago contains the uploads and
				// finds only hit.fm; the one in 2000 finds nothing.
				File.WriteAllText(query, "<AdvanceSearch><Path value=\"/content/dam/find\"/><FileTypes><FmDocuments><Entry label=\"Book\"/></FmDocuments></FileTypes>"
					+ "<Tags><Lifestyle><Entry label=\"Travel\"/></Lifestyle></Tags><DateModified from=\"" + from.ToString("s") + "\" to=\"" + from.AddMinutes(2).ToString("s") + "\"/></AdvanceSearch>");
				// The call returns the path of a result XML whose node elements carry serverpath
				// attributes, compared here in order.
				string result = Cq.CQAdvanceSearchQueryExec(S, query);
				Assert.Equal(hits, XDocument.Load(result).Root.Elements("node").Select(e => (string)e.Attribute("serverpath")));
			}
		}

		[Fact]
		public void ReviewCommentsThroughTheServlet()
		{
			// Review comments are started on plain.txt and one containing & is added, which must
			// come back unchanged in the JSON listing.
			Assert.True(MyHttpClient.StartReviewComments(S, "/var/files/plain.txt"));
			Assert.True(MyHttpClient.AddReviewComment(S, "/var/files/plain.txt", "fix & check"));
			Assert.Contains("\"comment\":\"fix & check\"", MyHttpClient.GetReviewComments(S, "/var/files/plain.txt"));
			// A status change for comment id 9 is expected to fail.
			Assert.False(MyHttpClient.CommentStatusChange(S, "/var/files/plain.txt", "9", "closed"));
		}
	}
}

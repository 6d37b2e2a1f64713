/*
 * Runs the CQ connector's session-level calls against the shared fixture, where session "aem" is
 * logged in as alice and the repository holds book.fm (dependents img/a.png and the absent
 * gone.fm) and plain.txt. Each test calls CQConnectorInterface or CQConnectorUtil and checks the
 * result on the local disk, in the returned XML, or on the server's Repository nodes. xUnit builds
 * the fixture once for the whole collection, so the lock BrowseChildrenWithTheirState takes is
 * released in a finally block, and folders and files a test adds stay for the tests after it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Xunit;

namespace BackEnd.Tests.CQ
{
	// Part 003, issue 8: settings, login, browse, download, folders, preferences, operation status.
	[Collection("CQ")]
	public class CQSessionTests
	{
		/// <summary>
		/// One fixture instance serves the collection: its server, session and temporary folder are
		/// shared by every test here and in CQWorkTests.
		/// </summary>
		private readonly CQFixture f;
		private CQConnectorInterface Cq => f.Cq;
		private const string S = CQFixture.Session;

		public CQSessionTests(CQFixture fixture) { f = fixture; }

		[Fact]
		public void SettingsUserAreaAndLogging()
		{
			string area = Path.Combine(f.Dir, "user-area");
			// After the call with false the default area must still differ from the new path; only
			// the call with true is checked for creating the folder.
			CQConnectorUtil.SetUserArea(area, false);
			Assert.NotEqual(area, CQConnectorUtil.GetDefaultUserArea());
			CQConnectorUtil.SetUserArea(area, true);
			Assert.True(Directory.Exists(area));

			CQConnectorUtil.WriteStringToLog("logged");
			// The fixture pointed TEMP and APPDATA at f.Dir, so the log is searched for anywhere
			// below it; Single fails if there is none or more than one.
			string log = Directory.GetFiles(f.Dir, "cqconnectorj.log", SearchOption.AllDirectories).Single();
			long size = new FileInfo(log).Length;
			CQConnectorUtil.m_enableLogging = false;
			CQConnectorUtil.WriteStringToLog("not logged");
			// Logging is switched back on before the assertion, so a failing size check cannot
			// leave this static flag off for later tests in the process.
			CQConnectorUtil.m_enableLogging = true;
			Assert.Equal(size, new FileInfo(log).Length);
		}

		[Fact]
		public void LoginProbeRefreshAndLogout()
		{
			// A separate connector instance keeps the fixture's aem session out of the login and
			// logout checks.
			var cq = new CQConnectorInterface();
			// A wrong password must give false rather than throw.
			Assert.False(cq.CreateCRXSession("wrong", f.Url, "alice", "bad", "crx.default", f.Area));
			Assert.True(cq.CreateCRXSession("other", f.Url, "bob", "pw", "crx.default", f.Area));
			Assert.True(cq.CRXSessionRefresh("other"));
			Assert.True(cq.CRXIsNode("other", "/content/dam/docs"));
			// Read-only opens go to a sibling folder named after the session plus _viewOnly; the
			// returned dir uses backslashes, hence the Replace before comparing.
			string viewOnly = Path.Combine(f.Area, "other") + "_viewOnly";
			Assert.Equal(viewOnly, cq.GetCQApplicationDataDir("other", false).Replace('\\', '/'));
			Assert.NotNull(cq.CRXNodeOpenReadOnly("other", "/var/files/plain.txt", true));
			// Logout must end the session, so CRXIsNode then answers false, and must remove the
			// view-only folder that the read-only open created.
			cq.CRXSessionLogout("other");
			Assert.False(cq.CRXIsNode("other", "/content/dam/docs"));
			Assert.False(Directory.Exists(viewOnly));

			Assert.True(cq.CheckIfServerIsRunning(f.Url));
			// Binding to port 0 lets the OS pick a free port; stopping the listener right away
			// leaves a port where nothing is expected to listen, so the probe must report false.
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			Assert.False(cq.CheckIfServerIsRunning("http://127.0.0.1:" + port + "/crx/server"));
		}

		[Fact]
		public void BrowseChildrenWithTheirState()
		{
			// book.fm is made lockable and locked by bob, so under alice's session it must list as
			// checked out but not by the current user; the finally block unlocks it with the token
			// the repository keeps on the node.
			f.Server.Repo.AddMixin(f.Server.Repo.Find("/content/dam/docs/book.fm"), "mix:lockable");
			Assert.Equal(200, f.Server.Repo.Lock("/content/dam/docs/book.fm", "bob", out _));
			try
			{
				Assert.Equal("/:/", Cq.GetRootNode(S));
				XElement[] nodes = XDocument.Load(Cq.GetChildrenNode(S, "/content/dam/docs")).Root.Elements("node").ToArray();
				XElement book = nodes.Single(n => (string)n.Attribute("name") == "book.fm");
				Assert.Equal("/content/dam/docs/book.fm", (string)book.Attribute("serverpath"));
				Assert.Equal("fm", (string)book.Attribute("filetype"));
				Assert.Equal("True", (string)book.Attribute("ischeckedout"));
				Assert.Equal("False", (string)book.Attribute("isCheckedOutByCurrentUser"));
				Assert.Equal("folder", (string)nodes.Single(n => (string)n.Attribute("name") == "img").Attribute("filetype"));
				// A folder that does not exist gives null, not an empty listing.
				Assert.Null(Cq.GetChildrenNode(S, "/content/none"));

				Assert.True(Cq.CRXIsNode(S, "/var/files/plain.txt"));
				Assert.False(Cq.CRXIsNode(S, "/var/files/none.txt"));
				Assert.True(Cq.CRXNodeRefresh(S, "/var/files"));
				Assert.True(Cq.CRXNodeContainsFMDependents(S, "/content/dam/docs/book.fm"));
				Assert.False(Cq.CRXNodeContainsFMDependents(S, "/var/files/plain.txt"));
				// The .. segment must be resolved: img/../img/a.png normalizes to img/a.png.
				Assert.Equal("/content/dam/docs/img/a.png", new CQNode(S, null, "/content/dam/docs/img/../img/a.png", "alice").getPath());
				CQNode node = new CQNode(S, null, "/content/dam/docs/book.fm", "alice");
				// The fixture posted two fmDependents values, one of them (gone.fm) with no node
				// behind it; both count, and forceInit must not add them a second time.
				Assert.Equal(2, node.getFmDependents().size());
				node.forceInit();
				Assert.Equal(2, node.getFmDependents().size());

				// The server's English dates, read under another culture.
				f.Put("/var/files/dated.txt", "d");
				// Sets the modified date to an English weekday and month string with a GMT-0700
				// offset; parsed under de-DE it must still give 2014-06-23 14:52:44 at UTC-7, that
				// is 21:52:44 UTC, as Unix milliseconds.
				f.Server.Repo.Find("/var/files/dated.txt").Child("jcr:content").Props["jcr:lastModified"] = "Mon Jun 23 2014 14:52:44 GMT-0700";
				CultureInfo culture = CultureInfo.CurrentCulture;
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				try
				{
					Assert.Equal(new DateTimeOffset(2014, 6, 23, 14, 52, 44, TimeSpan.FromHours(-7)).ToUnixTimeMilliseconds(), new CQNode(S, null, "/var/files/dated.txt", "alice").getLastModified().getTime());
				}
				finally
				{
					// The thread culture is restored even when the assertion fails, so later code
					// runs under the original one.
					CultureInfo.CurrentCulture = culture;
				}
			}
			finally
			{
				f.Server.Repo.Unlock("/content/dam/docs/book.fm", f.Server.Repo.Find("/content/dam/docs/book.fm").LockToken);
			}
		}

		[Fact]
		public void DownloadViewReadOnlyAndDependents()
		{
			// A download lands in the session folder (area/aem) plus the server path, and the path
			// is reported with backslashes.
			string local = Cq.CRXNodeDownload(S, "/var/files/plain.txt");
			Assert.Equal(f.Local("/var/files/plain.txt").Replace('/', '\\'), local);
			Assert.Equal("plain", File.ReadAllText(f.Local("/var/files/plain.txt")));
			Assert.Equal(local, Cq.CQNodeGetCheckedOutFilePath(S, "/var/files/plain.txt"));
			// A missing node gives null.
			Assert.Null(Cq.CRXNodeDownload(S, "/var/files/none.txt"));
			// A local file where the node's folder would go: the copy cannot be written.
			f.Server.Repo.Make("/var/files/blocked", "nt:folder");
			f.Put("/var/files/blocked/x.txt", "x");
			// This relies on the plain.txt download above, which created the local var/files
			// folder; without it File.WriteAllText would throw DirectoryNotFoundException.
			File.WriteAllText(f.Local("/var/files/blocked"), "local");
			Assert.Null(Cq.CRXNodeDownload(S, "/var/files/blocked/x.txt"));
			// The failed path is collected in GetMissingFileList rather than thrown.
			Assert.Contains("/var/files/blocked/x.txt", Cq.GetMissingFileList());

			// Opening read-only copies book.fm into aem_viewOnly, marks it read-only, fetches its
			// existing dependent img/a.png beside it, and reports the absent gone.fm as missing.
			string view = Cq.CRXNodeOpenReadOnly(S, "/content/dam/docs/book.fm", true);
			string viewDir = Path.Combine(f.Area, S) + "_viewOnly";
			Assert.Equal((viewDir + "/content/dam/docs/book.fm").Replace('/', '\\'), view);
			Assert.True(new FileInfo(viewDir + "/content/dam/docs/book.fm").IsReadOnly);
			Assert.Equal("png", File.ReadAllText(viewDir + "/content/dam/docs/img/a.png"));
			Assert.Contains("/content/dam/docs/gone.fm", Cq.GetMissingFileList());

			// Downloading dependents writes into the normal session folder, not the view-only one.
			Assert.NotNull(Cq.CRXNodeDownloadDependents(S, "/content/dam/docs/book.fm"));
			Assert.True(File.Exists(f.Local("/content/dam/docs/img/a.png")));
		}

		[Fact]
		public void AddFolderRulesAndErrors()
		{
			// The name with a space, % and + must come back and be stored literally, with no URL
			// encoding. The two calls differ in both parent and flag; their expected node types
			// are sling:OrderedFolder and nt:folder.
			Assert.Equal("/content/dam/docs/new 50%+", Cq.CRXAddFolder(S, "/content/dam/docs", "new 50%+", true));
			Assert.Equal("sling:OrderedFolder", f.Server.Repo.Find("/content/dam/docs/new 50%+").Type);
			Assert.Equal("/var/files/sub", Cq.CRXAddFolder(S, "/var/files", "sub", false));
			Assert.Equal("nt:folder", f.Server.Repo.Find("/var/files/sub").Type);

			// Adding an existing folder with false returns its path; with true it returns null and
			// sets the task message.
			Assert.Equal("/var/files/sub", Cq.CRXAddFolder(S, "/var/files", "sub", false));
			Assert.Null(Cq.CRXAddFolder(S, "/var/files", "sub", true));
			Assert.Equal("Folder already exists", Cq.GetTaskMessage());

			// A colon in the name is refused with internal error code 1.
			Assert.Null(Cq.CRXAddFolder(S, "/var/files", "a:b", false));
			Assert.Equal(1, Cq.GetInternalError());
			// A missing parent gives null and must not create /var/none on the way.
			Assert.Null(Cq.CRXAddFolder(S, "/var/none", "c", false));
			Assert.Null(f.Server.Repo.Find("/var/none"));
		}

		[Fact]
		public void ReadPreferenceWritesAdvancedSearchXml()
		{
			// The preference file lists file types and tags by group, each entry with a label and
			// usually mimetypes.
			string pref = Path.Combine(f.Dir, "pref.xml");
			File.WriteAllText(pref, "<Preferences><FileTypes><FmDocuments><Type label=\"Book\" mimetypes=\"application/fm\"/><Type label=\"NoMime\"/></FmDocuments>"
				+ "<Images><Type label=\"PNG\" mimetypes=\"image/png\"/></Images></FileTypes><Tags><Lifestyle><Tag label=\"Travel\" mimetypes=\"tags:travel\"/></Lifestyle></Tags></Preferences>");
			string output = Path.Combine(f.Dir, "search.xml");
			// The output is an AdvanceSearch document with one Entry per labelled type: NoMime,
			// which has no mimetypes, is dropped; the Images entry gets include=false; tag groups
			// are copied under Tags.
			Assert.True(Cq.CQReadPreference(pref, output));
			XElement root = XDocument.Load(output).Root;
			Assert.Equal("AdvanceSearch", root.Name.LocalName);
			Assert.Equal(new[] { "Book" }, root.Element("FileTypes").Element("FmDocuments").Elements("Entry").Select(e => (string)e.Attribute("label")));
			Assert.Equal("false", (string)root.Element("FileTypes").Element("Images").Element("Entry").Attribute("include"));
			Assert.Equal("Travel", (string)root.Element("Tags").Element("Lifestyle").Element("Entry").Attribute("label"));
			// A preference file that does not exist gives false.
			Assert.False(Cq.CQReadPreference(Path.Combine(f.Dir, "none.xml"), output));
		}
	}
}

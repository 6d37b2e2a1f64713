using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace BackEnd.Tests.CQ
{
	// One stand-in server on a free loopback port and one logged-in session for the CQ tests, run one after another and
	// apart from other collections (the connector keeps static state; the Java system properties are process-wide).
	[CollectionDefinition("CQ", DisableParallelization = true)]
	public sealed class CQCollection : ICollectionFixture<CQFixture>
	{
	}

	public sealed class CQFixture : IDisposable
	{
		public const string Session = "aem";
		public readonly CQServer.Server Server;
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "cqtests-" + Guid.NewGuid().ToString("N"));
		public readonly CQConnectorInterface Cq = new CQConnectorInterface();

		public string Url => Server.Url + "/crx/server";
		public string Area => Path.Combine(Dir, "area");

		public CQFixture()
		{
			Directory.CreateDirectory(Area);
			Environment.SetEnvironmentVariable("TEMP", Dir);
			Environment.SetEnvironmentVariable("APPDATA", Dir);
			// The transformer the host's XSLT layer chooses is process-wide (other tests leave an unknown one).
			java.lang.System.setProperty("javax.xml.transform.TransformerFactory", "org.apache.xalan.processor.TransformerFactoryImpl");
			Server = new CQServer.Server(0, new Dictionary<string, string> { { "alice", "secret" }, { "bob", "pw" } }).Start();
			Server.Repo.Make("/content/dam/docs", "sling:OrderedFolder");
			Server.Repo.Make("/var/files", "nt:folder");
			Put("/content/dam/docs/book.fm", "book");
			Put("/content/dam/docs/img/a.png", "png", "/content/dam/docs/img");
			Put("/var/files/plain.txt", "plain");
			Server.Repo.Post("/content/dam/docs/book.fm", new List<KeyValuePair<string, string>> { Pair("jcr:content/fmDependents", "img/a.png"), Pair("jcr:content/fmDependents", "gone.fm") }, "alice");
			CQConnectorUtil.GetDefaultUserArea();
			CQConnectorUtil.SetNodeIsLockedMessage(" is locked");
			Assert.True(Cq.CreateCRXSession(Session, Url, "alice", "secret", "crx.default", Area));
		}

		public static KeyValuePair<string, string> Pair(string key, string value) => new KeyValuePair<string, string>(key, value);

		public void Put(string path, string text, string folder = null)
		{
			if (folder != null) Server.Repo.Make(folder, "sling:OrderedFolder");
			Server.Repo.PutFile(path, Encoding.UTF8.GetBytes(text));
		}

		public string Local(string path) => Path.Combine(Area, Session) + path;

		public void Dispose()
		{
			Cq.CRXSessionLogout(Session);
			Server.Dispose();
			try
			{
				foreach (string f in Directory.GetFiles(Dir, "*", SearchOption.AllDirectories)) File.SetAttributes(f, FileAttributes.Normal);
				Directory.Delete(Dir, true);
			}
			catch (IOException)
			{
			}
		}
	}
}

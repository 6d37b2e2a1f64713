// A stand-in SharePoint site on a free loopback port for the part 002 tests, and a local cache folder.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Adobe.FM.SharePoint.Connector;
using SharePointStandIn;

namespace BackEnd.Tests.SharePoint
{
    /// <summary>
    /// Each instance starts its own server from the argument list and then creates its cache
    /// folder. Tests log in through Login, seed content with Add and read it back with Find, and
    /// Dispose stops the server and deletes the folder.
    /// </summary>
    public sealed class SPSite : IDisposable
    {
        public readonly SharePointServer Server;
        /// <summary>
        /// The GUID in "N" form gives each instance a folder of its own under the temp path.
        /// </summary>
        public readonly string Cache = Path.Combine(Path.GetTempPath(), "sp-" + Guid.NewGuid().ToString("N"));

        public SPSite()
        {
            Server = new SharePointServer(new[] { "--web", "=Team Site", "--web", "/sub=Sub Site", "--lib", "/Shared Documents", "--lib", "/Pictures=PictureLibrary",
                "--lib", "/sub/Docs", "--user", @"SP\alice:secret:Alice Smith", "--user", @"SP\bob:pw:Bob" });
            Server.Start(0);
            Directory.CreateDirectory(Cache);
        }

        public string Url { get { return Server.Url; } }

        /// <summary>
        /// configure runs after RepositoryLocation is set to Cache, so it can override that
        /// default; the "SP" domain and the default credentials match the first user in the server
        /// arguments.
        /// </summary>
        public SPRepository Login(string user = "alice", string password = "secret", Action<ISPRepositoryPreference> configure = null)
        {
            ISPRepositoryPreference pref = new SPUtils().CreateRepositoryPreference();
            pref.RepositoryLocation = Cache;
            if (configure != null) configure(pref);
            return new SPRepository("Rep", Server.Url, user, password, "SP", pref);
        }

        /// <summary>Puts a file (or a folder when text is null) straight into the store.</summary>
        public Item Add(string path, string text = null, string user = "alice")
        {
            Library lib;
            // Only the library from the out parameter is used here; Find's return value is
            // dropped.
            Server.Store.Find(path, out lib);
            // First throws when no login ends with user; EndsWith matches "alice" against
            // "SP\alice".
            User owner = Server.Store.Users.First(u => u.Login.EndsWith(user));
            Item item = Server.Store.AddItem(lib, path, text == null, owner);
            // Files get one version 1.0 holding the UTF-8 text; folders get none.
            if (text != null) item.Versions.Add(new FileVersion { Major = 1, Minor = 0, Bytes = Encoding.UTF8.GetBytes(text), Created = DateTime.Now, CreatedBy = owner });
            return item;
        }

        public Item Find(string path)
        {
            Library lib;
            return Server.Store.Find(path, out lib);
        }

        public void Dispose()
        {
            Server.Stop();
            // Directory.Delete with recursive set fails on read-only files, so every attribute is
            // reset to Normal first.
            foreach (string f in Directory.GetFiles(Cache, "*", SearchOption.AllDirectories)) File.SetAttributes(f, FileAttributes.Normal);
            Directory.Delete(Cache, true);
        }
    }
}

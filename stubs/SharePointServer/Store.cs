// Stand-in for a SharePoint site collection: the in-memory store of the SharePointServer stand-in
// (webs, libraries, folders, files with versions and checkouts, fields, users).
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharePointStandIn
{
    /// <summary>
    /// Holds a site collection in memory: users, webs, each web's libraries, and each library's
    /// folder and file items with versions, checkout user and field values. Paths are
    /// server-relative: WebOf takes the longest web url that equals or prefixes a path, LibraryOf
    /// the first library whose root folder does, and Find then matches the item's FileRef
    /// case-insensitively inside that library, which IsContainer builds on. Item ids come from the
    /// library's NextId counter, user ids from the list count.
    /// </summary>
    public class User
    {
        public int Id;
        public string Login;    // DOMAIN\name
        public string Name;
        public string Password;
    }

    public class Web
    {
        public string Url;      // server-relative, "" for the root web
        public string Title;
        public string Description = "";
        public User Author;
        public DateTime Modified = DateTime.Now;
        public List<Library> Libraries = new List<Library>();
    }

    public class Field
    {
        public string Name, DisplayName, Type;
        public bool ReadOnly;
        public List<string> Choices = new List<string>();
    }

    public class Library
    {
        public Guid Id = Guid.NewGuid();
        public Web Web;
        public string Name;     // url segment
        public string Title;
        public string Template; // DocumentLibrary or PictureLibrary
        public User Author;
        public DateTime Modified = DateTime.Now;
        public int NextId = 1;
        public List<Field> Fields = new List<Field>();
        public List<Item> Items = new List<Item>();
        public string RootFolder { get { return Web.Url + "/" + Name; } }
        public string InternalName { get { return "{" + Id.ToString().ToUpperInvariant() + "}"; } }
    }

    public class FileVersion
    {
        public int Major, Minor;
        public byte[] Bytes;
        public DateTime Created;
        public User CreatedBy;
        public string Comment = "";
        public string Label { get { return Major + "." + Minor; } }
    }

    public class Item
    {
        public int Id;
        public bool IsFolder;
        public string FileRef;  // server-relative, with leading '/'
        public DateTime Created, Modified;
        public User Author, Editor;
        public User CheckoutUser;
        public byte[] Draft;
        public List<FileVersion> Versions = new List<FileVersion>();   // oldest first
        public Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Leaf { get { return FileRef.Substring(FileRef.LastIndexOf('/') + 1); } }
        public string Parent { get { return FileRef.Substring(0, FileRef.LastIndexOf('/')); } }
        public FileVersion Current { get { return Versions.LastOrDefault(); } }
    }

    public class Store
    {
        public readonly object Lock = new object();
        public List<User> Users = new List<User>();
        public List<Web> Webs = new List<Web>();

        public User AddUser(string login, string password, string name)
        {
            var user = new User { Id = Users.Count + 1, Login = login, Password = password, Name = name };
            Users.Add(user);
            return user;
        }

        public Web AddWeb(string url, string title)
        {
            var web = new Web { Url = url.TrimEnd('/'), Title = title, Author = Users.FirstOrDefault() };
            Webs.Add(web);
            return web;
        }

        public Library AddLibrary(string url, string template)
        {
            url = url.TrimEnd('/');
            Web web = WebOf(url);
            var lib = new Library { Web = web, Name = url.Substring(web.Url.Length + 1), Template = template, Author = Users.FirstOrDefault() };
            lib.Title = lib.Name;
            // A new library gets just these eleven fields, with only Title and FileLeafRef
            // writable, whereas a SharePoint document library carries many more columns, such as
            // ContentType.
            foreach (var f in new[] { "ID:Counter", "Title:Text", "FileLeafRef:File", "FileRef:Lookup", "LinkFilename:Computed", "FSObjType:Lookup", "Created:DateTime", "Author:User", "Modified:DateTime", "Editor:User", "CheckoutUser:User" })
            {
                string[] p = f.Split(':');
                lib.Fields.Add(new Field { Name = p[0], DisplayName = p[0], Type = p[1], ReadOnly = p[0] != "Title" && p[0] != "FileLeafRef" });
            }
            web.Libraries.Add(lib);
            return lib;
        }

        /// <summary>The deepest web whose url is a prefix of the server-relative path.</summary>
        public Web WebOf(string path)
        {
            return Webs.Where(w => path == w.Url || path.StartsWith(w.Url + "/", StringComparison.OrdinalIgnoreCase))
                       .OrderByDescending(w => w.Url.Length).FirstOrDefault();
        }

        public Library LibraryOf(string path)
        {
            return Webs.SelectMany(w => w.Libraries).FirstOrDefault(l => path.Equals(l.RootFolder, StringComparison.OrdinalIgnoreCase) || path.StartsWith(l.RootFolder + "/", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A library of the web by its GUID or title (list names are per web).</summary>
        public Library LibraryById(Web web, string id)
        {
            return web.Libraries.FirstOrDefault(l => string.Equals(l.InternalName, id, StringComparison.OrdinalIgnoreCase) || string.Equals(l.Title, id, StringComparison.OrdinalIgnoreCase));
        }

        public Item Find(string path, out Library lib)
        {
            lib = LibraryOf(path);
            return lib == null ? null : lib.Items.FirstOrDefault(i => string.Equals(i.FileRef, path, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Is the path a library root or an existing folder?</summary>
        public bool IsContainer(string path)
        {
            Library lib;
            Item item = Find(path, out lib);
            return lib != null && (item == null ? path.Equals(lib.RootFolder, StringComparison.OrdinalIgnoreCase) : item.IsFolder);
        }

        public Item AddItem(Library lib, string path, bool folder, User user)
        {
            var now = DateTime.Now;
            var item = new Item { Id = lib.NextId++, IsFolder = folder, FileRef = path, Created = now, Modified = now, Author = user, Editor = user };
            lib.Items.Add(item);
            return item;
        }

        public IEnumerable<Item> Below(Library lib, string folder)
        {
            return lib.Items.Where(i => i.FileRef.StartsWith(folder + "/", StringComparison.OrdinalIgnoreCase));
        }
    }
}

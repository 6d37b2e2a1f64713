// Part 002, issue 6: login, root, resolving urls, browsing, refresh, properties, rename, new folders.
using System.Collections.Generic;
using System.Linq;
using Adobe.FM.SharePoint.Connector;
using Xunit;

namespace BackEnd.Tests.SharePoint
{
    public class BrowseTests
    {
        /// <summary>
        /// Copies a connector collection into a typed list by plain enumeration. The foreach cast
        /// throws InvalidCastException if an element is not a T.
        /// </summary>
        internal static List<T> Items<T>(ISPCollection collection)
        {
            var list = new List<T>();
            foreach (T item in collection) list.Add(item);
            return list;
        }

        internal static List<ISPObject> Children(ISPObject obj)
        {
            return Items<ISPObject>(obj.GetChildrenObjects());
        }

        /// <summary>
        /// Takes the first attribute pair whose attribute name matches. First throws
        /// InvalidOperationException when the object has no such attribute, so a missing attribute
        /// fails the test loudly instead of returning null.
        /// </summary>
        internal static string Value(ISPObject obj, SP_OBJECT_ATTRIBUTE name)
        {
            return Items<ISPAttributeValuePair>(obj.GetAttributeValuePairs()).First(p => p.Attribute.Name == name).Value;
        }

        [Fact]
        public void LoginKnowsTheUserAndRefusesOthers()
        {
            // Disposing the site at the end of each test tears down its server and local cache.
            using (var site = new SPSite())
            {
                // Login without arguments signs in as the fixture's default user. A null
                // LastSPError is how success shows.
                SPRepository rep = site.Login();
                Assert.Null(rep.LastSPError);
                Assert.Equal("Alice Smith", rep.UserDisplayName);
                // An unknown user and a wrong password are both reported through LastSPError with
                // AUTHENTICATION_FAILED, not by an exception, so the repository object still comes
                // back.
                Assert.Equal(SPS_ERROR.AUTHENTICATION_FAILED, site.Login("carol").LastSPError.ErrorCode);
                Assert.Equal(SPS_ERROR.AUTHENTICATION_FAILED, site.Login("alice", "wrong").LastSPError.ErrorCode);
            }
        }

        [Fact]
        public void RootIsTheSite()
        {
            using (var site = new SPSite())
            {
                ISPObject root = site.Login().GetRepositoryRoot();
                Assert.Equal(SP_OBJECT_TYPE.SITE, root.ObjectType);
                Assert.Equal("Team Site", root.Title);
                // The root object's Url is the full site Url. Child objects carry site-relative
                // urls instead (see the file below).
                Assert.Equal(site.Url, root.Url);
            }
        }

        [Fact]
        public void ResolvesLibraryFolderAndFile()
        {
            using (var site = new SPSite())
            {
                // Add with no content creates a folder, and Add with content creates a file. Later
                // tests confirm this through IsFolder.
                site.Add("/Shared Documents/guide");
                site.Add("/Shared Documents/guide/a.fm", "A");
                SPRepository rep = site.Login();
                ISPObject lib = rep.GetObjectOnRepPath(site.Url + "/Shared Documents");
                Assert.Equal(SP_OBJECT_TYPE.LIST, lib.ObjectType);
                ISPObject folder = rep.GetObjectOnRepPath(site.Url + "/Shared Documents/guide");
                Assert.Equal(SP_OBJECT_TYPE.FOLDER, folder.ObjectType);
                ISPObject file = rep.GetObjectOnRepPath(site.Url + "/Shared Documents/guide/a.fm");
                Assert.Equal(SP_OBJECT_TYPE.SIMPLE_DOCUMENT, file.ObjectType);
                // The file Url is site-relative with no leading slash, although Add paths start
                // with '/'.
                Assert.Equal("Shared Documents/guide/a.fm", file.Url);
                // ParentId points at the library's Id even though the file sits inside a folder.
                Assert.Equal(lib.Id, file.ParentId);
                Assert.Equal("a.fm", Value(file, SP_OBJECT_ATTRIBUTE.NAME));
                // Paths that resolve to nothing give null, whether the missing part is a file or a
                // whole library.
                Assert.Null(rep.GetObjectOnRepPath(site.Url + "/Shared Documents/guide/none.fm"));
                Assert.Null(rep.GetObjectOnRepPath(site.Url + "/Nothing"));
            }
        }

        [Fact]
        public void BrowsesSitesLibrariesAndFolders()
        {
            using (var site = new SPSite())
            {
                site.Add("/Shared Documents/guide");
                site.Add("/Shared Documents/guide/a.fm", "A");
                site.Add("/Shared Documents/b.fm", "B");
                site.Add("/sub/Docs/s.fm", "S");
                var root = Children(site.Login().GetRepositoryRoot());
                // The root lists subsites before libraries. So root[0] is the subsite and root[1]
                // is Shared Documents, the indexes later tests rely on.
                Assert.Equal(new[] { "Sub Site", "Shared Documents", "Pictures" }, root.Select(o => o.Title));
                Assert.Equal(SP_OBJECT_TYPE.SITE, root[0].ObjectType);
                Assert.Equal(new[] { "Docs" }, Children(root[0]).Select(o => o.Title));
                ISPObject subFile = Children(Children(root[0])[0]).Single();
                Assert.Equal("sub/Docs/s.fm", subFile.Url);
                Assert.Equal("s.fm", Value(subFile, SP_OBJECT_ATTRIBUTE.NAME));
                Assert.Equal(new[] { "guide", "b.fm" }, Children(root[1]).Select(o => o.Title));
                Assert.Equal(new[] { "a.fm" }, Children(Children(root[1])[0]).Select(o => o.Title));

                // ShowSites=false drops only the subsites, and ShowLists=false drops only the
                // libraries. Each login gets its own settings from the same site.
                Assert.Equal(new[] { "Shared Documents", "Pictures" }, Children(site.Login(configure: p => p.ShowSites = false).GetRepositoryRoot()).Select(o => o.Title));
                Assert.Equal(new[] { "Sub Site" }, Children(site.Login(configure: p => p.ShowLists = false).GetRepositoryRoot()).Select(o => o.Title));
            }
        }

        [Fact]
        public void LibraryChildrenComeInPages()
        {
            using (var site = new SPSite())
            {
                for (int i = 0; i < 5; i++) site.Add("/Shared Documents/f" + i + ".fm", "x");
                // Index 1 is the library because the subsite comes first at the root. With a fetch
                // count of 2, the five files come in pages of 2, 2 and 1, and the children must
                // still come back complete and in order.
                ISPObject lib = Children(site.Login(configure: p => p.LibraryChildrenFetchCount = 2).GetRepositoryRoot())[1];
                Assert.Equal(new[] { "f0.fm", "f1.fm", "f2.fm", "f3.fm", "f4.fm" }, Children(lib).Select(o => o.Title));
            }
        }

        [Fact]
        public void RefreshReadsTheServerAgain()
        {
            using (var site = new SPSite())
            {
                var item = site.Add("/Shared Documents/a.fm", "A");
                SPRepository rep = site.Login();
                ISPObject file = rep.GetObjectOnRepPath(site.Url + "/Shared Documents/a.fm");
                ISPObject lib = rep.GetObjectOnRepPath(site.Url + "/Shared Documents");
                // The server store is changed directly behind the cached object. Users[1] is not
                // the logged-in user, so after Refresh the file is checked out, but not by me.
                item.CheckoutUser = site.Server.Store.Users[1];
                Assert.True(file.Refresh());
                Assert.True(file.IsCheckedOut);
                Assert.False(file.CheckOutByMe);
                // Webs[0] is the root web. Its new title is seen only after Refresh, which must
                // return true for site, library and file alike.
                site.Server.Store.Webs[0].Title = "Renamed";
                ISPObject root = rep.GetRepositoryRoot();
                Assert.True(root.Refresh());
                Assert.Equal("Renamed", root.Title);
                Assert.True(lib.Refresh());
            }
        }

        [Fact]
        public void ReadsPropertiesOfSiteLibraryFolderAndFile()
        {
            using (var site = new SPSite())
            {
                site.Add("/Shared Documents/guide");
                // Values holds the list item's field values by internal name. Here the Title field
                // differs from the file name.
                site.Add("/Shared Documents/guide/a.fm", "A").Values["Title"] = "Guide A";
                SPRepository rep = site.Login();
                ISPObject root = rep.GetRepositoryRoot();
                Assert.Equal("Team Site", Value(root, SP_OBJECT_ATTRIBUTE.NAME));
                // GetAttributeValuePair looks up by internal field name and returns the same value
                // as the enum-based lookup. An unknown name gives null instead of throwing.
                Assert.Equal("Team Site", root.GetAttributeValuePair("Name").Value);
                ISPObject lib = Children(root)[1];
                Assert.Equal("DocumentLibrary", Value(lib, SP_OBJECT_ATTRIBUTE.BASETEMPLATE));
                Assert.Equal("Shared Documents", lib.GetAttributeValuePair("Name").Value);
                Assert.Null(lib.GetAttributeValuePair("Unknown"));
                ISPObject folder = Children(lib)[0];
                Assert.Equal("guide", Value(folder, SP_OBJECT_ATTRIBUTE.NAME));
                ISPObject file = Children(folder)[0];
                Assert.Equal("Guide A", Value(file, SP_OBJECT_ATTRIBUTE.TITLE));
                Assert.Equal("Alice Smith", Value(file, SP_OBJECT_ATTRIBUTE.CREATED_BY));
                ISPAttributeValuePair title = file.GetAttributeValuePair("Title");
                Assert.Equal("Guide A", title.Value);
                // Title is writable, while Created is read-only. UpdateAttributes relies on this
                // flag when choosing what may change.
                Assert.False(title.Attribute.IsReadOnly);
                Assert.True(file.GetAttributeValuePair("Created").Attribute.IsReadOnly);
            }
        }

        [Fact]
        public void UpdatesTitleAndRenames()
        {
            using (var site = new SPSite())
            {
                var item = site.Add("/Shared Documents/a.fm", "A");
                item.Values["Title"] = "Old title";
                SPRepository rep = site.Login();
                ISPObject file = rep.GetObjectOnRepPath(site.Url + "/Shared Documents/a.fm");
                ISPUtils utils = new SPUtils();
                ISPAttributeValuePairs pairs = utils.CreateAttributeValuePairs();
                // The pairs are built from the file's own attribute objects. Setting FileLeafRef
                // renames the file in place, so FileRef changes from a.fm to b.fm in the same
                // library.
                pairs.Add(utils.CreateAttributeValuePair(file.GetAttributeValuePair("Title").Attribute, "New title"));
                pairs.Add(utils.CreateAttributeValuePair(file.GetAttributeValuePair("FileLeafRef").Attribute, "b.fm"));
                Assert.Equal(SPS_ERROR.SUCCESS, file.UpdateAttributes(pairs).ErrorCode);
                Assert.Equal("/Shared Documents/b.fm", item.FileRef);
                Assert.Equal("New title", item.Values["Title"]);

                // Once another user holds the checkout, the same update fails with FAILURE. The
                // site root refuses updates outright with OBJECT_OPERATION_NOT_PERMITTED.
                item.CheckoutUser = site.Server.Store.Users[1];
                ISPError error = file.UpdateAttributes(pairs);
                Assert.Equal(SPS_ERROR.FAILURE, error.ErrorCode);
                Assert.Equal(SPS_ERROR.OBJECT_OPERATION_NOT_PERMITTED, rep.GetRepositoryRoot().UpdateAttributes(pairs).ErrorCode);
            }
        }

        [Fact]
        public void CreatesFoldersInLibraryAndFolder()
        {
            using (var site = new SPSite())
            {
                SPRepository rep = site.Login();
                ISPObject lib = rep.GetObjectOnRepPath(site.Url + "/Shared Documents");
                ISPObjectParam param = new SPUtils().CreateObjectParam(SP_OBJECT_TYPE.FOLDER);
                // The apostrophe is kept as it is in the resulting Url, so any escaping needed for
                // the server must not leak into the object's Url.
                param.Name = "guide's";
                ISPObject folder = lib.CreateRepositoryObject(param);
                Assert.Equal(SP_OBJECT_TYPE.FOLDER, folder.ObjectType);
                Assert.Equal("Shared Documents/guide's", folder.Url);
                param.Name = "part 1";
                // The same param is reused, so the second folder is created under the first one,
                // one level deeper.
                ISPObject sub = folder.CreateRepositoryObject(param);
                Assert.Equal("Shared Documents/guide's/part 1", sub.Url);
                Assert.True(site.Find("/Shared Documents/guide's/part 1").IsFolder);
                // Creating a folder also creates its local directory. LocalPath uses backslashes,
                // which are turned into '/' before the existence check.
                Assert.True(System.IO.Directory.Exists(sub.LocalPath.Replace('\\', '/')));
                // A folder cannot be created directly under the site, and this is reported as
                // null, not as an error object.
                Assert.Null(rep.GetRepositoryRoot().CreateRepositoryObject(param));
            }
        }
    }
}

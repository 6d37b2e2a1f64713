// Part 002, issue 7: download, check out/in, undo, my checkouts, upload, delete, move/copy, versions, dependents, search.
using System.IO;
using System.Linq;
using System.Text;
using Adobe.FM.SharePoint.Connector;
using SharePointStandIn;
using Xunit;
using static BackEnd.Tests.SharePoint.BrowseTests;

namespace BackEnd.Tests.SharePoint
{
    public class FileTests
    {
        /// <summary>
        /// One shared factory builds every param object in these tests.
        /// </summary>
        static readonly ISPUtils Utils = new SPUtils();

        /// <summary>
        /// Turns the backslash separators in LocalPath into '/' before the path is given to
        /// System.IO.
        /// </summary>
        static string Local(ISPObject obj) { return obj.LocalPath.Replace('\\', '/'); }
        /// <summary>
        /// Decodes the bytes of the item's current version as UTF-8.
        /// </summary>
        static string Text(Item item) { return Encoding.UTF8.GetString(item.Current.Bytes); }
        /// <summary>
        /// Returns version labels in the store's order, oldest first, for example "1.0", "1.1",
        /// "2.0".
        /// </summary>
        static string[] Labels(Item item) { return item.Versions.Select(v => v.Label).ToArray(); }

        /// <summary>
        /// Resolves a path, checks it out as the logged-in user and asserts success, returning the
        /// resolved object. With dependents set, the files the book lists are checked out as well.
        /// </summary>
        static ISPObject CheckedOut(SPSite site, SPRepository rep, string path, bool dependents = false)
        {
            ISPObject file = rep.GetObjectOnRepPath(site.Url + path);
            ISPCheckOutParam param = Utils.CreateCheckOutParam();
            param.CheckOutDependents = dependents;
            Assert.Equal(SPS_ERROR.SUCCESS, file.Checkout(param).Error.ErrorCode);
            return file;
        }

        [Fact]
        public void DownloadsFileVersionAndViewOnlyCopy()
        {
            using (var site = new SPSite())
            {
                var item = site.Add("/Shared Documents/a.fm", "one");
                // Adding version 2.0 makes "two" the latest content, while "one" stays as version
                // 1.0.
                item.Versions.Add(new FileVersion { Major = 2, Minor = 0, Bytes = Encoding.UTF8.GetBytes("two"), CreatedBy = item.Author });
                SPRepository rep = site.Login();
                ISPObject file = rep.GetObjectOnRepPath(site.Url + "/Shared Documents/a.fm");
                ISPDownloadParam param = Utils.CreateDownloadParam();
                // DownloadRoot must be set for the file itself to be fetched. A plain download is
                // not a checkout, so the local copy is made read-only.
                param.DownloadRoot = true;
                Assert.Equal(SPS_ERROR.SUCCESS, file.Download(param).ErrorCode);
                Assert.Equal("two", File.ReadAllText(Local(file)));
                Assert.True(new FileInfo(Local(file)).IsReadOnly);

                // ShowVersions returns one object per version. The older version downloads to the
                // same local path, so "one" overwrites "two".
                ISPObject old = Items<ISPObject>(file.ShowVersions().Objects).Single(v => !v.IsLatestVersion);
                Assert.Equal(SPS_ERROR.SUCCESS, old.Download(param).ErrorCode);
                Assert.Equal("one", File.ReadAllText(Local(file)));

                // OpenViewOnly writes the latest content to a separate LocalViewOnlyPath, leaving
                // the regular local copy ("one") untouched.
                Assert.Equal(SPS_ERROR.SUCCESS, file.OpenViewOnly().ErrorCode);
                Assert.Equal("two", File.ReadAllText(file.LocalViewOnlyPath.Replace('\\', '/')));
            }
        }

        [Fact]
        public void ChecksOutWithDependents()
        {
            using (var site = new SPSite())
            {
                // FMDependency holds paths relative to the book's folder, each ended by '|'.
                // "ch/a.fm|" names /Shared Documents/ch/a.fm.
                site.Add("/Shared Documents/book.fm", "book").Values["FMDependency"] = "ch/a.fm|";
                site.Add("/Shared Documents/ch");
                site.Add("/Shared Documents/ch/a.fm", "chapter");
                SPRepository rep = site.Login();
                ISPObject book = CheckedOut(site, rep, "/Shared Documents/book.fm", true);
                Assert.True(book.IsCheckedOut && book.CheckOutByMe);
                Assert.Equal("Alice Smith", site.Find("/Shared Documents/book.fm").CheckoutUser.Name);
                Assert.Equal("Alice Smith", site.Find("/Shared Documents/ch/a.fm").CheckoutUser.Name);
                Assert.Equal("book", File.ReadAllText(Local(book)));
                // Dependents land locally at the same relative path beside the book, and a .dep
                // file next to the book records them.
                Assert.Equal("chapter", File.ReadAllText(Path.Combine(Path.GetDirectoryName(Local(book)), "ch", "a.fm")));
                Assert.True(File.Exists(Local(book) + ".dep"));
                Assert.Equal(new[] { "a.fm" }, Items<ISPObject>(book.ShowDependents().Objects).Select(o => o.Title));

                // check in takes the checked-out dependents along and keeps the list on the server
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(Local(book)), "ch", "a.fm"), "chapter 2");
                // Check-in uploads the changed dependent and releases its checkout together with
                // the book's. The FMDependency value on the server is left as it was.
                Assert.Equal(SPS_ERROR.SUCCESS, book.Checkin(Utils.CreateCheckInParam()).Error.ErrorCode);
                Assert.Null(site.Find("/Shared Documents/ch/a.fm").CheckoutUser);
                Assert.Equal("chapter 2", Text(site.Find("/Shared Documents/ch/a.fm")));
                Assert.Equal("ch/a.fm|", site.Find("/Shared Documents/book.fm").Values["FMDependency"]);

                // a download with dependents fetches them too
                site.Find("/Shared Documents/ch/a.fm").Versions.Last().Bytes = Encoding.UTF8.GetBytes("chapter 3");
                ISPDownloadParam download = Utils.CreateDownloadParam();
                download.DownloadRoot = download.DownloadDependents = true;
                Assert.Equal(SPS_ERROR.SUCCESS, book.Download(download).ErrorCode);
                Assert.Equal("chapter 3", File.ReadAllText(Path.Combine(Path.GetDirectoryName(Local(book)), "ch", "a.fm")));
                // The book is checked out again, without dependents, so that a second user finds
                // it taken.
                CheckedOut(site, rep, "/Shared Documents/book.fm");

                // another user's checkout is reported and left alone
                ISPObject other = site.Login("bob", "pw").GetObjectOnRepPath(site.Url + "/Shared Documents/book.fm");
                other.IsCheckedOut = false;
                Assert.Equal(SPS_ERROR.OBJECT_ALREADY_CHECKEDOUT, other.Checkout(Utils.CreateCheckOutParam()).Error.ErrorCode);
                Assert.Equal("Alice Smith", site.Find("/Shared Documents/book.fm").CheckoutUser.Name);

                // a book in a subsite reads its dependency list from its own web
                site.Add("/sub/Docs/book.fm", "sub book").Values["FMDependency"] = "s.fm|";
                site.Add("/sub/Docs/s.fm", "s");
                CheckedOut(site, rep, "/sub/Docs/book.fm", true);
                Assert.Equal("Alice Smith", site.Find("/sub/Docs/s.fm").CheckoutUser.Name);
            }
        }

        [Fact]
        public void ChecksInMinorMajorAndOverwrite()
        {
            using (var site = new SPSite())
            {
                var item = site.Add("/Shared Documents/a.fm", "v1");
                SPRepository rep = site.Login();
                // Starting from 1.0, NEXT_MINOR gives 1.1 and NEXT_MAJOR gives 2.0. NO_VERSION
                // overwrites 2.0 in place with new text and comment, which is why only three
                // labels remain.
                foreach (var step in new[] { (SP_VERSIONING_STRATEGY.NEXT_MINOR, "1.1"), (SP_VERSIONING_STRATEGY.NEXT_MAJOR, "2.0"), (SP_VERSIONING_STRATEGY.NO_VERSION, "2.0") })
                {
                    ISPObject file = CheckedOut(site, rep, "/Shared Documents/a.fm");
                    File.WriteAllText(Local(file), "text " + step.Item2);
                    ISPCheckInParam param = Utils.CreateCheckInParam();
                    param.Versioning_Strategy = step.Item1;
                    param.Comment = "c" + step.Item2;
                    Assert.Equal(SPS_ERROR.SUCCESS, file.Checkin(param).Error.ErrorCode);
                    Assert.False(file.IsCheckedOut);
                    Assert.Null(item.CheckoutUser);
                    Assert.Equal(step.Item2, item.Current.Label);
                    Assert.Equal("text " + step.Item2, Text(item));
                    Assert.Equal("c" + step.Item2, item.Current.Comment);
                }
                Assert.Equal(new[] { "1.0", "1.1", "2.0" }, Labels(item));

                // a put the server refuses fails the check in
                ISPObject again = CheckedOut(site, rep, "/Shared Documents/a.fm");
                item.CheckoutUser = site.Server.Store.Users[1];
                Assert.Equal(SPS_ERROR.FAILURE, again.Checkin(Utils.CreateCheckInParam()).Error.ErrorCode);
                Assert.Equal("2.0", item.Current.Label);
            }
        }

        [Fact]
        public void UndoesCheckout()
        {
            using (var site = new SPSite())
            {
                var item = site.Add("/Shared Documents/a.fm", "v1");
                ISPObject file = CheckedOut(site, site.Login(), "/Shared Documents/a.fm");
                Assert.Equal(SPS_ERROR.SUCCESS, file.CancelCheckOut().Error.ErrorCode);
                Assert.Null(item.CheckoutUser);
                Assert.False(file.IsCheckedOut);
                // A second cancel finds nothing checked out and reports OBJECT_NOT_CHECKEDOUT, not
                // success.
                Assert.Equal(SPS_ERROR.OBJECT_NOT_CHECKEDOUT, file.CancelCheckOut().Error.ErrorCode);
            }
        }

        [Fact]
        public void ListsCheckoutsOfLibraryAndSite()
        {
            using (var site = new SPSite())
            {
                // Users[0] is the logged-in user and Users[1] is someone else. This is why
                // CheckOutByMe below reads true, true, false.
                site.Add("/Shared Documents/a.fm", "a").CheckoutUser = site.Server.Store.Users[0];
                site.Add("/Shared Documents/b.fm", "b");
                site.Add("/Pictures/p.png", "p").CheckoutUser = site.Server.Store.Users[1];
                site.Add("/sub/Docs/s.fm", "s").CheckoutUser = site.Server.Store.Users[0];
                SPRepository rep = site.Login();
                // A library only lists its own checkouts. b.fm is not checked out, and the
                // checkouts in Pictures and the subsite lie outside this library.
                Assert.Equal(new[] { "a.fm" }, Items<ISPObject>(rep.GetObjectOnRepPath(site.Url + "/Shared Documents").ListCheckOut().Objects).Select(o => o.Title));
                var all = Items<ISPObject>(rep.GetRepositoryRoot().ListCheckOut().Objects);
                // Site scope includes other users' checkouts. Results come subsite first, then the
                // libraries in listing order.
                Assert.Equal(new[] { "s.fm", "a.fm", "p.png" }, all.Select(o => o.Title));
                Assert.Equal(new[] { true, true, false }, all.Select(o => o.CheckOutByMe));
            }
        }

        [Fact]
        public void UploadsNewAndExistingFilesAndFolderTrees()
        {
            using (var site = new SPSite())
            {
                // The input tree is built inside the site's cache directory, so it is removed when
                // the site is disposed.
                string dir = Path.Combine(site.Cache, "in");
                Directory.CreateDirectory(Path.Combine(dir, "tree", "it's", "sub"));
                File.WriteAllText(Path.Combine(dir, "a.fm"), "new");
                File.WriteAllText(Path.Combine(dir, "tree", "t.fm"), "t");
                File.WriteAllText(Path.Combine(dir, "tree", "it's", "sub", "u.fm"), "u");
                // Because of NEXT_MAJOR, a second upload over the existing a.fm adds version 2.0
                // beside 1.0 and leaves the file checked in.
                SPRepository rep = site.Login(configure: p => p.VersionStrategyForExistingObjectOnUpload = SP_VERSIONING_STRATEGY.NEXT_MAJOR);
                ISPObject lib = rep.GetObjectOnRepPath(site.Url + "/Shared Documents");
                ISPUploadParam param = Utils.CreateUploadParam();
                param.FilePath = Path.Combine(dir, "a.fm");
                Assert.Equal(SPS_ERROR.SUCCESS, lib.Upload(param).ErrorCode);
                Item item = site.Find("/Shared Documents/a.fm");
                Assert.Equal("new", Text(item));

                File.WriteAllText(param.FilePath, "newer");
                Assert.Equal(SPS_ERROR.SUCCESS, lib.Upload(param).ErrorCode);
                Assert.Equal(new[] { "1.0", "2.0" }, Labels(item));
                Assert.Equal("newer", Text(item));
                Assert.Null(item.CheckoutUser);

                // With VersionExistingObjectOnUpload off, uploading onto an existing file is
                // refused. A file checked out by another user is refused with
                // OBJECT_ALREADY_CHECKEDOUT instead.
                Assert.Equal(SPS_ERROR.OBJECT_OPERATION_NOT_PERMITTED, site.Login(configure: p => p.VersionExistingObjectOnUpload = false).GetObjectOnRepPath(site.Url + "/Shared Documents").Upload(param).ErrorCode);
                item.CheckoutUser = site.Server.Store.Users[1];
                Assert.Equal(SPS_ERROR.OBJECT_ALREADY_CHECKEDOUT, lib.Upload(param).ErrorCode);

                // a new file with a local dependency list brings its dependents and records them
                File.WriteAllText(Path.Combine(dir, "b.fm"), "book");
                // The .dep XML lists dependents relative to the book's folder. The upload creates
                // the tree folder and t.fm, then stores "tree/t.fm|" in FMDependency and leaves
                // the book checked in.
                File.WriteAllText(Path.Combine(dir, "b.fm.dep"), "<root Dependency=\"true\"><File>tree/t.fm</File></root>");
                param.FilePath = Path.Combine(dir, "b.fm");
                param.UploadDependents = true;
                Assert.Equal(SPS_ERROR.SUCCESS, lib.Upload(param).ErrorCode);
                Assert.Equal("t", Text(site.Find("/Shared Documents/tree/t.fm")));
                Assert.Equal("tree/t.fm|", site.Find("/Shared Documents/b.fm").Values["FMDependency"]);
                Assert.Null(site.Find("/Shared Documents/b.fm").CheckoutUser);

                // With IsFolderPath, the directory is uploaded recursively under its own name,
                // creating folders with apostrophes in them. The t.fm already there is uploaded
                // over instead of blocking the upload.
                param.FilePath = Path.Combine(dir, "tree");
                param.IsFolderPath = true;
                Assert.Equal(SPS_ERROR.SUCCESS, lib.Upload(param).ErrorCode);
                Assert.True(site.Find("/Shared Documents/tree/it's/sub").IsFolder);
                Assert.Equal("u", Text(site.Find("/Shared Documents/tree/it's/sub/u.fm")));
                Assert.Equal("t", Text(site.Find("/Shared Documents/tree/t.fm")));
            }
        }

        [Fact]
        public void DeletesByStrategyAndFolders()
        {
            using (var site = new SPSite())
            {
                var item = site.Add("/Shared Documents/a.fm", "1");
                // Versions 1.1 to 1.3 are added after 1.0, so 1.3 is the current version.
                foreach (int minor in new[] { 1, 2, 3 }) item.Versions.Add(new FileVersion { Major = 1, Minor = minor, Bytes = new byte[1], CreatedBy = item.Author });
                site.Add("/Shared Documents/f");
                site.Add("/Shared Documents/f/b.fm", "b");
                SPRepository rep = site.Login();
                ISPObject file = rep.GetObjectOnRepPath(site.Url + "/Shared Documents/a.fm");
                ISPDeleteParam param = Utils.CreateDeleteParam();

                param.Version_Deletion_Strategy = SP_VERSION_DELETION_STRATEGY.THIS_VERSION_ONLY;
                // The cast to SPObject exposes Version, used to pick version 1.1 out of the list.
                ISPObject v11 = Items<ISPObject>(file.ShowVersions().Objects).Single(v => ((SPObject)v).Version.CurrentVersion == "1.1");
                Assert.Equal(SPS_ERROR.SUCCESS, v11.Delete(param).Error.ErrorCode);
                Assert.Equal(new[] { "1.0", "1.2", "1.3" }, Labels(item));
                // THIS_VERSION_ONLY applied to the file object itself, whose version is the
                // current 1.3, does not succeed, and the other labels stay.
                Assert.NotEqual(SPS_ERROR.SUCCESS, file.Delete(param).Error.ErrorCode);

                param.Version_Deletion_Strategy = SP_VERSION_DELETION_STRATEGY.ALL_BUT_CURRENT_VERSION;
                // ALL_BUT_CURRENT_VERSION keeps only the current 1.3. ALL_VERSIONS then removes
                // the item, and on a folder it removes the folder together with its contents.
                Assert.Equal(SPS_ERROR.SUCCESS, file.Delete(param).Error.ErrorCode);
                Assert.Equal(new[] { "1.3" }, Labels(item));

                param.Version_Deletion_Strategy = SP_VERSION_DELETION_STRATEGY.ALL_VERSIONS;
                Assert.Equal(SPS_ERROR.SUCCESS, file.Delete(param).Error.ErrorCode);
                Assert.Null(site.Find("/Shared Documents/a.fm"));
                Assert.Equal(SPS_ERROR.SUCCESS, rep.GetObjectOnRepPath(site.Url + "/Shared Documents/f").Delete(param).Error.ErrorCode);
                Assert.Null(site.Find("/Shared Documents/f/b.fm"));

                // an uploaded book (its dependency list on the server alone) deleted without, then with its dependents (one lists it back)
                site.Add("/Shared Documents/c.fm", "c");
                site.Add("/Shared Documents/sub");
                site.Add("/Shared Documents/sub/d.fm", "d").Values["FMDependency"] = "../book.fm|";
                // Each pass re-adds the book. d.fm lists "../book.fm", pointing back at the book,
                // so the dependents are not cleaned away between passes. Without DeleteDependents
                // both dependents survive (2); with it, both go (0).
                foreach (bool dependents in new[] { false, true })
                {
                    site.Add("/Shared Documents/book.fm", "book").Values["FMDependency"] = "c.fm|sub/d.fm|";
                    param.DeleteDependents = dependents;
                    Assert.Equal(SPS_ERROR.SUCCESS, rep.GetObjectOnRepPath(site.Url + "/Shared Documents/book.fm").Delete(param).Error.ErrorCode);
                    Assert.Null(site.Find("/Shared Documents/book.fm"));
                    Assert.Equal(dependents ? 0 : 2, new[] { "c.fm", "sub/d.fm" }.Count(p => site.Find("/Shared Documents/" + p) != null));
                }
            }
        }

        [Fact]
        public void MovesAndCopiesIntoFoldersAndLibraries()
        {
            using (var site = new SPSite())
            {
                site.Add("/Shared Documents/a.fm", "a");
                site.Add("/Shared Documents/f");
                SPRepository rep = site.Login();
                ISPObject lib = rep.GetObjectOnRepPath(site.Url + "/Shared Documents");
                ISPObject folder = rep.GetObjectOnRepPath(site.Url + "/Shared Documents/f");
                ISPObject file = rep.GetObjectOnRepPath(site.Url + "/Shared Documents/a.fm");
                // Copy works into a folder of the same library and into another library. In each
                // case the content lands under the same file name.
                Assert.Equal(SPS_ERROR.SUCCESS, file.Copy(folder).Error.ErrorCode);
                Assert.Equal("a", Text(site.Find("/Shared Documents/f/a.fm")));
                Assert.Equal(SPS_ERROR.SUCCESS, file.Copy(rep.GetObjectOnRepPath(site.Url + "/Pictures")).Error.ErrorCode);
                Assert.Equal("a", Text(site.Find("/Pictures/a.fm")));

                ISPObject copy = rep.GetObjectOnRepPath(site.Url + "/Shared Documents/f/a.fm");
                // A destination file checked out by another user makes the copy fail with FAILURE.
                // The checkout is cleared again before the move.
                site.Find("/Shared Documents/f/a.fm").CheckoutUser = site.Server.Store.Users[1];
                Assert.Equal(SPS_ERROR.FAILURE, file.Copy(folder).Error.ErrorCode);
                site.Find("/Shared Documents/f/a.fm").CheckoutUser = null;
                // The original's FileRef is changed to b.fm, so moving the copy to the library
                // root finds a.fm free. The source folder entry disappears after the move.
                site.Find("/Shared Documents/a.fm").FileRef = "/Shared Documents/b.fm";
                Assert.Equal(SPS_ERROR.SUCCESS, copy.Move(lib).Error.ErrorCode);
                Assert.Null(site.Find("/Shared Documents/f/a.fm"));
                Assert.NotNull(site.Find("/Shared Documents/a.fm"));
                // Whole folders can be moved between libraries, and they arrive as folders.
                Assert.Equal(SPS_ERROR.SUCCESS, folder.Move(rep.GetObjectOnRepPath(site.Url + "/Pictures")).Error.ErrorCode);
                Assert.True(site.Find("/Pictures/f").IsFolder);
            }
        }

        [Fact]
        public void ShowsVersionsWithTheirProperties()
        {
            using (var site = new SPSite())
            {
                var item = site.Add("/Shared Documents/a.fm", "1");
                // Version 1.1 has 5 bytes, a comment and an author other than the logged-in user,
                // so each property below can be told apart from version 1.0.
                item.Versions.Add(new FileVersion { Major = 1, Minor = 1, Bytes = new byte[5], CreatedBy = site.Server.Store.Users[1], Comment = "fix" });
                ISPObject file = site.Login().GetObjectOnRepPath(site.Url + "/Shared Documents/a.fm");
                var versions = Items<SPObject>(file.ShowVersions().Objects);
                // ShowVersions lists the newest version first, the reverse of the store order that
                // Labels returns.
                Assert.Equal(new[] { "1.1", "1.0" }, versions.Select(v => v.Version.CurrentVersion));
                Assert.Equal(new[] { true, false }, versions.Select(v => v.IsLatestVersion));
                // Editor gives the version's author as a domain-qualified login, not a display
                // name. Size is the byte count as a string, here "5".
                Assert.Equal(@"SP\bob", versions[0].Editor);
                Assert.Equal("fix", versions[0].CheckinComment);
                Assert.Equal("5", versions[0].Version.Size);
                Assert.Equal("1.1", ((SPObject)file).Version.CurrentVersion);
                // Version history exists only for files, so the site root answers
                // INVALID_OPERATION.
                Assert.Equal(SPS_ERROR.INVALID_OPERATION, site.Login().GetRepositoryRoot().ShowVersions().Error.ErrorCode);
            }
        }

        /// <summary>
        /// Wraps the given expressions in one set joined by op, then makes that set the root
        /// expression. Because a set is itself an expression, one param's root can be nested in
        /// another search.
        /// </summary>
        static ISPSearchParam Search(SP_SEARCH_EXPRESSION_SET_OPERATOR op, params ISPSearchExpression[] expressions)
        {
            ISPSearchExpressions list = Utils.CreateSearchExpressions();
            foreach (var e in expressions) list.Add(e);
            ISPSearchExpressionSet set = Utils.CreateSearchExpressionSet(list);
            set.Operator = op;
            ISPSearchParam param = Utils.CreateSearchParam();
            param.RootExpression = set;
            return param;
        }

        /// <summary>
        /// Asserts that the search succeeded and returns the sorted titles, so the order of results
        /// does not affect the comparisons.
        /// </summary>
        static string[] Found(ISPObject scope, ISPSearchParam param)
        {
            ISPOperationResult result = scope.Search(param);
            Assert.Equal(SPS_ERROR.SUCCESS, result.Error.ErrorCode);
            return Items<ISPObject>(result.Objects).Select(o => o.Title).OrderBy(t => t).ToArray();
        }

        [Fact]
        public void SearchesWithPropertiesFullTextAndSets()
        {
            using (var site = new SPSite())
            {
                Item guide = site.Add("/Shared Documents/guide.fm", "g");
                guide.Values["Title"] = "Guide";
                guide.Created = new System.DateTime(2020, 5, 1, 10, 30, 0);
                site.Add("/Shared Documents/notes.txt", "n").Values["Title"] = "Notes";
                site.Add("/Shared Documents/index.fm", "i");
                site.Add("/sub/Docs/sub guide.fm", "s").Values["Title"] = "Sub";
                SPRepository rep = site.Login();
                ISPObject lib = rep.GetObjectOnRepPath(site.Url + "/Shared Documents");
                var attrs = Items<ISPListAttribute>(lib.GetAttributes());
                // Attributes are picked by their enum title. Conditions come from the library's
                // own list, so each property expression pairs an attribute with a condition object
                // the library offers.
                ISPListAttribute title = attrs.First(a => a.Title == SP_OBJECT_ATTRIBUTE.TITLE), name = attrs.First(a => a.Title == SP_OBJECT_ATTRIBUTE.NAME), created = attrs.First(a => a.Title == SP_OBJECT_ATTRIBUTE.CREATED_ON);
                var conditions = Items<ISPSearchCondition>(lib.GetListSearchConditions());
                System.Func<ISPListAttribute, SP_SEARCH_CONDITION, string, ISPSearchExpression> prop = (a, c, v) =>
                    Utils.CreatePropertySearchExpression(a, conditions.First(x => x.Condition == c), Utils.CreateSimpleExpressionValue(v));

                // Full text ".fm" matches guide.fm and index.fm. notes.txt lacks the text, and the
                // subsite file is outside the library scope.
                Assert.Equal(new[] { "guide.fm", "index.fm" }, Found(lib, Search(SP_SEARCH_EXPRESSION_SET_OPERATOR.AND, Utils.CreateFullTextSearchExpression(".fm"))));
                Assert.Equal(new[] { "guide.fm" }, Found(lib, Search(SP_SEARCH_EXPRESSION_SET_OPERATOR.AND, prop(name, SP_SEARCH_CONDITION.BEGINS_WITH, "g"), prop(title, SP_SEARCH_CONDITION.IS_NOT_NULL, ""))));
                Assert.Equal(new[] { "guide.fm", "notes.txt" }, Found(lib, Search(SP_SEARCH_EXPRESSION_SET_OPERATOR.OR, prop(title, SP_SEARCH_CONDITION.EQUALS, "Guide"), prop(title, SP_SEARCH_CONDITION.EQUALS, "Notes"))));
                // LESS_THAN_EQUAL compares names as strings. "guide.fm" and "index.fm" are at most
                // "index.fm", while "notes.txt" sorts after it because 'n' comes after 'i'.
                Assert.Equal(new[] { "guide.fm", "index.fm" }, Found(lib, Search(SP_SEARCH_EXPRESSION_SET_OPERATOR.AND, prop(name, SP_SEARCH_CONDITION.LESS_THAN_EQUAL, "index.fm"))));
                // DateTime columns compare by date only, in both the EQUALS and the EARLIER_THAN branch
                Assert.Equal(new[] { "guide.fm" }, Found(lib, Search(SP_SEARCH_EXPRESSION_SET_OPERATOR.AND, prop(created, SP_SEARCH_CONDITION.EQUALS, "2020-05-01"))));
                // Only guide.fm has its Created set to 2020-05-01 10:30. The time part is ignored,
                // so both the exact date and the earlier-than bound match it.
                Assert.Equal(new[] { "guide.fm" }, Found(lib, Search(SP_SEARCH_EXPRESSION_SET_OPERATOR.AND, prop(created, SP_SEARCH_CONDITION.EARLIER_THAN, "2021-01-01"))));
                // The nested OR matches index.fm (no title) and notes.txt (title Notes). ANDed
                // with full text "fm", this leaves index.fm, since "notes.txt" does not contain
                // "fm".
                ISPSearchExpression nested = Search(SP_SEARCH_EXPRESSION_SET_OPERATOR.OR, prop(title, SP_SEARCH_CONDITION.IS_NULL, ""), prop(title, SP_SEARCH_CONDITION.EQUALS, "Notes")).RootExpression;
                Assert.Equal(new[] { "index.fm" }, Found(lib, Search(SP_SEARCH_EXPRESSION_SET_OPERATOR.AND, nested, Utils.CreateFullTextSearchExpression("fm"))));
                // At site scope the search reaches into subsites. "guide" therefore matches both
                // guide.fm and "sub guide.fm".
                Assert.Equal(new[] { "guide.fm", "sub guide.fm" }, Found(rep.GetRepositoryRoot(), Search(SP_SEARCH_EXPRESSION_SET_OPERATOR.AND, Utils.CreateFullTextSearchExpression("guide"))));
            }
        }
    }
}

/*
 * Tests versioning and structure operations: check-out and check-in under each strategy, uploading
 * a small book as a virtual document tree with one reference, cancelling, deleting, listing
 * checked-out objects, read-only viewing and resolving relation links. UploadBook builds the
 * shared fixture. It registers the extra types, writes five source files into a GUID folder,
 * describes them as an IDCTMComponent tree, uploads the tree to /Books and returns the repository,
 * the folder, the tree and the root object together. Tests that change content rewrite a file in
 * that folder and pass the same tree again to Upload or Update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Adobe.FM.Documentum.Connector;
using Xunit;

/// <summary>Part 001, issue 5: check out, check in, upload trees, versions, virtual documents, links.</summary>
[Collection("Documentum")]
public class DocumentumVersionTests
{
	/// <summary>
	/// The component's absolute file is dir joined with rel, and its relative path is rel. The
	/// Children collection is created only when children are given.
	/// </summary>
	private static IDCTMComponent Comp(string dir, string rel, string format, params IDCTMComponent[] children)
	{
		IDCTMComponent c = Dctm.Utils.CreateDCTMComponent(false, Path.Combine(dir, rel), rel, format, null, false);
		if (children.Length > 0)
		{
			c.Children = Dctm.Utils.CreateDCTMComponents();
			foreach (IDCTMComponent child in children) c.Children.Add(child);
		}
		return c;
	}

	/// <summary>
	/// Keeps the repository, the source folder for rewriting files, the component tree for
	/// re-uploads and the uploaded root object together.
	/// </summary>
	private sealed class Book
	{
		public IDCTMRepository Repo;
		public string Dir;
		public IDCTMComponent Tree;
		public IDCTMObject Root;
	}

	/// <summary>Registers the part's types and uploads to /Books: book.book holding ch1.fm (holding inset.fm, referring to art/pic.txt) and sub/ch2.fm.</summary>
	private static Book UploadBook(IDCTMRepository repo = null)
	{
		repo = repo ?? Dctm.Connect(Dctm.NewUrl());
		string dir;
		IDCTMComponent book;
		repo.RegisterFrameSpecifcTypes();
		// Takes the dm_document subtype with the shortest name as the document format. The book
		// format below is derived from it by replacing _document with _book_document.
		string doc = Dctm.Items<IDCTMType>(repo.GetTypes(true)).Where(t => t.ParentName == "dm_document").Select(t => t.Name).OrderBy(n => n.Length).First();
		dir = Path.Combine(Path.GetTempPath(), "dctm-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "sub"));
		Directory.CreateDirectory(Path.Combine(dir, "art"));
		foreach (string f in new[] { "book.book", "ch1.fm", "inset.fm", "sub/ch2.fm", "art/pic.txt" })
			File.WriteAllText(Path.Combine(dir, f), f + " v1");
		IDCTMComponent ch1 = Comp(dir, "ch1.fm", doc, Comp(dir, "inset.fm", doc));
		// pic.txt is attached to ch1.fm as a reference, not as a child, so it becomes a peer
		// relation and stays outside the virtual document.
		ch1.References = Dctm.Utils.CreateDCTMComponents();
		ch1.References.Add(Comp(dir, "art/pic.txt", "crtext"));
		book = Comp(dir, "book.book", doc.Replace("_document", "_book_document"), ch1, Comp(dir, "sub/ch2.fm", doc));
		// Upload returns the object for book.book, while the tree is kept for later re-uploads.
		return new Book { Repo = repo, Dir = dir, Tree = book, Root = repo.Upload("/Books", book) };
	}

	private static void CheckOutTree(IDCTMObject root)
	{
		IDCTMCheckoutParam co = Dctm.Utils.CreateCheckOutParam();
		// False checks out the descendants too. For the fixture that locks four objects: book,
		// ch1, inset and ch2.
		co.RootOnly = false;
		root.CheckOut(co);
	}

	/// <summary>
	/// Joins the version labels with commas in the order they are returned, for example
	/// 1.1,CURRENT.
	/// </summary>
	private static string Labels(IDCTMObject o) { return string.Join(",", Dctm.Items<string>(o.VersionLabel)); }

	private static IDCTMCheckInParam CheckInParam(DCTM_VERSIONING_STRATEGY strategy, bool makeCurrent, bool keep = false, string label = null)
	{
		IDCTMCheckInParam p = Dctm.Utils.CreateCheckInParam();
		p.Versioning_Strategy = strategy;
		p.MakeCurrent = makeCurrent;
		p.KeepCheckedout = keep;
		p.Version_Label = label;
		return p;
	}

	[Fact]
	public void CheckOutHandsOutTheFileAndLocksForTheUser()
	{
		string url = Dctm.NewUrl();
		IDCTMRepository repo = Dctm.Connect(url);
		IDCTMObject doc = repo.CreateCabinet("Books").CreateDocument("a.txt", Dctm.TempFile("a.txt", "one"), "crtext");
		// A default checkout param still downloads the content. The returned path is the working
		// copy, and the object records both the locking user and that path.
		string path = doc.CheckOut(Dctm.Utils.CreateCheckOutParam());
		Assert.Equal("one", File.ReadAllText(path));
		Assert.Equal("alice", doc.Checked_Out_By);
		Assert.Equal(path, doc.GetCheckedoutFilePath());
		Assert.True(doc.IsCheckedOutLocallyByConnectedUser);

		// Bob's view of the object shows alice's lock, but not as his own. His checkout and his
		// check-in both fail, and the checkout error names the holder.
		IDCTMObject seen = Dctm.Connect(url, "bob").GetObjectOnRepId(doc.Id);
		Assert.Equal("alice", seen.Checked_Out_By);
		Assert.False(seen.IsCheckedOutLocallyByConnectedUser);
		Assert.Contains("checked out by alice", Assert.ThrowsAny<Exception>(() => seen.CheckOut(Dctm.Utils.CreateCheckOutParam())).Message);
		Assert.ThrowsAny<Exception>(() => seen.CheckIn(CheckInParam(DCTM_VERSIONING_STRATEGY.NEXT_MAJOR, true)));
	}

	[Fact]
	public void CheckInKeepsOrMakesVersionsAndMovesCurrent()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject doc = repo.CreateCabinet("Books").CreateDocument("a.txt", Dctm.TempFile("a.txt", "one"), "crtext");
		string first = doc.Id;
		File.WriteAllText(doc.CheckOut(Dctm.Utils.CreateCheckOutParam()), "two");
		// NO_VERSION with keep set to true overwrites the content of the same object and leaves it
		// checked out. The id does not change, and the working file can be edited again.
		doc.CheckIn(CheckInParam(DCTM_VERSIONING_STRATEGY.NO_VERSION, true, keep: true));
		Assert.Equal(first, doc.Id);
		Assert.True(doc.IsCheckedOut);
		Assert.Equal("two", File.ReadAllText(repo.DownloadReadOnlyContent(first)));

		// The working copy that is still open is rewritten and checked in as the next minor
		// version. doc then refers to 1.1, which carries CURRENT, and the lock is gone.
		File.WriteAllText(doc.GetCheckedoutFilePath(), "three");
		doc.CheckIn(CheckInParam(DCTM_VERSIONING_STRATEGY.NEXT_MINOR, true));
		Assert.Equal("1.1,CURRENT", Labels(doc));
		Assert.False(doc.IsCheckedOut);

		// The file is checked out again without being changed, so three carries into 2.0. The
		// extra label comes after the others.
		doc.CheckOut(Dctm.Utils.CreateCheckOutParam());
		doc.CheckIn(CheckInParam(DCTM_VERSIONING_STRATEGY.NEXT_MAJOR, true, label: "approved"));
		Assert.Equal("2.0,CURRENT,approved", Labels(doc));
		Assert.Equal("three", File.ReadAllText(doc.DownloadReadOnlyContent()));

		// With makeCurrent false, version 2.1 is made, but doc keeps the id of the current version
		// and CURRENT stays on 2.0.
		string current = doc.Id;
		doc.CheckOut(Dctm.Utils.CreateCheckOutParam());
		doc.CheckIn(CheckInParam(DCTM_VERSIONING_STRATEGY.NEXT_MINOR, false));
		Assert.Equal(current, doc.Id);
		// GetAllVersions lists the versions oldest first. 2.1 has no CURRENT label.
		Assert.Equal(new[] { "1.0", "1.1", "2.0,CURRENT,approved", "2.1" }, Dctm.Items<IDCTMObject>(doc.GetAllVersions()).Select(Labels));
	}

	[Fact]
	public void UpdateChecksInATreeThatIsNotMadeCurrent()
	{
		Book b = UploadBook();
		IDCTMRepository repo = b.Repo;
		IDCTMObject book = b.Root;
		CheckOutTree(book);
		// Only ch2.fm changes before Update, which checks the tree back in as minor versions that
		// are not made current.
		File.WriteAllText(Path.Combine(b.Dir, "sub/ch2.fm"), "ch2 v2");
		book.Update("/Books", b.Tree, CheckInParam(DCTM_VERSIONING_STRATEGY.NEXT_MINOR, false));

		IDCTMObject ch2 = repo.GetObjectOnRepPath("/Books/sub/ch2.fm");
		// The path still resolves to 1.0, which keeps CURRENT, and the lock is released. The new
		// text exists only in 1.1.
		Assert.Equal("1.0,CURRENT", Labels(ch2));
		Assert.False(ch2.IsCheckedOut);
		IDCTMObject minor = Dctm.Items<IDCTMObject>(ch2.GetAllVersions()).Single(v => Labels(v) == "1.1");
		Assert.Equal("ch2 v2", File.ReadAllText(repo.DownloadReadOnlyContent(minor.Id)));
		// The virtual document still has its two children after the update.
		Assert.Equal(2, repo.GetObjectOnRepPath("/Books/book.book").GetChildren(true).Count);
	}

	[Fact]
	public void CancelCheckOutUnlocksTheWholeVirtualDocument()
	{
		Book b = UploadBook();
		IDCTMRepository repo = b.Repo;
		IDCTMObject book = b.Root;
		CheckOutTree(book);
		// pic.txt is a reference, not a child, so it is not among the four checked-out objects.
		Assert.Equal(4, repo.GetAllCheckedoutObjects().Count);
		// Cancelling on the root releases all four locks, including inset.fm two levels down.
		book.CancelCheckOut();
		Assert.False(book.IsCheckedOut);
		Assert.Equal(0, repo.GetAllCheckedoutObjects().Count);
		Assert.False(repo.GetObjectOnRepPath("/Books/inset.fm").IsCheckedOut);
	}

	[Fact]
	public void UploadMakesFoldersVirtualDocumentsAndReferencesThenNewVersions()
	{
		Book b = UploadBook();
		IDCTMRepository repo = b.Repo;
		IDCTMObject root = b.Root;
		// Files are placed by their relative paths. sub and art become folders and are listed
		// first, while ch2.fm and pic.txt go inside them.
		Assert.Equal(new[] { "art", "sub", "book.book", "ch1.fm", "inset.fm" }, Dctm.Names(repo.GetObjectOnRepPath("/Books").GetChildren(true)));
		IDCTMObject book = repo.GetObjectOnRepPath("/Books/book.book");
		Assert.Equal(root.Id, book.Id);
		Assert.Equal(DCTM_OBJECT_TYPE.VIRTUAL_DOCUMENT, root.ObjectType);
		Assert.Equal(new[] { "ch1.fm", "ch2.fm" }, Dctm.Names(root.GetChildren(true)));
		// pic.txt is reachable from ch1.fm as a peer reference.
		Assert.Equal(new[] { "pic.txt" }, Dctm.Names(repo.GetObjectOnRepPath("/Books/ch1.fm").GetPeerReferences()));

		File.WriteAllText(Path.Combine(b.Dir, "sub/ch2.fm"), "ch2 v2");
		// Uploading the same tree again under the default preference versions the existing
		// objects: book and ch2 move to 2.0 with CURRENT, and ch2 holds the new text.
		repo.Upload("/Books", b.Tree);
		book = repo.GetObjectOnRepPath("/Books/book.book");
		Assert.Equal("2.0,CURRENT", Labels(book));
		Assert.Equal(new[] { "ch1.fm", "ch2.fm" }, Dctm.Names(book.GetChildren(true)));
		IDCTMObject ch2 = repo.GetObjectOnRepPath("/Books/sub/ch2.fm");
		Assert.Equal("2.0,CURRENT", Labels(ch2));
		Assert.Equal("ch2 v2", File.ReadAllText(ch2.DownloadReadOnlyContent()));
		Assert.Equal(new[] { "pic.txt" }, Dctm.Names(repo.GetObjectOnRepPath("/Books/ch1.fm").GetPeerReferences()));

		IDCTMRepositoryPreference keep = Dctm.Utils.CreateRepositoryPreference();
		keep.VersionExistingObjectOnUpload = false;
		// A second connection with VersionExistingObjectOnUpload set to false uploads the same
		// tree without making a third version of book.book.
		Dctm.Connect(repo.DCTMPreference.DFSUrl, "alice", keep).Upload("/Books", b.Tree);
		Assert.Equal(2, repo.GetObjectOnRepPath("/Books/book.book").GetAllVersions().Count);

		IDCTMComponent[] chapters = Dctm.Items<IDCTMComponent>(b.Tree.Children).ToArray();
		File.WriteAllText(Path.Combine(b.Dir, "new.fm"), "new.fm v1");
		IDCTMComponent added = Comp(b.Dir, "new.fm", chapters[1].ComponentFormat);
		// Two re-uploads change the child list. The first inserts new.fm between the chapters, and
		// the second drops ch1.fm. Each time, the children of the returned node must match the
		// list in order, both by relative path and by object name.
		foreach (IDCTMComponent[] list in new[] { new[] { chapters[0], added, chapters[1] }, new[] { added, chapters[1] } })
		{
			IDCTMNode node = repo.Upload("/Books", Comp(b.Dir, "book.book", b.Tree.ComponentFormat, list)).GetDCTMNode(false, DCTM_VDM_DOWNLOAD.NEVER);
			Assert.Equal(list.Select(c => c.ComponentRelativeFilePath + ">" + Path.GetFileName(c.ComponentRelativeFilePath)),
			             Dctm.Items<IDCTMNode>(node.Children).Select(n => n.ComponentRelativeFilePath + ">" + n.DCTMObject.Name));
		}
	}

	[Fact]
	public void DeleteRemovesVersionsVirtualDocumentsAndFolders()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject cabinet = repo.CreateCabinet("Docs");
		IDCTMObject doc = cabinet.CreateDocument("a.txt", Dctm.TempFile("a.txt", "one"), "crtext");
		string first = doc.Id;
		doc.CheckOut(Dctm.Utils.CreateCheckOutParam());
		// After one major check-in there are two versions: first holds 1.0, and doc now refers to
		// 2.0.
		doc.CheckIn(CheckInParam(DCTM_VERSIONING_STRATEGY.NEXT_MAJOR, true));
		IDCTMDeleteParam del = Dctm.Utils.CreateDeleteParam();
		del.Version_Deletion_Strategy = DCTM_VERSION_DELETION_STRATEGY.THIS_VERSION_ONLY;
		// THIS_VERSION_ONLY removes 2.0 alone. 1.0 survives and takes CURRENT back.
		doc.Delete(del);
		Assert.Null(repo.GetObjectOnRepId(doc.Id));
		Assert.Equal("1.0,CURRENT", Labels(repo.GetObjectOnRepId(first)));
		del.Version_Deletion_Strategy = DCTM_VERSION_DELETION_STRATEGY.ALL_VERSIONS;
		// ALL_VERSIONS applied to the old version removes the whole chain and empties the cabinet.
		repo.GetObjectOnRepId(first).Delete(del);
		Assert.Equal(0, cabinet.GetChildren(true).Count);

		// The same del object keeps ALL_VERSIONS and now also gets a virtual-document strategy.
		UploadBook(repo);
		del.Virtual_Document_Deletion_Strategy = DCTM_VIRTUAL_DOCUMENT_DELETION_STRATEGY.ROOT_AND_ALL_DESCENDENTS;
		// Deleting the root with all its descendants removes book, ch1, inset and ch2. It leaves
		// both folders and pic.txt, which was only a reference. GetChildren(false) lists art and
		// sub, then pic.txt from inside art.
		repo.GetObjectOnRepPath("/Books/book.book").Delete(del);
		Assert.Equal(new[] { "art", "sub" }, Dctm.Names(repo.GetObjectOnRepPath("/Books").GetChildren(false)).Take(2));
		Assert.Equal(new[] { "pic.txt" }, Dctm.Names(repo.GetObjectOnRepPath("/Books").GetChildren(false)).Skip(2));
		// Deleting the /Books cabinet leaves only Docs, and even the (ALL) query finds no row for
		// ch1.fm.
		repo.GetObjectOnRepPath("/Books").Delete(del);
		Assert.Equal(new[] { "Docs" }, Dctm.Names(repo.GetCabinets()));
		Assert.Equal(0, repo.ExecuteDQLQuery("SELECT r_object_id, r_object_type FROM dm_sysobject (ALL) WHERE object_name='ch1.fm'").Count);
	}

	[Fact]
	public void VersionsCarryTheirNumbersAndFlags()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject doc = repo.CreateCabinet("Docs").CreateDocument("a.txt", Dctm.TempFile("a.txt", "one"), "crtext");
		// A fresh 1.0 document reports 2.0 and 1.1 as its next versions.
		Assert.Equal("2.0", doc.NextMajorVersion);
		Assert.Equal("1.1", doc.NextMinorVersion);
		doc.CheckOut(Dctm.Utils.CreateCheckOutParam());
		doc.CheckIn(CheckInParam(DCTM_VERSIONING_STRATEGY.NEXT_MINOR, true));
		List<IDCTMObject> versions = Dctm.Items<IDCTMObject>(doc.GetAllVersions());
		Assert.Equal(new[] { "1.0", "1.1" }, versions.Select(v => v.CurrentVersion));
		Assert.Equal(new[] { false, true }, versions.Select(v => v.IsCurrentVersion));
		Assert.Equal(new[] { false, true }, versions.Select(v => v.IsLatestVersion));
		// Version 1.1 names the id of 1.0 as its version root.
		Assert.Equal(versions[0].Id, versions[1].Version_Root_Id);
		// Once 1.1 exists, the next minor version after 1.0 branches to 1.0.1.0.
		Assert.Equal("1.0.1.0", versions[0].NextMinorVersion);
	}

	[Fact]
	public void CheckedOutObjectsAreListedForTheRepositoryOrAContainer()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject a = repo.CreateCabinet("A");
		IDCTMObject inner = a.CreateFolder("inner").CreateDocument("x.txt", Dctm.TempFile("x.txt", "x"), "crtext");
		IDCTMObject other = repo.CreateCabinet("B").CreateDocument("y.txt", Dctm.TempFile("y.txt", "y"), "crtext");
		a.CreateDocument("free.txt", Dctm.TempFile("free.txt", "f"), "crtext");
		inner.CheckOut(Dctm.Utils.CreateCheckOutParam());
		other.CheckOut(Dctm.Utils.CreateCheckOutParam());
		// The repository-wide list spans both cabinets. The cabinet-level list finds x.txt inside
		// the nested folder and skips free.txt, which is not checked out.
		Assert.Equal(new[] { "x.txt", "y.txt" }, Dctm.Names(repo.GetAllCheckedoutObjects()));
		Assert.Equal(new[] { "x.txt" }, Dctm.Names(a.GetAllCheckedoutObjects()));
		// Called on a document, this throws DCTMException. It works only on the repository or a
		// container.
		Assert.Equal("DCTMException", Assert.ThrowsAny<Exception>(() => inner.GetAllCheckedoutObjects()).GetType().Name);
	}

	[Fact]
	public void ReadOnlyViewDownloadsAndRecordsTheFile()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject doc = repo.CreateCabinet("Docs").CreateDocument("a.txt", Dctm.TempFile("a.txt", "one"), "crtext");
		string path = doc.DownloadReadOnlyContent();
		Assert.Equal("one", File.ReadAllText(path));
		// The downloaded file is read-only on disk and is recorded as LatestViewedFilePath. The
		// repository-level download by id returns that same path.
		Assert.True((File.GetAttributes(path) & FileAttributes.ReadOnly) != 0);
		Assert.Equal(path, doc.LatestViewedFilePath);
		Assert.Equal(path, repo.DownloadReadOnlyContent(doc.Id));
	}

	[Fact]
	public void VirtualDocumentStructureHasChildPathsInOrderAndReferences()
	{
		IDCTMRepository repo = UploadBook().Repo;
		// The working directory is saved so the test can check that building the structure leaves
		// it unchanged.
		string cwd = Directory.GetCurrentDirectory();
		IDCTMNode root = repo.GetObjectOnRepPath("/Books/book.book").GetDCTMNode(true, DCTM_VDM_DOWNLOAD.ALWAYS);
		Assert.Equal(cwd, Directory.GetCurrentDirectory());
		List<IDCTMNode> children = Dctm.Items<IDCTMNode>(root.Children);
		// Children keep their upload order and carry paths relative to the book's folder, such as
		// sub/ch2.fm.
		Assert.Equal(new[] { "ch1.fm", "sub/ch2.fm" }, children.Select(n => n.ComponentRelativeFilePath));
		Assert.Equal("inset.fm", Dctm.Items<IDCTMNode>(children[0].Children).Single().ComponentRelativeFilePath);
		IDCTMNode pic = Dctm.Items<IDCTMNode>(children[0].References).Single();
		Assert.Equal("art/pic.txt", pic.ComponentRelativeFilePath);
		// With ALWAYS, each node's content is fetched, so ch2's file holds the fixture text.
		Assert.Equal("sub/ch2.fm v1", File.ReadAllText(children[1].DCTMObject.LatestViewedFilePath));
	}

	[Fact]
	public void LinksResolvePeerAndChildRelationsThroughDrls()
	{
		Book b = UploadBook();
		IDCTMRepository repo = b.Repo;
		IDCTMObject book = b.Root;
		IDCTMObject ch1 = repo.GetObjectOnRepPath("/Books/ch1.fm");
		IDCTMObject pic = Dctm.Items<IDCTMObject>(ch1.GetPeerReferences()).Single();
		// The fixture makes exactly one dm_relation, which is the reference from ch1.fm to
		// pic.txt.
		string peer = Dctm.Items<IDCTMObject>(repo.ExecuteDQLQuery("SELECT r_object_id FROM dm_relation")).Single().Id;
		// The link names the relation id, with RELATION_ID as the object spec, and it carries an
		// anchor. Resolve is called before the type, the ids or the target are read.
		IDCTMDRL drl = repo.DecodeDRL("dctm://docbase/" + peer + "?DMS_OBJECT_SPEC=RELATION_ID&DMS_ANCHOR=fig1");
		drl.Resolve();
		Assert.Equal(DCTM_DRL_TYPE.PEER_LINK_RELATION, drl.Type);
		Assert.Equal("fig1", drl.Anchor);
		Assert.Equal(ch1.Id, drl.SrcObjectId);
		Assert.Equal(pic.Id, drl.TargetObjectId);
		Assert.Equal("art/pic.txt v1", File.ReadAllText(drl.DownloadTarget()));

		// dmr_containment has one row for each parent-child edge of the virtual document: book to
		// ch1, book to ch2 and ch1 to inset. Each one decodes to a child link.
		List<string> relations = Dctm.Items<IDCTMObject>(repo.ExecuteDQLQuery("SELECT r_object_id FROM dmr_containment")).Select(r => r.Id).ToList();
		List<IDCTMDRL> drls = relations.Select(id => repo.DecodeDRL("dctm://docbase/" + id + "?DMS_OBJECT_SPEC=RELATION_ID")).ToList();
		drls.ForEach(d => d.Resolve());
		Assert.All(drls, d => Assert.Equal(DCTM_DRL_TYPE.CHILD_LINK_RELATION, d.Type));
		Assert.Equal(new[] { "book.book>ch1.fm", "book.book>ch2.fm", "ch1.fm>inset.fm" },
		             drls.Select(d => repo.GetObjectOnRepId(d.SrcObjectId).Name + ">" + repo.GetObjectOnRepId(d.TargetObjectId).Name).OrderBy(n => n));
		// A link that names a repository other than docbase is rejected by DecodeDRL itself,
		// before any Resolve.
		Assert.Equal("DCTMException", Assert.ThrowsAny<Exception>(() => repo.DecodeDRL("dctm://other/" + relations[0] + "?DMS_OBJECT_SPEC=RELATION_ID")).GetType().Name);
	}
}

/*
 * Exercises the repository connector end to end through its public interfaces. Each test gets a
 * private server from Dctm.NewUrl, connects as a named user, builds cabinets, folders and
 * documents, and asserts what browsing, lookup, attribute, type, format, search and query calls
 * return. Expected failures are matched by the runtime type name DCTMException. Two connections
 * opened with the same URL reach one repository, which is how one user's cabinets become visible
 * to another. The Set and Prop helpers build search expression trees out of attributes and
 * conditions that the type itself reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Adobe.FM.Documentum.Connector;
using Xunit;

/// <summary>Part 001, issue 4: connect and the reading and creating jobs, through the part's public surface.</summary>
[Collection("Documentum")]
public class DocumentumConnectorTests
{
	[Fact]
	public void ConnectLoadsTheUserAndRejectsEmptyNamesOrASecondUser()
	{
		// The same URL is reused below, so every later GetRepository call reaches this one server.
		string url = Dctm.NewUrl();
		IDCTMRepository repo = Dctm.Connect(url);
		Assert.Equal("alice", repo.ConnectedUser.Name);
		Assert.Equal("alice", repo.ConnectedUser.LoginName);

		// GetRepository is called directly here, not through Dctm.Connect, so that one namespace
		// instance serves every call and its first connection can affect the later ones.
		IDCTMRepositoryPreference pref = Dctm.Utils.CreateRepositoryPreference();
		pref.DFSUrl = url;
		DCTMRepositoryNamespace ns = new DCTMRepositoryNamespace();
		// An empty repository name and a null user name are each rejected with DCTMException.
		Assert.Equal("DCTMException", Assert.ThrowsAny<Exception>(() => ns.GetRepository("", "alice", "pw", pref)).GetType().Name);
		Assert.Equal("DCTMException", Assert.ThrowsAny<Exception>(() => ns.GetRepository("docbase", null, "pw", pref)).GetType().Name);
		ns.GetRepository("docbase", "alice", "pw", pref);
		// Once alice has connected on this namespace, a different user fails even though the
		// repository name only differs in case.
		Assert.Equal("DCTMException", Assert.ThrowsAny<Exception>(() => ns.GetRepository("DOCBASE", "bob", "pw", pref)).GetType().Name);

		// Given an SDK folder, an assembly that is not in it is left to the process's other resolvers.
		ResolveEventHandler other = (s, a) => a.Name.StartsWith("HostPlugin") ? typeof(Dctm).Assembly : null;
		// The SDK folder is the temp folder made for readme.txt, which holds no assemblies.
		ns.Init(Path.GetDirectoryName(Dctm.TempFile("readme.txt", "")));
		AppDomain.CurrentDomain.AssemblyResolve += other;
		try
		{
			Assert.Equal("alice", ns.GetRepository("docbase", "alice", "pw", pref).ConnectedUser.Name);
			Assert.Same(typeof(Dctm).Assembly, System.Reflection.Assembly.Load("HostPlugin"));
		}
		finally
		{
			// Removing the handler and calling Init(null) inside finally stops process-wide
			// resolver state from carrying into other tests, even when an assert fails.
			AppDomain.CurrentDomain.AssemblyResolve -= other;
			ns.Init(null);
		}
	}

	[Fact]
	public void PreferencesFilterHiddenAndOtherUsersPrivateCabinetsAndAddCustomAttributes()
	{
		string url = Dctm.NewUrl();
		// Bob makes three cabinets: one flagged private, one hidden and one plain.
		IDCTMRepository bob = Dctm.Connect(url, "bob");
		IDCTMObject mine = bob.CreateCabinet("BobPrivate");
		// Dctm.Pair looks up the attribute definition on the object, so is_private must be among
		// its displayable attributes.
		mine.UpdateAttributes(Dctm.Pairs(Dctm.Pair(mine, "is_private", true)));
		IDCTMObject hidden = bob.CreateCabinet("Hidden");
		hidden.UpdateAttributes(Dctm.Pairs(Dctm.Pair(hidden, "a_is_hidden", true)));
		bob.CreateCabinet("Public");

		// The owner sees his own private cabinet but not the hidden one. Alice, on the same URL,
		// sees only Public.
		Assert.Equal(new[] { "BobPrivate", "Public" }, Dctm.Names(bob.GetCabinets()));
		IDCTMRepository alice = Dctm.Connect(url);
		Assert.Equal(new[] { "Public" }, Dctm.Names(alice.GetCabinets()));
		IDCTMRepositoryPreference pref = Dctm.Utils.CreateRepositoryPreference();
		// Turning both flags on in a fresh preference reveals all three cabinets, still in name
		// order.
		pref.ShowHiddenObjects = pref.ShowPrivateCabinets = true;
		Assert.Equal(new[] { "BobPrivate", "Hidden", "Public" }, Dctm.Names(Dctm.Connect(url, "alice", pref).GetCabinets()));

		IDCTMObject doc = mine.CreateDocument("a.txt", Dctm.TempFile("a.txt", "a"), "crtext");
		// doc belongs to bob's connection, not to the one built with pref, yet a_status is
		// expected among its displayable pairs after this call. The finally block clears the list
		// even if an assert fails.
		pref.AddCustomAttribute("a_status");
		try
		{
			doc.UpdateAttributes(Dctm.Pairs(Dctm.Pair(doc, "a_status", "draft")));
			// Single also proves that a_status appears exactly once in the displayable list.
			IDCTMAttributeValuePair status = Dctm.Items<IDCTMAttributeValuePair>(doc.GetDisplayableAttributeValuePairs()).Single(p => p.Attribute.Name == "a_status");
			Assert.Equal("draft", status.Value);
			Assert.Equal("draft", doc.GetAttributeValuePair("a_status").Value);
		}
		finally
		{
			pref.ClearCustomAttribute();
		}
	}

	[Fact]
	public void BrowseListsCabinetsAndChildrenFoldersFirst()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject cabinet = repo.CreateCabinet("Books");
		repo.CreateCabinet("Archive");
		IDCTMObject doc = cabinet.CreateDocument("b.txt", Dctm.TempFile("b.txt", "b"), "crtext");
		cabinet.CreateDocument("a.txt", Dctm.TempFile("a.txt", "a"), "crtext");
		IDCTMObject folder = cabinet.CreateFolder("zeta");
		folder.CreateDocument("inner.txt", Dctm.TempFile("inner.txt", "i"), "crtext");

		// Cabinets come back in name order whatever the order of creation: Books was made before
		// Archive.
		Assert.Equal(new[] { "Archive", "Books" }, Dctm.Names(repo.GetCabinets()));
		Assert.Equal(DCTM_OBJECT_TYPE.CABINET, Dctm.Items<IDCTMObject>(repo.GetCabinets())[1].ObjectType);
		// With true, only direct children are listed, folders first and then documents by name.
		// That is why zeta comes before a.txt even though it sorts later.
		Assert.Equal(new[] { "zeta", "a.txt", "b.txt" }, Dctm.Names(cabinet.GetChildren(true)));
		Assert.Equal(DCTM_OBJECT_TYPE.FOLDER, Dctm.Items<IDCTMObject>(cabinet.GetChildren(true))[0].ObjectType);
		// With false the listing descends, so inner.txt from inside zeta appears.
		Assert.Contains("inner.txt", Dctm.Names(cabinet.GetChildren(false)));
		// Asking a document for its children throws DCTMException.
		Assert.Equal("DCTMException", Assert.ThrowsAny<Exception>(() => doc.GetChildren(true)).GetType().Name);
	}

	[Fact]
	public void GetFindsObjectsByIdAndPathAndNullForWhatIsNotThere()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject doc = repo.CreateCabinet("Books").CreateFolder("Guide").CreateDocument("ch1.txt", Dctm.TempFile("ch1.txt", "one"), "crtext");

		Assert.Equal("ch1.txt", repo.GetObjectOnRepId(doc.Id).Name);
		Assert.Equal(DCTM_OBJECT_TYPE.SIMPLE_DOCUMENT, repo.GetObjectOnRepId(doc.Id).ObjectType);
		// Paths start at the cabinet, and they resolve folders as well as documents.
		Assert.Equal(doc.Id, repo.GetObjectOnRepPath("/Books/Guide/ch1.txt").Id);
		Assert.Equal(DCTM_OBJECT_TYPE.FOLDER, repo.GetObjectOnRepPath("/Books/Guide").ObjectType);
		// A missing object gives null rather than an exception, both for an id that matches no
		// object and for a path whose last segment is absent. Only an empty id is an error.
		Assert.Null(repo.GetObjectOnRepId("0900000000000000"));
		Assert.Null(repo.GetObjectOnRepPath("/Books/Guide/none.txt"));
		Assert.Equal("DCTMException", Assert.ThrowsAny<Exception>(() => repo.GetObjectOnRepId("")).GetType().Name);
	}

	[Fact]
	public void CreateMakesCabinetsFoldersDocumentsAndContainerPaths()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject cabinet = repo.CreateCabinet("Books");
		IDCTMObject folder = cabinet.CreateFolder("Guide");
		IDCTMObject doc = folder.CreateDocument("ch1.txt", Dctm.TempFile("ch1.txt", "chapter one"), "crtext");
		Assert.Equal(new[] { DCTM_OBJECT_TYPE.CABINET, DCTM_OBJECT_TYPE.FOLDER, DCTM_OBJECT_TYPE.SIMPLE_DOCUMENT },
		             new[] { cabinet.ObjectType, folder.ObjectType, doc.ObjectType });
		Assert.Equal("crtext", doc.Format);
		// owner_name is read from a fresh lookup by id and equals the connecting user.
		Assert.Equal("alice", repo.GetObjectOnRepId(doc.Id).GetAttributeValuePair("owner_name").Value);
		// DownloadReadOnlyContent returns a local file path that holds the uploaded text.
		Assert.Equal("chapter one", File.ReadAllText(doc.DownloadReadOnlyContent()));
		// A source file that does not exist makes CreateDocument throw DCTMException.
		Assert.Equal("DCTMException", Assert.ThrowsAny<Exception>(() => folder.CreateDocument("x", "/no/such/file", "crtext")).GetType().Name);

		// CreateContainerPath makes each missing folder along the path, here Part1 and Art under
		// the existing /Books/Guide, and returns the last one.
		IDCTMObject deep = repo.CreateContainerPath("/Books/Guide/Part1/Art");
		Assert.Equal("Art", deep.Name);
		// A second call with the same path returns the same id, so existing folders are not
		// duplicated.
		Assert.Equal(deep.Id, repo.CreateContainerPath("/Books/Guide/Part1/Art").Id);
		// Part1 is now a child of Guide, and because it is a folder it lists before ch1.txt.
		Assert.Equal(new[] { "Part1", "ch1.txt" }, Dctm.Names(folder.GetChildren(true)));
		// A path with a single segment also works and returns an object named Cab2.
		Assert.Equal("Cab2", repo.CreateContainerPath("/Cab2").Name);
	}

	[Fact]
	public void AttributesRenameUpdateAndReadBack()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject doc = repo.CreateCabinet("Books").CreateDocument("ch1.txt", Dctm.TempFile("ch1.txt", "one"), "crtext");
		// Rename and UpdateAttributes act on doc. The checks below use a fresh object from
		// GetObjectOnRepId, so they see what was stored.
		doc.Rename("chapter1.txt");
		IDCTMCollection keywords = Dctm.Utils.CreateDCTMCollection();
		keywords.Add("intro");
		keywords.Add("guide");
		// A multi-valued attribute takes an IDCTMCollection as its value, and reading it back
		// yields a collection in the same order.
		doc.UpdateAttributes(Dctm.Pairs(Dctm.Pair(doc, "title", "Chapter One"), Dctm.Pair(doc, "keywords", keywords)));

		IDCTMObject again = repo.GetObjectOnRepId(doc.Id);
		Assert.Equal("chapter1.txt", again.Name);
		Assert.Equal("Chapter One", again.Title);
		Assert.Equal(new[] { "intro", "guide" }, Dctm.Items<string>((IDCTMCollection)again.GetAttributeValuePair("keywords").Value));
		List<IDCTMAttributeValuePair> pairs = Dctm.Items<IDCTMAttributeValuePair>(again.GetDisplayableAttributeValuePairs());
		Assert.Equal("Chapter One", pairs.Single(p => p.Attribute.Name == "title").Value);
		// r_object_id appears among the displayable pairs with the document id as its value, and
		// it is marked read-only.
		Assert.Equal(doc.Id, pairs.Single(p => p.Attribute.Name == "r_object_id").Value);
		Assert.True(Dctm.Attr(again, "r_object_id").IsReadOnly);
		Assert.True(Dctm.Attr(again, "keywords").IsMultiValued);
	}

	[Fact]
	public void TypesListSearchableOnesAndRegisterTheFourSubtypes()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		// A fresh repository offers exactly the cabinet, document and folder types as searchable.
		// The order is not asserted, so the names are sorted before the comparison.
		List<string> searchable = Dctm.Items<IDCTMType>(repo.GetSearchableTypes(true)).Select(t => t.Name).ToList();
		Assert.Equal(new[] { "dm_cabinet", "dm_document", "dm_folder" }, searchable.OrderBy(n => n));
		// GetTypes also includes types that are not searchable, such as dm_relation.
		Assert.Contains("dm_relation", Dctm.Items<IDCTMType>(repo.GetTypes(true)).Select(t => t.Name));
		IDCTMType cabinet = Dctm.Items<IDCTMType>(repo.GetSearchableTypes(true)).Single(t => t.Name == "dm_cabinet");
		Assert.True(cabinet.IsCabinet);
		IDCTMAttribute name = Dctm.Items<IDCTMAttribute>(cabinet.GetAttributes(false)).Single(a => a.Name == "object_name");
		Assert.Equal(DCTM_OBJECT_ATTRIBUTE_TYPE.STRING, name.Type);
		Assert.Contains(DCTM_SEARCH_CONDITION.BEGINS_WITH, Dctm.Items<IDCTMSearchCondition>(name.SearchConditions).Select(c => c.SearchCondition));

		// A fresh repository reports the subtypes as not registered. After
		// RegisterFrameSpecifcTypes the searchable list grows from three types to seven.
		Assert.False(repo.AreFrameSpecificTypesRegsitered());
		repo.RegisterFrameSpecifcTypes();
		Assert.True(repo.AreFrameSpecificTypesRegsitered());
		Assert.Equal(7, repo.GetSearchableTypes(true).Count);
	}

	[Fact]
	public void FormatsFlagXml()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		List<IDCTMObjectFormat> formats = Dctm.Items<IDCTMObjectFormat>(repo.GetObjectFormats(true));
		Assert.True(formats.Single(f => f.Name == "xml").IsXML);
		Assert.False(formats.Single(f => f.Name == "crtext").IsXML);
		// Both flag values return the same number of formats.
		Assert.Equal(formats.Count, repo.GetObjectFormats(false).Count);
	}

	/// <summary>
	/// Adds the given expressions, in order, to one expression set joined by op. With a single
	/// expression the operator is still set.
	/// </summary>
	private static IDCTMSearchExpressionSet Set(DCTM_SEARCH_EXPRESSION_SET_OPERATOR op, params IDCTMSearchExpression[] expressions)
	{
		IDCTMSearchExpressions list = Dctm.Utils.CreateSearchExpressions();
		foreach (IDCTMSearchExpression e in expressions) list.Add(e);
		IDCTMSearchExpressionSet set = Dctm.Utils.CreateSearchExpressionSet(list);
		set.Operator = op;
		return set;
	}

	/// <summary>
	/// Finds the attribute by name on the type and picks the condition object from that attribute's
	/// own list. Single throws if either one is missing or appears twice.
	/// </summary>
	private static IDCTMPropertySearchExpression Prop(IDCTMType type, string attr, DCTM_SEARCH_CONDITION condition, IDCTMExpressionValue value)
	{
		IDCTMAttribute a = Dctm.Items<IDCTMAttribute>(type.GetAttributes(true)).Single(x => x.Name == attr);
		IDCTMSearchCondition c = Dctm.Items<IDCTMSearchCondition>(a.SearchConditions).Single(x => x.SearchCondition == condition);
		return Dctm.Utils.CreatePropertySearchExpression(a, c, value);
	}

	[Fact]
	public void SearchFindsByPropertyFullTextAndScopeInPages()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject books = repo.CreateCabinet("Books");
		// Four documents go into Books. Three of them start with ch, and only ch2.txt contains the
		// word quick. ch9.txt goes into another cabinet so that the scope can be tested.
		foreach (string n in new[] { "ch1.txt", "ch2.txt", "ch3.txt", "notes.txt" })
			books.CreateDocument(n, Dctm.TempFile(n, n == "ch2.txt" ? "the quick fox" : "text"), "crtext");
		repo.CreateCabinet("Other").CreateDocument("ch9.txt", Dctm.TempFile("ch9.txt", "text"), "crtext");
		IDCTMType document = Dctm.Items<IDCTMType>(repo.GetSearchableTypes(true)).Single(t => t.Name == "dm_document");

		IDCTMSearchParam param = Dctm.Utils.CreateSearchParam();
		param.Type = document;
		// A page size of 2 splits the three matches into a page of 2 and then a page of 1.
		param.ResultSetCount = 2;
		param.RootExpression = Set(DCTM_SEARCH_EXPRESSION_SET_OPERATOR.AND,
		                           Prop(document, "object_name", DCTM_SEARCH_CONDITION.BEGINS_WITH, Dctm.Utils.CreateSimpleExpressionValue("ch")));
		IDCTMCollection scopes = Dctm.Utils.CreateDCTMCollection();
		IDCTMSearchScope scope = Dctm.Utils.CreateSearchScope();
		scope.LocationPath = "/Books";
		// Limiting the search to /Books keeps ch9.txt, which is in Other, out of the results.
		scope.SearchDescendents = true;
		scopes.Add(scope);
		param.SearchScopes = scopes;
		IDCTMSearchResult result = repo.Search(param);
		List<string> found = new List<string>();
		int pages = 0;
		// Each read of Next consumes a page, and MoreResults becomes false once all pages are
		// read. With 3 hits and a page size of 2 the loop runs twice.
		while (result.MoreResults)
		{
			found.AddRange(Dctm.Names(result.Next));
			pages++;
		}
		Assert.Equal(new[] { "ch1.txt", "ch2.txt", "ch3.txt" }, found);
		Assert.Equal(2, pages);

		IDCTMSimpleExpressionValueList names = Dctm.Utils.CreateSimpleExpressionValueList();
		names.Add("notes.txt");
		// The fresh param has no type and no scope. The OR joins a full-text match on quick, which
		// finds ch2.txt, with an IN list on object_name, which finds notes.txt. A single read of
		// Next returns both.
		param = Dctm.Utils.CreateSearchParam();
		param.RootExpression = Set(DCTM_SEARCH_EXPRESSION_SET_OPERATOR.OR, Dctm.Utils.CreateFullTextSearchExpression("quick"),
		                           Prop(document, "object_name", DCTM_SEARCH_CONDITION.IN, names));
		Assert.Equal(new[] { "ch2.txt", "notes.txt" }, Dctm.Names(repo.Search(param).Next));
	}

	[Fact]
	public void SearchWithoutTypeLoadsACabinetsPrivateFlag()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject cabinet = repo.CreateCabinet("Mine");
		cabinet.UpdateAttributes(Dctm.Pairs(Dctm.Pair(cabinet, "is_private", true)));
		// The attribute comes from the dm_cabinet type, but param.Type is left unset, so the
		// search itself runs without a type.
		IDCTMType any = Dctm.Items<IDCTMType>(repo.GetTypes(true)).Single(t => t.Name == "dm_cabinet");
		IDCTMSearchParam param = Dctm.Utils.CreateSearchParam();
		param.RootExpression = Set(DCTM_SEARCH_EXPRESSION_SET_OPERATOR.AND,
		                           Prop(any, "object_name", DCTM_SEARCH_CONDITION.EQUAL, Dctm.Utils.CreateSimpleExpressionValue("Mine")));
		IDCTMObject hit = Dctm.Items<IDCTMObject>(repo.Search(param).Next).Single();
		// The private flag set before the search is loaded onto the hit as the boolean true.
		Assert.Equal(true, hit.GetAttributeValuePair("is_private").Value);
	}

	[Fact]
	public void DqlQueriesPageThroughAllRowsAndFailWithTheServersMessage()
	{
		IDCTMRepository repo = Dctm.Connect(Dctm.NewUrl());
		IDCTMObject cabinet = repo.CreateCabinet("Many");
		for (int i = 0; i < 1100; i++) cabinet.CreateFolder("f" + i);
		// Every one of the 1100 rows must come back, not just a first page of them. Because of the
		// order by on object_name, f0 is first.
		IDCTMObjects all = repo.ExecuteDQLQuery("select r_object_id, object_name, r_object_type from dm_folder where r_object_type='dm_folder' order by object_name");
		Assert.Equal(1100, all.Count);
		Assert.Equal("f0", Dctm.Items<IDCTMObject>(all)[0].Name);
		// GetChildren(true) on the cabinet also returns all 1100 folders.
		Assert.Equal(1100, cabinet.GetChildren(true).Count);

		// The refused statement raises exactly System.Exception, since Assert.Throws matches the
		// exact type, and its message is not empty.
		Assert.NotEmpty(Assert.Throws<Exception>(() => repo.ExecuteDQLQuery("DELETE dm_document OBJECTS")).Message);
	}
}

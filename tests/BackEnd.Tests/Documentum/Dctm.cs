/*
 * Shared helpers for the test classes. They make per-test server URLs and temporary source files,
 * open connections, and turn the connector's untyped collections into typed lists. Attr and Pair
 * find an attribute definition by name among an object's displayable attributes, so any attribute
 * a test writes must be displayable on that object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Adobe.FM.Documentum.Connector;

/// <summary>Connects part 001 as the host does, each test to a fresh in-memory server of its own.</summary>
internal static class Dctm
{
	/// <summary>
	/// One utilities instance is the factory for preferences, collections, pairs, components and
	/// search parts in all the tests.
	/// </summary>
	internal static readonly IDCTMUtils Utils = new DCTMUtils();

	/// <summary>
	/// A new GUID as the last path segment gives each call a distinct URL. Later calls with the
	/// same URL reach the same repository.
	/// </summary>
	internal static string NewUrl() { return "http://127.0.0.1/dfs/" + Guid.NewGuid().ToString("N"); }

	internal static IDCTMRepository Connect(string url, string user = "alice", IDCTMRepositoryPreference pref = null)
	{
		// A preference passed in by the caller is reused and its DFSUrl overwritten. Every
		// connection uses the repository name docbase and the password pw.
		pref = pref ?? Utils.CreateRepositoryPreference();
		pref.DFSUrl = url;
		return new DCTMRepositoryNamespace().GetRepository("docbase", user, "pw", pref);
	}

	internal static string TempFile(string name, string text)
	{
		// Each file gets its own GUID folder, so many tests can use the same file name without
		// clashing.
		string dir = Path.Combine(Path.GetTempPath(), "dctm-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string path = Path.Combine(dir, name);
		File.WriteAllText(path, text);
		return path;
	}

	internal static List<T> Items<T>(IDCTMCollection c)
	{
		List<T> items = new List<T>();
		// foreach casts each element to T, so an element of another type throws
		// InvalidCastException.
		foreach (T item in c) items.Add(item);
		return items;
	}

	internal static List<string> Names(IDCTMCollection c) { return Items<IDCTMObject>(c).Select(o => o.Name).ToList(); }

	/// <summary>
	/// First throws InvalidOperationException when no displayable attribute has the given name.
	/// </summary>
	internal static IDCTMAttribute Attr(IDCTMObject o, string name) { return Items<IDCTMAttribute>(o.GetDisplayableAttributes()).First(a => a.Name == name); }

	internal static IDCTMAttributeValuePairs Pairs(params IDCTMAttributeValuePair[] pairs)
	{
		IDCTMAttributeValuePairs result = Utils.CreateAttributeValuePairs();
		foreach (IDCTMAttributeValuePair p in pairs) result.Add(p);
		return result;
	}

	internal static IDCTMAttributeValuePair Pair(IDCTMObject o, string name, object value) { return Utils.CreateAttributeValuePair(Attr(o, name), value); }
}

// Part 001: does what the native host does to start the Documentum connector, then runs the calls.
using System;
using Adobe.FM.Documentum.Connector;

internal static class Documentum
{
	internal static int Run(string[] args)
	{
		if (args.Length != 6)
		{
			Console.Error.WriteLine("usage: Host.exe dctm <dfs url> <repository> <user> <password> <local file>");
			return 2;
		}
		IDCTMUtils utils = new DCTMUtils();
		IDCTMRepositoryPreference pref = utils.CreateRepositoryPreference();
		pref.DFSUrl = args[1];
		IDCTMRepository repo = new DCTMRepositoryNamespace().GetRepository(args[2], args[3], args[4], pref);
		Console.WriteLine("connected to {0} as {1}", args[2], repo.ConnectedUser.Name);

		IDCTMObject cabinet = repo.CreateCabinet("Host");
		IDCTMObject doc = cabinet.CreateDocument(System.IO.Path.GetFileName(args[5]), args[5], "crtext");
		Console.WriteLine("created {0} in /{1}", doc.Id, cabinet.Name);
		foreach (IDCTMObject child in cabinet.GetChildren(true))
			Console.WriteLine("{0}\t{1}\t{2}", child.Name, child.Id, child.Format);
		return 0;
	}
}

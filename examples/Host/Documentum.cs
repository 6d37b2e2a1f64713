// Part 001: does what the native host does to start the Documentum connector, then runs the calls.
using System;
using Adobe.FM.Documentum.Connector;

internal static class Documentum
{
	internal static int Run(string[] args)
	{
		if (args.Length != 6)
		{
			Console.Error.WriteLine("usage: Host.exe documentum <dfs url> <repository> <user> <password> <local file>");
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

		Console.WriteLine("checked out to {0} by {1}", doc.CheckOut(utils.CreateCheckOutParam()), doc.Checked_Out_By);
		IDCTMCheckInParam checkIn = utils.CreateCheckInParam();
		checkIn.Versioning_Strategy = DCTM_VERSIONING_STRATEGY.NEXT_MAJOR;
		checkIn.MakeCurrent = true;
		doc.CheckIn(checkIn);
		Console.WriteLine("checked in as {0}", doc.Id);
		foreach (IDCTMObject version in doc.GetAllVersions())
		{
			System.Collections.Generic.List<string> labels = new System.Collections.Generic.List<string>();
			foreach (string label in version.VersionLabel) labels.Add(label);
			Console.WriteLine("{0}\t{1}", version.Id, string.Join(",", labels));
		}
		return 0;
	}
}

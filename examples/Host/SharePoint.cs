// Starts part 002 as the host does: new SPRepository(...) against a running SharePoint server
// (the stand-in: stubs/SharePointServer), then prints the root and its children two levels down.
using System;
using Adobe.FM.SharePoint.Connector;

internal static class SharePoint
{
	public static int Run(string[] args)
	{
		if (args.Length < 5)
		{
			Console.Error.WriteLine("usage: Host.exe sharepoint <site url> <user> <password> <domain> [<local file>]");
			return 2;
		}
		ISPUtils utils = new SPUtils();
		ISPRepositoryPreference pref = utils.CreateRepositoryPreference();
		ISPRepository repository = new SPRepository("Host", args[1], args[2], args[3], args[4], pref);
		if (repository.LastSPError != null)
		{
			Console.WriteLine("login: " + repository.LastSPError.ErrorCode + " " + repository.LastSPError.SP_Description);
			return 1;
		}
		Console.WriteLine("logged in as " + repository.UserDisplayName + ", cache " + pref.RepositoryLocation);
		ISPObject root = repository.GetRepositoryRoot();
		Print(root, 0, 2);
		return 0;
	}

	private static void Print(ISPObject obj, int depth, int levels)
	{
		Console.WriteLine(new string(' ', depth * 2) + obj.ObjectType + " " + obj.Title + " <" + obj.Url + ">" + (obj.IsCheckedOut ? " checked out by " + obj.Checked_Out_By : ""));
		if (depth == levels || obj.ObjectType == SP_OBJECT_TYPE.SIMPLE_DOCUMENT)
		{
			return;
		}
		ISPObjects children = obj.GetChildrenObjects();
		if (children != null)
		{
			foreach (ISPObject child in children)
			{
				Print(child, depth + 1, levels);
			}
		}
	}
}

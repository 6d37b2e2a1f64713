// Starts part 002 as the host does: new SPRepository(...) against a running SharePoint server
// (the stand-in: stubs/SharePointServer), then prints the root and its children two levels down.
// With a local file: uploads it to the first library, checks it out, checks it in as major and
// prints its versions.
using System;
using Adobe.FM.SharePoint.Connector;

internal static class SharePoint
{
	public static int Run(string[] args)
	{
		// Needs at least five arguments. A sixth, the local file, adds the upload and versioning
		// steps after the listing, and any arguments beyond it are ignored.
		if (args.Length < 5)
		{
			Console.Error.WriteLine("usage: Host.exe sharepoint <site url> <user> <password> <domain> [<local file>]");
			return 2;
		}
		ISPUtils utils = new SPUtils();
		ISPRepositoryPreference pref = utils.CreateRepositoryPreference();
		ISPRepository repository = new SPRepository("Host", args[1], args[2], args[3], args[4], pref);
		// A failed login is read from LastSPError after construction. When it is set, its code and
		// description are printed and the run returns 1.
		if (repository.LastSPError != null)
		{
			Console.WriteLine("login: " + repository.LastSPError.ErrorCode + " " + repository.LastSPError.SP_Description);
			return 1;
		}
		Console.WriteLine("logged in as " + repository.UserDisplayName + ", cache " + pref.RepositoryLocation);
		ISPObject root = repository.GetRepositoryRoot();
		Print(root, 0, 2);
		return args.Length > 5 ? UploadAndVersion(utils, root, args[5]) : 0;
	}

	private static int UploadAndVersion(ISPUtils utils, ISPObject root, string localFile)
	{
		ISPObject library = null;
		// Takes the first child of the root with type LIST as the upload target; later lists are
		// skipped by the null test.
		foreach (ISPObject child in root.GetChildrenObjects())
		{
			if (library == null && child.ObjectType == SP_OBJECT_TYPE.LIST)
			{
				library = child;
			}
		}
		ISPUploadParam upload = utils.CreateUploadParam();
		upload.FilePath = System.IO.Path.GetFullPath(localFile);
		Console.WriteLine("upload to " + library.Url + ": " + library.Upload(upload).ErrorCode);
		// Finds the uploaded file again by joining the library's ServerPath and the local file
		// name, so a.txt uploaded to a library at /Docs is looked up as /Docs/a.txt.
		ISPObject file = root.Repository.GetObjectOnRepPath(library.ServerPath + "/" + System.IO.Path.GetFileName(localFile));
		// Operands are evaluated left to right, so LocalPath is read only after Checkout has run.
		Console.WriteLine("check out: " + file.Checkout(utils.CreateCheckOutParam()).Error.ErrorCode + ", local copy " + file.LocalPath);
		ISPCheckInParam checkin = utils.CreateCheckInParam();
		checkin.Versioning_Strategy = SP_VERSIONING_STRATEGY.NEXT_MAJOR;
		checkin.Comment = "checked in by the host example";
		Console.WriteLine("check in as major: " + file.Checkin(checkin).Error.ErrorCode);
		foreach (SPObject version in file.ShowVersions().Objects)
		{
			Console.WriteLine("  version " + version.Version.CurrentVersion + (version.IsLatestVersion ? " (current)" : "") + " by " + version.Editor + ", " + version.Version.Size + " bytes: " + version.CheckinComment);
		}
		return 0;
	}

	private static void Print(ISPObject obj, int depth, int levels)
	{
		Console.WriteLine(new string(' ', depth * 2) + obj.ObjectType + " " + obj.Title + " <" + obj.Url + ">" + (obj.IsCheckedOut ? " checked out by " + obj.Checked_Out_By : ""));
		// Recursion stops at the level limit or at a SIMPLE_DOCUMENT, and a null child list also
		// ends it. With levels 2, the root, its children and its grandchildren are printed,
		// indented two spaces per level.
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

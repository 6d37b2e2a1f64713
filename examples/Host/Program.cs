// Does what the native host does to start a part, then runs the calls that the part's issue names and prints what comes back.
using System;
using System.Linq;

internal static class Program
{
	private static int Main(string[] args)
	{
		switch (args.Length > 0 ? args[0] : "")
		{
			case "encrypt" when args.Length == 2:
				EncriptAndDecript.getInstance();
				byte[] bytes = EncriptAndDecript.encrypt(args[1]);
				Console.WriteLine(BitConverter.ToString(bytes).Replace("-", ""));
				Console.WriteLine(EncriptAndDecript.decrypt(bytes));
				return 0;
			case "documentum": return Documentum.Run(args);
			case "xslt":
				return Xslt.Run(args);
			case "cq":
				return CQ.Run(args);
			case "cq-test":
				CQ.Environment();
				CQConnectorTest.main(args.Skip(1).ToArray());
				return 0;
			case "wpf": return Wpf.Run(args);
			case "sharepoint": return SharePoint.Run(args);
			default:
				Console.Error.WriteLine("usage: Host.exe encrypt <text> | documentum <dfs url> <repository> <user> <password> <local file> | wpf [assembly...] | xslt <transformer class> <in.xml> <style.xsl or \"\"> <out> [name value]... | sharepoint <site url> <user> <password> <domain> [<local file>] | cq <server url> <user> <password> <workspace> <user area> | cq-test [arg...]");
				return 2;
		}
	}
}

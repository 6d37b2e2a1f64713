// Part 003 as the host starts it: settings, a CQConnectorInterface session against a running server, then the calls
// issues 8 and 9 name (browse the root, download one file, check it out, change it, check it in) and what they give back.
using System;
using System.IO;
using System.Xml;

internal static class CQ
{
	// The host gives %APPDATA% and %TEMP% (the connector's log, CRX.xml); here they default to the temp folder.
	internal static void Environment()
	{
		foreach (string name in new[] { "TEMP", "APPDATA" })
		{
			if (string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable(name)))
			{
				System.Environment.SetEnvironmentVariable(name, Path.GetTempPath().TrimEnd('/', '\\'));
			}
		}
	}

	internal static int Run(string[] args)
	{
		if (args.Length != 6)
		{
			Console.Error.WriteLine("usage: Host.exe cq <server url> <user> <password> <workspace> <user area>");
			return 2;
		}
		Environment();
		Directory.CreateDirectory(args[5]);
		CQConnectorUtil.GetDefaultUserArea();
		CQConnectorUtil.SetNodeIsLockedMessage(" is checked out by another user");
		CQConnectorUtil.SetNodeNameHasInvalidCharsMsg("name has characters the repository does not allow");
		var cq = new CQConnectorInterface();
		const string session = "cq";
		Console.WriteLine("server running: " + cq.CheckIfServerIsRunning(args[1]));
		if (!cq.CreateCRXSession(session, args[1], args[2], args[3], args[4], args[5]))
		{
			Console.WriteLine("login failed: " + cq.GetTaskMessage());
			return 1;
		}
		Console.WriteLine("root: " + cq.GetRootNode(session));
		string file = null;
		var folders = new System.Collections.Generic.Queue<string>();
		folders.Enqueue("/");
		while (file == null && folders.Count > 0)
		{
			string folder = folders.Dequeue();
			string xml = cq.GetChildrenNode(session, folder);
			if (xml == null)
			{
				continue;
			}
			var doc = new XmlDocument();
			doc.Load(xml);
			if (folder == "/")
			{
				Console.WriteLine(File.ReadAllText(xml));
			}
			foreach (XmlElement node in doc.SelectNodes("/root/node"))
			{
				if (node.GetAttribute("filetype") != "folder")
				{
					file = file ?? node.GetAttribute("serverpath");
				}
				else if (!node.GetAttribute("serverpath").StartsWith("/jcr:system"))
				{
					folders.Enqueue(node.GetAttribute("serverpath"));
				}
			}
		}
		if (file == null)
		{
			Console.WriteLine("no file on the server");
			return 1;
		}
		Console.WriteLine("download " + file + ": " + cq.CRXNodeDownload(session, file));

		// Issue 9: check the file out, change it, check it in with a version label, show its state.
		string local = cq.CRXNodeCheckout(session, file, true);
		Console.WriteLine("check out: " + (local ?? "failed: " + cq.GetMissingFileList() + cq.GetTaskMessage()));
		if (local != null)
		{
			Console.WriteLine(State(cq, session, file));
			File.AppendAllText(local, "changed by the host at " + DateTime.Now + "\n");
			string job = Path.Combine(Path.GetTempPath(), "cq-checkin.xml");
			new XmlDocument { InnerXml = "<nodes><node>" + System.Security.SecurityElement.Escape(local) + "</node></nodes>" }.Save(job);
			Console.WriteLine("check in with label host-1: " + cq.CRXNodeCheckin(session, job, "host-1") + cq.GetMissingFileList());
			Console.WriteLine(State(cq, session, file));
		}
		cq.CRXSessionLogout(session);
		return 0;
	}

	private static string State(CQConnectorInterface cq, string session, string file)
	{
		var doc = new XmlDocument();
		doc.Load(cq.GetChildrenNode(session, file.Substring(0, file.LastIndexOf('/'))));
		return ((XmlElement)doc.SelectSingleNode("/root/node[@serverpath='" + file + "']")).OuterXml;
	}
}

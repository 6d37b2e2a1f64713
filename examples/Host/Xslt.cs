// Parts 005/012 as the host starts them: XSLTManagedLayer.GetInstance(), SetTransformer, then TransformXMLFile with host
// strings and a host list of stylesheet parameters. The host's messages appear on standard error.
using System;

internal static class Xslt
{
	// args: xslt <transformer class> <in.xml> <style.xsl or ""> <out> [name value]...
	internal static unsafe int Run(string[] args)
	{
		if (args.Length < 5 || args.Length % 2 == 0)
		{
			Console.Error.WriteLine("usage: Host.exe xslt <transformer class> <in.xml> <style.xsl or \"\"> <out> [name value]...");
			return 2;
		}
		FMXSLT.XSLTManagedLayer layer = FMXSLT.XSLTManagedLayer.GetInstance();
		byte*[] fm = new byte*[4];
		for (int i = 0; i < 4; i++)
		{
			fm[i] = Module1.ManagedStringToFmString(args[i + 1]);
		}
		string[] parameters = new string[args.Length - 5];
		Array.Copy(args, 5, parameters, 0, parameters.Length);
		_masterListT* list = Module1.NewStringList(parameters);
		bool set = layer.SetTransformer(fm[0]);
		bool done = layer.TransformXMLFile(fm[1], fm[2], fm[3], list);
		Console.WriteLine("SetTransformer: " + set);
		Console.WriteLine("TransformXMLFile: " + done);
		Module1.FreeStringList(list);
		foreach (byte* s in fm)
		{
			Module1.F_Free(s);
		}
		return done ? 0 : 1;
	}
}

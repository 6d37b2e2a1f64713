// Stand-in for a SharePoint server, run on its own: SharePointServer.exe <port> [--web "/url=Title"]... [--lib "/web/Lib[=PictureLibrary]"]... [--user "DOM\name:password[:Display Name]"]...
using System;
using System.Linq;
using System.Threading;

namespace SharePointStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: SharePointServer.exe <port> [--web \"/url=Title\"]... [--lib \"/web/Lib[=PictureLibrary]\"]... [--user \"DOM\\name:password[:Display Name]\"]...");
                return 2;
            }
            var server = new SharePointServer(args.Skip(1).ToArray());
            server.Start(int.Parse(args[0]));
            Console.WriteLine("SharePoint stand-in listening on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

/*
 * Console entry point that opens a CRX session from fixed connection values and, only if that
 * succeeds, adds a version label to one path and locks another, printing the stack trace of any
 * exception.
 */
using System;

public class CQConnectorTest : java.lang.Object
{

    public CQConnectorTest()
    {
    }

    public static void main(String[] args)
    {
        string[] vars;
        CQConnectorInterface inf;
        bool connected;
        try
        {
            vars = new String[] {
        "aem", "http://dev-server.example:4502/crx/server",  "admin",  "<password>",  "crx.default"};
            inf = new CQConnectorInterface();
            // The first value is passed again to each later call, tying those calls to the session
            // opened here.
            connected = inf.CreateCRXSession(vars[0], vars[1], vars[2], vars[3], vars[4], "");
            if (connected)
            {
                inf.addVersionLabel(vars[0], "/content/dam/Test/TODO.txt", "AA");
                inf.LockNode(vars[0], "/content/dam/samples/hierarchy/concepts/garageconceptsoverview.xml");
            }
        }
        catch (Exception x)
        {
            System.Console.WriteLine(x.StackTrace);
        }
    }
}

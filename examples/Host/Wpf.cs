// Part 004: what the native host does before any WPF part loads (WpfContainer.Init), then loads by name
// each assembly that WpfContainer carries (or the names given) and prints where it came from.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

internal static class Wpf
{
    internal static int Run(string[] args)
    {
        WpfContainer.WpfContainer.Init();
        string[] names = args.Length > 1 ? args.Skip(1).ToArray()
            : typeof(WpfContainer.WpfContainer).Assembly.GetManifestResourceNames()
                .Select(r => r.Substring("WpfContainer.".Length, r.Length - "WpfContainer.".Length - ".dll".Length)).ToArray();
        int failed = 0;
        foreach (string name in names)
        {
            try
            {
                Assembly assembly = Assembly.Load(name);
                Console.WriteLine(assembly.FullName + ": " + (assembly.Location == "" ? "embedded resource WpfContainer." + name + ".dll" : assembly.Location));
            }
            catch (FileNotFoundException e)
            {
                Console.WriteLine(name + ": " + e.Message);
                failed++;
            }
        }
        return failed == 0 ? 0 : 1;
    }
}

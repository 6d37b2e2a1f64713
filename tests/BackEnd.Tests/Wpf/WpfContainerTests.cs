/*
 * Checks that WpfContainer.Init lets FMWpfControls load by name with no DLL beside the test
 * binaries, while an unknown name still fails to load.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

public class WpfContainerTests
{
    [Fact]
    public void InitLoadsEmbeddedAssemblyNotOnDiskAndNoUnknownOne()
    {
        Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FMWpfControls.dll")));

        WpfContainer.WpfContainer.Init();

        Assembly controls = Assembly.Load("FMWpfControls");
        // An empty Location means the assembly was loaded from bytes, not from a file.
        Assert.Equal("", controls.Location);
        Assert.Contains("FMWpfControls.Resources_QuickCatalog.resources", controls.GetManifestResourceNames());
        Assert.Throws<FileNotFoundException>(() => Assembly.Load("NoSuchWpfPart"));
    }
}

/*
 * Each test writes its XML and stylesheets into a temp folder of its own, picks a transformer
 * factory class, then runs Transform. Transform turns the paths and a flat name/value list into
 * host strings, captures standard error for the length of the call and frees them afterwards. The
 * transformer choice stays with the object GetInstance returns, so it carries into later Transform
 * calls. Results are judged by the done flag, the output file and the captured text.
 */
using System;
using System.IO;
using FMXSLT;
using Xunit;

// Parts 005/012 as the host calls them: XSLTManagedLayer with host strings and lists; the host's messages are read from standard error.
public unsafe class XsltTests : IDisposable
{
	private const string Saxon = "net.sf.saxon.TransformerFactoryImpl";
	/// <summary>
	/// Bodies go to string.Format as an argument, not as the format, so braces in a body such as
	/// {$who} pass through unchanged.
	/// </summary>
	private const string Stylesheet = "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>{0}</xsl:stylesheet>";
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own folder; the constructor
	/// adds "sub" for the relative href tests.
	/// </summary>
	private readonly string dir = Path.Combine(Path.GetTempPath(), "xslt-" + Guid.NewGuid().ToString("N"));

	public XsltTests()
	{
		Directory.CreateDirectory(Path.Combine(dir, "sub"));
	}

	public void Dispose()
	{
		Directory.Delete(dir, true);
	}

	private string Write(string name, string text)
	{
		string path = Path.Combine(dir, name);
		File.WriteAllText(path, text);
		return path;
	}

	private string Xsl(string name, string body)
	{
		return Write(name, string.Format(Stylesheet, body));
	}

	private static bool SetTransformer(string factoryClass)
	{
		byte* fm = Module1.ManagedStringToFmString(factoryClass);
		bool set = XSLTManagedLayer.GetInstance().SetTransformer(fm);
		Module1.F_Free(fm);
		return set;
	}

	// Runs TransformXMLFile and returns what the host showed.
	private static string Transform(out bool done, string xml, string xsl, string output, params string[] parameters)
	{
		// The original writer is kept so the finally block can restore it even when
		// TransformXMLFile throws; the four host allocations are freed there too.
		TextWriter stderr = Console.Error;
		StringWriter host = new StringWriter();
		byte* xmlFM = Module1.ManagedStringToFmString(xml), xslFM = Module1.ManagedStringToFmString(xsl), outFM = Module1.ManagedStringToFmString(output);
		// Parameters are flat pairs, so "who", "me", "skipped", "" gives two names with their
		// values.
		_masterListT* list = Module1.NewStringList(parameters);
		Console.SetError(host);
		try
		{
			done = XSLTManagedLayer.GetInstance().TransformXMLFile(xmlFM, xslFM, outFM, list);
		}
		finally
		{
			Console.SetError(stderr);
			Module1.FreeStringList(list);
			Module1.F_Free(xmlFM);
			Module1.F_Free(xslFM);
			Module1.F_Free(outFM);
		}
		return host.ToString();
	}

	[Fact]
	public void ChosenTransformerTransformsAndAnUnknownOneFailsTheNextTransform()
	{
		string xml = Write("in.xml", "<doc>x</doc>"), xsl = Xsl("s.xsl", "<xsl:template match='/'><r><xsl:value-of select='doc'/></r></xsl:template>"), output = Path.Combine(dir, "out.xml");
		Assert.True(SetTransformer("org.apache.xalan.processor.TransformerFactoryImpl"));
		Transform(out bool done, xml, xsl, output);
		Assert.True(done && File.Exists(output));

		// Its result isn't checked; the failure shows on the next Transform, which must also
		// remove the out.xml that the first run left.
		SetTransformer("com.example.NoSuchTransformerFactory");
		string host = Transform(out done, xml, xsl, output);
		Assert.False(done);
		Assert.False(File.Exists(output));
		Assert.Contains("Failed to initialize: javax.xml.transform.TransformerFactory", host);
	}

	[Fact]
	public void ClassPathEntriesGoFirstWithThePathSeparator()
	{
		byte* fm = Module1.ManagedStringToFmString("a.jar;b.jar");
		XSLTManagedLayer.GetInstance().SetClassPath(fm);
		Module1.F_Free(fm);
		// The host gives entries split by ';', and the assertion expects them joined by
		// Path.PathSeparator (':' outside Windows), each followed by it, at the start of
		// java.class.path.
		Assert.StartsWith("a.jar" + Path.PathSeparator + "b.jar" + Path.PathSeparator, java.lang.System.getProperty("java.class.path"));
	}

	[Fact]
	public void TransformWritesTheOutputWithTheStylesheetParameters()
	{
		string xml = Write("in.xml", "<doc><item>one</item><item>two</item></doc>");
		string xsl = Xsl("s.xsl", "<xsl:param name='who' select=\"'nobody'\"/><xsl:param name='skipped' select=\"'default'\"/>"
			+ "<xsl:template match='/'><r who='{$who}' skipped='{$skipped}'><xsl:for-each select='//item'><i><xsl:value-of select='.'/></i></xsl:for-each></r></xsl:template>");
		SetTransformer(Saxon);
		// The empty value for skipped leaves the stylesheet default, giving skipped="default",
		// while "me" overrides "nobody".
		Transform(out bool done, xml, xsl, Path.Combine(dir, "out.xml"), "who", "me", "skipped", "");
		Assert.True(done);
		Assert.Contains("<r who=\"me\" skipped=\"default\"><i>one</i><i>two</i></r>", File.ReadAllText(Path.Combine(dir, "out.xml")));
	}

	[Fact]
	public void ABrokenStylesheetOrInputFailsRemovesTheOutputAndTellsTheHost()
	{
		string xml = Write("in.xml", "<doc/>"), output = Path.Combine(dir, "out.xml");
		string xsl = Xsl("s.xsl", "<xsl:template match='/'><xsl:value-of select='(('/></xsl:template>");
		SetTransformer(Saxon);
		string host = Transform(out bool done, xml, xsl, output);
		Assert.False(done);
		Assert.False(File.Exists(output));
		Assert.Contains("Fatal error: ", host);
		Assert.Contains("(file:" + xsl + ", line 1,", host);

		xsl = Xsl("open.xsl", "<xsl:template match='/'>\n<r></xsl:template>");
		host = Transform(out done, xml, xsl, output);
		Assert.False(done);
		Assert.False(File.Exists(output));
		Assert.Contains("Fatal error: The 'r' start tag on line 2", host);
		Assert.Contains("(file:" + xsl + ", line 2,", host);

		string bad = Write("bad.xml", "<doc>\n<a></doc>");
		host = Transform(out done, bad, Xsl("ok.xsl", "<xsl:template match='/'><r/></xsl:template>"), output);
		Assert.False(done);
		Assert.False(File.Exists(output));
		Assert.Contains("(file:" + bad + ", line 2,", host);
	}

	[Fact]
	public void WithoutAStylesheetTheInputsStylesheetInstructionNamesIt()
	{
		Xsl("sub/pi.xsl", "<xsl:template match='/'><count><xsl:value-of select='count(//item)'/></count></xsl:template>");
		// The first instruction is text/css and is passed over; the text/xsl one resolves
		// sub/pi.xsl beside in.xml, which counts two items.
		string xml = Write("in.xml", "<?xml-stylesheet type='text/css' href='nothing.css'?><?xml-stylesheet type='text/xsl' href='sub/pi.xsl'?><doc><item/><item/></doc>");
		SetTransformer(Saxon);
		Transform(out bool done, xml, "", Path.Combine(dir, "out.xml"));
		Assert.True(done);
		Assert.Contains("<count>2</count>", File.ReadAllText(Path.Combine(dir, "out.xml")));
	}

	[Fact]
	public void EntitiesIncludesAndDocumentsAreReadFromThePathsTheHostGives()
	{
		Write("chap.xml", "<b>chapter</b>");
		Write("other.xml", "<o>other</o>");
		// document('../other.xml') resolves against sub/inc.xsl, so it reads other.xml in the test
		// folder, as the second "Start of document" check confirms.
		Xsl("sub/inc.xsl", "<xsl:template match='b'><c><xsl:value-of select=\"document('../other.xml')/o\"/></c></xsl:template>");
		string xml = Write("in.xml", "<!DOCTYPE doc [<!ENTITY chap SYSTEM 'chap.xml'>]><doc>&chap;</doc>");
		string xsl = Xsl("s.xsl", "<xsl:include href='sub/inc.xsl'/><xsl:template match='/'><r><xsl:apply-templates select='doc/b'/></r></xsl:template>");
		SetTransformer(Saxon);
		string host = Transform(out bool done, xml, xsl, Path.Combine(dir, "out.xml"));
		Assert.True(done);
		Assert.Contains("<r><c>other</c></r>", File.ReadAllText(Path.Combine(dir, "out.xml")));
		Assert.Contains("Start of document: file:" + Path.Combine(dir, "sub/inc.xsl"), host);
		Assert.Contains("Start of document: file:" + Path.Combine(dir, "other.xml"), host);
	}

	[Fact]
	public void DocumentsAndStylesheetMessagesReachTheHost()
	{
		string xml = Write("in.xml", "<doc/>"), xsl = Xsl("s.xsl", "<xsl:template match='/'><xsl:message>hello host</xsl:message><r/></xsl:template>");
		SetTransformer(Saxon);
		string host = Transform(out bool done, xml, xsl, Path.Combine(dir, "out.xml"));
		Assert.True(done);
		Assert.Contains("Start of document: file:" + xml + Environment.NewLine + "End of document", host);
		// Text from xsl:message arrives as a Warning whose line and column are -1.
		Assert.Contains("Warning: hello host (file:" + xsl + ", line -1, column -1)", host);
	}
}

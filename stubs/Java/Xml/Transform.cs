// Stand-in for javax.xml.transform (with .sax and .stream) of IKVM's Java class library: one factory over System.Xml.Xsl's
// XslCompiledTransform (XSLT 1.0), given for the factory class names the callers use. SAXSources are parsed through their
// XMLReader into a document; includes, imports and document() go through the URIResolver; errors go to the ErrorListener.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using org.xml.sax;
using org.xml.sax.helpers;

namespace javax.xml.transform
{
	using javax.xml.transform.sax;
	using javax.xml.transform.stream;

	public interface Source
	{
		string getSystemId();
	}

	public interface Result
	{
	}

	public interface SourceLocator
	{
		string getPublicId();
		string getSystemId();
		int getLineNumber();
		int getColumnNumber();
	}

	public interface ErrorListener
	{
		void warning(TransformerException exception);
		void error(TransformerException exception);
		void fatalError(TransformerException exception);
	}

	public interface URIResolver
	{
		Source resolve(string href, string @base);
	}

	public class TransformerException : java.lang.Exception
	{
		private readonly SourceLocator locator;

		public TransformerException(string message) : base(message) { }

		// As Java: the message of a wrapped exception is its text (never null).
		public TransformerException(global::System.Exception e) : base(java.lang.Throwable.instancehelper_getMessage(e) ?? e.GetType().FullName, e) { }

		public TransformerException(string message, SourceLocator locator, global::System.Exception e) : base(message, e)
		{
			this.locator = locator;
		}

		public virtual SourceLocator getLocator() { return locator; }

		public virtual global::System.Exception getException() { return getCause(); }
	}

	public class TransformerConfigurationException : TransformerException
	{
		public TransformerConfigurationException(string message) : base(message) { }

		public TransformerConfigurationException(global::System.Exception e) : base(e) { }

		public TransformerConfigurationException(string message, SourceLocator locator, global::System.Exception e) : base(message, locator, e) { }
	}

	public class TransformerFactoryConfigurationError : java.lang.Error
	{
		public TransformerFactoryConfigurationError(string message) : base(message) { }
	}

	public abstract partial class TransformerFactory : java.lang.Object
	{
		// The class named by the system property javax.xml.transform.TransformerFactory, or the default one.
		public static TransformerFactory newInstance()
		{
			// Only the system property is read, and it only chooses between accepted names: both
			// accepted names give the same XSLT 1.0 factory here. Java instead loads and
			// instantiates the named class, and when the property is unset it also looks in
			// jaxp.properties and the service loader.
			string name = java.lang.System.getProperty("javax.xml.transform.TransformerFactory");
			if (name != null && global::System.Array.IndexOf(XslTransformerFactory.Names, name) < 0)
			{
				throw new TransformerFactoryConfigurationError("Provider " + name + " not found");
			}
			return new XslTransformerFactory();
		}

		public abstract void setErrorListener(ErrorListener listener);
		public abstract ErrorListener getErrorListener();
		public abstract void setURIResolver(URIResolver resolver);
		public abstract Transformer newTransformer(Source source);
		public abstract Source getAssociatedStylesheet(Source source, string media, string title, string charset);
	}

	public abstract partial class Transformer : java.lang.Object
	{
		public abstract void setErrorListener(ErrorListener listener);
		public abstract ErrorListener getErrorListener();
		public abstract void setParameter(string name, object value);
		public abstract void transform(Source xmlSource, Result outputTarget);
	}

	internal sealed class XslTransformerFactory : TransformerFactory
	{
		internal static readonly string[] Names = { "net.sf.saxon.TransformerFactoryImpl", "org.apache.xalan.processor.TransformerFactoryImpl" };

		private ErrorListener errorListener;
		private URIResolver uriResolver;

		public override void setErrorListener(ErrorListener listener) { errorListener = listener ?? throw new java.lang.IllegalArgumentException("ErrorListener"); }
		public override ErrorListener getErrorListener() { return errorListener; }
		public override void setURIResolver(URIResolver resolver) { uriResolver = resolver; }

		public override Transformer newTransformer(Source source)
		{
			XslCompiledTransform xslt = new XslCompiledTransform();
			SourceResolver resolver = new SourceResolver(uriResolver);
			try
			{
				using (XmlReader reader = SourceResolver.open(source))
				{
					try
					{
						xslt.Load(reader, new XsltSettings(true, false), resolver);
					}
					catch (global::System.ArgumentNullException) when (resolver.failed == null && !(source is SAXSource))
					{
						// Mono fails to word a parse error met while compiling: the stream is read again for the parser's own error.
						using (XmlReader check = SourceResolver.open(source)) while (check.Read()) { }
						throw;
					}
				}
			}
			catch (global::System.Exception e) when (Located.failure(e) || resolver.failed != null)
			{
				// Mono fails to wrap what an include could not read (an ArgumentNullException): that failure is told instead.
				throw Located.report(e is XsltException x ? new TransformerConfigurationException(x.Message, Located.of(x.SourceUri, x.LineNumber, x.LinePosition), e)
					: e is XmlException p ? new TransformerConfigurationException(p.Message, Located.of(p.SourceUri, p.LineNumber, p.LinePosition), e)
					: new TransformerConfigurationException(resolver.failed ?? e), errorListener);
			}
			return new XslTransformer(xslt, uriResolver, errorListener, source.getSystemId());
		}

		// The href of the first <?xml-stylesheet?> before the root element whose type is XSLT and whose media and title
		// match, resolved against the source (through the URIResolver when set).
		public override Source getAssociatedStylesheet(Source source, string media, string title, string charset)
		{
			SAXSource sax = source as SAXSource ?? new SAXSource(null, new InputSource(source.getSystemId()));
			StylesheetFinder finder = new StylesheetFinder(media, title);
			XMLReader reader = sax.getXMLReader() ?? new XmlReaderParser(true);
			reader.setContentHandler(finder);
			try
			{
				reader.parse(sax.getInputSource());
			}
			catch (StylesheetFinder.Found)
			{
			}
			catch (global::System.Exception e) when (e is SAXException || e is java.io.IOException)
			{
				throw new TransformerConfigurationException(e);
			}
			if (finder.href == null)
			{
				throw new TransformerConfigurationException("No <?xml-stylesheet?> instruction for an XSLT stylesheet found in " + source.getSystemId());
			}
			return uriResolver?.resolve(finder.href, source.getSystemId())
				?? new StreamSource(java.net.URI.fromDotNet(new global::System.Uri(java.net.URI.toDotNet(source.getSystemId()), finder.href)));
		}
	}

	internal sealed class XslTransformer : Transformer
	{
		private readonly XslCompiledTransform xslt;
		private readonly URIResolver uriResolver;
		private readonly string stylesheetId;
		private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		private ErrorListener errorListener;

		internal XslTransformer(XslCompiledTransform xslt, URIResolver uriResolver, ErrorListener errorListener, string stylesheetId)
		{
			this.xslt = xslt;
			this.uriResolver = uriResolver;
			this.errorListener = errorListener;
			this.stylesheetId = stylesheetId;
		}

		public override void setErrorListener(ErrorListener listener) { errorListener = listener ?? throw new java.lang.IllegalArgumentException("ErrorListener"); }
		public override ErrorListener getErrorListener() { return errorListener; }

		// A name is "local" or "{uri}local".
		public override void setParameter(string name, object value)
		{
			parameters[name ?? throw new java.lang.NullPointerException()] = value ?? throw new java.lang.IllegalArgumentException("value");
		}

		// xsl:message is a warning located in the stylesheet (line unknown); a failure is a fatal error.
		public override void transform(Source xmlSource, Result outputTarget)
		{
			XsltArgumentList args = new XsltArgumentList();
			foreach (KeyValuePair<string, object> p in parameters)
			{
				Match m = Regex.Match(p.Key, "^(?:\\{(.*)\\})?(.*)$");
				// Every parameter value reaches the stylesheet as the string from its ToString().
				// Java processors instead hand numbers and booleans to the stylesheet with their
				// XPath types.
				args.AddParam(m.Groups[2].Value, m.Groups[1].Value, p.Value.ToString());
			}
			string said = null;
			args.XsltMessageEncountered += (sender, e) => errorListener?.warning(new TransformerException(said = e.Message, new Located(null, stylesheetId, -1, -1), null));
			// Only a StreamResult built on a Writer can be written to here. Any other Result gives
			// an InvalidCastException, and a StreamResult made from a File has no writer to write
			// to. Java's transform also accepts DOM and SAX results, files and output streams.
			java.io.Writer writer = ((StreamResult)outputTarget).getWriter();
			try
			{
				XPathNavigator input = SourceResolver.document(xmlSource).CreateNavigator();
				XmlWriterSettings settings = xslt.OutputSettings.Clone();
				settings.CloseOutput = false;
				using (XmlWriter output = XmlWriter.Create(new WriterText(writer), settings))
				{
					xslt.Transform(input, args, output, new SourceResolver(uriResolver));
				}
			}
			catch (global::System.Exception e) when (Located.failure(e))
			{
				throw Located.report(e is XsltException x ? new TransformerException(x.Message, Located.of(x.SourceUri, x.LineNumber, x.LinePosition), e) : new TransformerException(e), errorListener);
			}
			catch (global::System.ArgumentNullException) when (said != null)
			{
				// Mono fails to word the stop of a terminating xsl:message: the message is told instead.
				throw Located.report(new TransformerException(said, new Located(null, stylesheetId, -1, -1), null), errorListener);
			}
		}
	}

	internal sealed class Located : SourceLocator
	{
		private readonly string publicId, systemId;
		private readonly int line, column;

		internal Located(string publicId, string systemId, int line, int column)
		{
			this.publicId = publicId;
			this.systemId = systemId;
			this.line = line;
			this.column = column;
		}

		internal static Located of(string uri, int line, int column)
		{
			return string.IsNullOrEmpty(uri) && line <= 0 ? null : new Located(null, string.IsNullOrEmpty(uri) ? null : java.net.URI.fromDotNet(new global::System.Uri(uri)), line, column);
		}

		// What reading or running a stylesheet can fail with.
		internal static bool failure(global::System.Exception e)
		{
			return e is XmlException || e is XsltException || e is SAXException || e is java.io.IOException || e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.Net.WebException;
		}

		// A failure is a fatal error for the listener, then thrown.
		internal static TransformerException report(TransformerException e, ErrorListener listener)
		{
			listener?.fatalError(e);
			return e;
		}

		public string getPublicId() { return publicId; }
		public string getSystemId() { return systemId; }
		public int getLineNumber() { return line; }
		public int getColumnNumber() { return column; }
	}

	// Reads a Source: a SAXSource through its XMLReader into a document (its base URI the source's system id), a
	// StreamSource from its system id. As XmlResolver it hands includes, imports and document() to the URIResolver.
	internal sealed class SourceResolver : AskingResolver
	{
		private readonly URIResolver uriResolver;
		internal global::System.Exception failed;

		internal SourceResolver(URIResolver uriResolver)
		{
			this.uriResolver = uriResolver;
		}

		public override object GetEntity(global::System.Uri absoluteUri, string role, global::System.Type ofObjectToReturn)
		{
			try
			{
				Source source = uriResolver != null && asked.TryGetValue(absoluteUri, out string[] q) ? uriResolver.resolve(q[0], q[1]) : null;
				return source == null ? base.GetEntity(absoluteUri, role, ofObjectToReturn) : open(source);
			}
			catch (global::System.Exception e) when (Located.failure(e))
			{
				failed = e;
				throw;
			}
		}

		internal static XmlReader open(Source source)
		{
			if (source is SAXSource)
			{
				return new XmlNodeReader(document(source));
			}
			XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = new XmlUrlResolver() };
			return XmlReader.Create(java.net.URI.toDotNet(source.getSystemId()).AbsoluteUri, settings);
		}

		internal static XmlDocument document(Source source)
		{
			if (!(source is SAXSource sax))
			{
				XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
				using (XmlReader reader = open(source)) doc.Load(reader);
				return doc;
			}
			DocumentBuilder builder = new DocumentBuilder(java.net.URI.toDotNet(sax.getSystemId()).AbsoluteUri);
			XMLReader saxReader = sax.getXMLReader() ?? new XmlReaderParser(true);
			saxReader.setContentHandler(builder);
			saxReader.parse(sax.getInputSource());
			return builder.doc;
		}
	}

	// Builds a document from SAX content events.
	internal sealed class DocumentBuilder : DefaultHandler
	{
		private const string XMLNS = "http://www.w3.org/2000/xmlns/";
		internal readonly XmlDocument doc;
		private readonly List<string[]> prefixes = new List<string[]>();
		private XmlNode current;

		internal DocumentBuilder(string baseUri)
		{
			current = doc = new BasedDocument(baseUri);
		}

		public override void startPrefixMapping(string prefix, string uri)
		{
			prefixes.Add(new[] { prefix, uri });
		}

		public override void startElement(string uri, string localName, string qName, Attributes atts)
		{
			XmlElement element = localName.Length == 0 ? doc.CreateElement(qName) : doc.CreateElement(prefixOf(qName), localName, uri);
			foreach (string[] p in prefixes)
			{
				element.SetAttributeNode(p[0].Length == 0 ? doc.CreateAttribute("", "xmlns", XMLNS) : doc.CreateAttribute("xmlns", p[0], XMLNS)).Value = p[1];
			}
			prefixes.Clear();
			for (int i = 0; i < atts.getLength(); i++)
			{
				string local = atts.getLocalName(i);
				XmlAttribute a = local.Length == 0 ? doc.CreateAttribute(atts.getQName(i)) : doc.CreateAttribute(prefixOf(atts.getQName(i)), local, atts.getURI(i));
				element.SetAttributeNode(a).Value = atts.getValue(i);
			}
			current = current.AppendChild(element);
		}

		public override void endElement(string uri, string localName, string qName)
		{
			current = current.ParentNode;
		}

		public override void characters(char[] ch, int start, int length)
		{
			if (current.LastChild is XmlText text) text.AppendData(new string(ch, start, length));
			else current.AppendChild(doc.CreateTextNode(new string(ch, start, length)));
		}

		public override void ignorableWhitespace(char[] ch, int start, int length)
		{
			characters(ch, start, length);
		}

		public override void processingInstruction(string target, string data)
		{
			current.AppendChild(doc.CreateProcessingInstruction(target, data));
		}

		private static string prefixOf(string qName)
		{
			int colon = qName.IndexOf(':');
			return colon < 0 ? "" : qName.Substring(0, colon);
		}

		private sealed class BasedDocument : XmlDocument
		{
			private readonly string baseUri;

			internal BasedDocument(string baseUri) { this.baseUri = baseUri; }

			public override string BaseURI => baseUri;
		}
	}

	// Collects the xml-stylesheet instructions of the prolog; stops the parse at the root element.
	internal sealed class StylesheetFinder : DefaultHandler
	{
		internal sealed class Found : SAXException
		{
			internal Found() : base("stop") { }
		}

		private static readonly string[] xsltTypes = { "text/xsl", "text/xml", "application/xml", "application/xml+xslt", "application/xslt+xml" };
		private readonly string media, title;
		internal string href;

		internal StylesheetFinder(string media, string title)
		{
			this.media = media;
			this.title = title;
		}

		public override void processingInstruction(string target, string data)
		{
			if (target != "xml-stylesheet" || href != null) return;
			Dictionary<string, string> pseudo = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(data, "([\\w:.-]+)\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)')"))
			{
				pseudo[m.Groups[1].Value] = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
			}
			pseudo.TryGetValue("type", out string type);
			pseudo.TryGetValue("media", out string m2);
			pseudo.TryGetValue("title", out string t2);
			pseudo.TryGetValue("alternate", out string alternate);
			if (global::System.Array.IndexOf(xsltTypes, type) >= 0 && (media == null || media == m2) && (title == null ? alternate != "yes" : title == t2))
			{
				pseudo.TryGetValue("href", out href);
			}
		}

		public override void startElement(string uri, string localName, string qName, Attributes atts)
		{
			throw new Found();
		}
	}

	// A java.io.Writer as a .NET TextWriter; it declares the writer's charset (UTF-8 when it has none).
	internal sealed class WriterText : global::System.IO.TextWriter
	{
		private readonly java.io.Writer writer;

		internal WriterText(java.io.Writer writer)
		{
			this.writer = writer;
		}

		public override global::System.Text.Encoding Encoding => (writer as java.io.OutputStreamWriter)?.charset ?? new global::System.Text.UTF8Encoding(false);

		public override void Write(char value) { writer.write(new[] { value }, 0, 1); }

		public override void Write(char[] buffer, int index, int count) { writer.write(buffer, index, count); }

		public override void Write(string value) { if (value != null) writer.write(value); }
	}
}

namespace javax.xml.transform.sax
{
	public class SAXSource : java.lang.Object, Source
	{
		private readonly XMLReader reader;
		private readonly InputSource inputSource;

		public SAXSource(XMLReader reader, InputSource inputSource)
		{
			this.reader = reader;
			this.inputSource = inputSource;
		}

		public virtual XMLReader getXMLReader() { return reader; }

		public virtual InputSource getInputSource() { return inputSource; }

		public virtual string getSystemId() { return inputSource?.getSystemId(); }
	}
}

namespace javax.xml.transform.stream
{
	public class StreamSource : java.lang.Object, Source
	{
		private readonly string systemId;

		public StreamSource(string systemId)
		{
			this.systemId = systemId;
		}

		public virtual string getSystemId() { return systemId; }
	}

	public partial class StreamResult : java.lang.Object, Result
	{
		private readonly java.io.Writer writer;

		public StreamResult(java.io.Writer writer)
		{
			this.writer = writer;
		}

		public virtual java.io.Writer getWriter() { return writer; }
	}
}

// javax.xml.transform for part 003: the identity transformer that writes a DOM document to a file, with the output
// properties it sets (encoding, omit-xml-declaration, standalone, indent and the indent amount extensions).
namespace javax.xml.transform
{
	using javax.xml.transform.dom;
	using javax.xml.transform.stream;

	public abstract partial class TransformerFactory
	{
		public virtual Transformer newTransformer() => new IdentityTransformer();
	}

	public abstract partial class Transformer
	{
		internal readonly Dictionary<string, string> OutputProperties = new Dictionary<string, string>();

		public virtual void setOutputProperty(string name, string value) => OutputProperties[name ?? throw new java.lang.NullPointerException()] = value;
	}

	internal sealed class IdentityTransformer : Transformer
	{
		/// <summary>
		/// The listener is dropped, null is not refused, and getErrorListener always gives null. A
		/// Java identity transformer keeps the listener it is given and throws
		/// IllegalArgumentException for null.
		/// </summary>
		public override void setErrorListener(ErrorListener listener) { }
		public override ErrorListener getErrorListener() { return null; }
		public override void setParameter(string name, object value) { }

		private string Property(string name, string fallback) => OutputProperties.TryGetValue(name, out string v) ? v : fallback;

		public override void transform(Source xmlSource, Result outputTarget)
		{
			// Only a DOMSource holding a document node can be read, and only a StreamResult made
			// from a File can be written. Java's identity transformer also takes stream and SAX
			// sources and other results, and it copies a DOMSource that holds any kind of node.
			var doc = (XmlDocument)((org.w3c.dom.DomNode)((DOMSource)xmlSource).getNode()).X;
			var result = (StreamResult)outputTarget;
			int amount = int.TryParse(Property("{http://xml.apache.org/xslt}indent-amount", Property("{http://xml.apache.org/xalan}indent-amount", "0")), out int n) ? n : 0;
			var settings = new XmlWriterSettings
			{
				Encoding = new global::System.Text.UTF8Encoding(false),
				OmitXmlDeclaration = Property("omit-xml-declaration", "no") == "yes",
				Indent = Property("indent", "no") == "yes",
				IndentChars = new string(' ', amount),
			};
			string encoding = Property("encoding", "UTF-8");
			settings.Encoding = encoding.Equals("utf-8", global::System.StringComparison.OrdinalIgnoreCase) ? settings.Encoding : global::System.Text.Encoding.GetEncoding(encoding);
			try
			{
				using (var stream = new global::System.IO.FileStream(result.File.getPath(), global::System.IO.FileMode.Create))
				using (XmlWriter writer = XmlWriter.Create(stream, settings))
				{
					// WriteStartDocument(false) still writes standalone="no", so the declaration
					// carries standalone="no" unless the property is "yes". Java leaves that
					// attribute out when the standalone property is not set.
					if (!settings.OmitXmlDeclaration) writer.WriteStartDocument(Property("standalone", null) == "yes");
					foreach (XmlNode child in doc.ChildNodes)
					{
						if (!(child is XmlDeclaration)) child.WriteTo(writer);
					}
				}
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is XmlException)
			{
				throw new TransformerException(e.Message);
			}
		}
	}
}

namespace javax.xml.transform.dom
{
	public class DOMSource : java.lang.Object, Source
	{
		private readonly org.w3c.dom.Node node;

		public DOMSource(org.w3c.dom.Node node) { this.node = node; }

		public virtual org.w3c.dom.Node getNode() => node;

		public virtual string getSystemId() => null;
	}
}

namespace javax.xml.transform.stream
{
	public partial class StreamResult
	{
		internal readonly java.io.File File;

		public StreamResult(java.io.File file) { File = file; }
	}
}

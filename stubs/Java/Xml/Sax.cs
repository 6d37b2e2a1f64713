// Stand-in for org.xml.sax (with .helpers and .ext) of IKVM's Java class library: the SAX2 interfaces, XMLFilterImpl,
// DefaultHandler(2), and a SAX2 parser over System.Xml's XmlTextReader (DTDs, external entities through the entity resolver, lexical events).
using System.Collections.Generic;
using System.Xml;
#pragma warning disable 618 // XmlValidatingReader: the reader that adds DTD default attributes and still returns entity references

namespace org.xml.sax
{
	using org.xml.sax.ext;

	public interface Locator
	{
		string getPublicId();
		string getSystemId();
		int getLineNumber();
		int getColumnNumber();
	}

	public interface Attributes
	{
		int getLength();
		string getURI(int index);
		string getLocalName(int index);
		string getQName(int index);
		string getType(int index);
		string getValue(int index);
	}

	public interface EntityResolver
	{
		InputSource resolveEntity(string publicId, string systemId);
	}

	public interface DTDHandler
	{
		void notationDecl(string name, string publicId, string systemId);
		void unparsedEntityDecl(string name, string publicId, string systemId, string notationName);
	}

	public interface ContentHandler
	{
		void setDocumentLocator(Locator locator);
		void startDocument();
		void endDocument();
		void startPrefixMapping(string prefix, string uri);
		void endPrefixMapping(string prefix);
		void startElement(string uri, string localName, string qName, Attributes atts);
		void endElement(string uri, string localName, string qName);
		void characters(char[] ch, int start, int length);
		void ignorableWhitespace(char[] ch, int start, int length);
		void processingInstruction(string target, string data);
		void skippedEntity(string name);
	}

	public interface ErrorHandler
	{
		void warning(SAXParseException exception);
		void error(SAXParseException exception);
		void fatalError(SAXParseException exception);
	}

	public interface XMLReader
	{
		bool getFeature(string name);
		void setFeature(string name, bool value);
		object getProperty(string name);
		void setProperty(string name, object value);
		void setEntityResolver(EntityResolver resolver);
		void setDTDHandler(DTDHandler handler);
		void setContentHandler(ContentHandler handler);
		void setErrorHandler(ErrorHandler handler);
		void parse(InputSource input);
	}

	public interface XMLFilter : XMLReader
	{
		void setParent(XMLReader parent);
		XMLReader getParent();
	}

	public class InputSource : java.lang.Object
	{
		private string systemId;

		public InputSource(string systemId)
		{
			this.systemId = systemId;
		}

		public virtual string getSystemId() { return systemId; }
	}

	public class SAXException : java.lang.Exception
	{
		public SAXException(string message) : base(message) { }

		public SAXException(string message, global::System.Exception e) : base(message, e) { }

		public virtual global::System.Exception getException() { return getCause(); }
	}

	public class SAXNotRecognizedException : SAXException
	{
		public SAXNotRecognizedException(string message) : base(message) { }
	}

	public class SAXNotSupportedException : SAXException
	{
		public SAXNotSupportedException(string message) : base(message) { }
	}

	public class SAXParseException : SAXException
	{
		private readonly string publicId, systemId;
		private readonly int lineNumber, columnNumber;

		public SAXParseException(string message, string publicId, string systemId, int lineNumber, int columnNumber) : base(message)
		{
			this.publicId = publicId;
			this.systemId = systemId;
			this.lineNumber = lineNumber;
			this.columnNumber = columnNumber;
		}

		public virtual string getPublicId() { return publicId; }

		public virtual string getSystemId() { return systemId; }

		public virtual int getLineNumber() { return lineNumber; }

		public virtual int getColumnNumber() { return columnNumber; }
	}
}

namespace org.xml.sax.ext
{
	public interface LexicalHandler
	{
		void startDTD(string name, string publicId, string systemId);
		void endDTD();
		void startEntity(string name);
		void endEntity(string name);
		void startCDATA();
		void endCDATA();
		void comment(char[] ch, int start, int length);
	}

	public interface EntityResolver2 : EntityResolver
	{
		InputSource getExternalSubset(string name, string baseURI);
		InputSource resolveEntity(string name, string publicId, string baseURI, string systemId);
	}

	public class DefaultHandler2 : org.xml.sax.helpers.DefaultHandler, LexicalHandler, EntityResolver2
	{
		public virtual void startDTD(string name, string publicId, string systemId) { }
		public virtual void endDTD() { }
		public virtual void startEntity(string name) { }
		public virtual void endEntity(string name) { }
		public virtual void startCDATA() { }
		public virtual void endCDATA() { }
		public virtual void comment(char[] ch, int start, int length) { }
		public virtual InputSource getExternalSubset(string name, string baseURI) { return null; }
		public virtual InputSource resolveEntity(string name, string publicId, string baseURI, string systemId) { return null; }

		public override InputSource resolveEntity(string publicId, string systemId)
		{
			return resolveEntity(null, publicId, null, systemId);
		}
	}
}

namespace org.xml.sax.helpers
{
	using org.xml.sax.ext;

	public class AttributesImpl : java.lang.Object, Attributes
	{
		private readonly List<string[]> list = new List<string[]>();

		public virtual void addAttribute(string uri, string localName, string qName, string type, string value)
		{
			list.Add(new[] { uri, localName, qName, type, value });
		}

		public virtual int getLength() { return list.Count; }
		/// <summary>
		/// A negative index throws ArgumentOutOfRangeException here, whereas Java's AttributesImpl
		/// returns null for any index out of range.
		/// </summary>
		public virtual string getURI(int index) { return index < list.Count ? list[index][0] : null; }
		public virtual string getLocalName(int index) { return index < list.Count ? list[index][1] : null; }
		public virtual string getQName(int index) { return index < list.Count ? list[index][2] : null; }
		public virtual string getType(int index) { return index < list.Count ? list[index][3] : null; }
		public virtual string getValue(int index) { return index < list.Count ? list[index][4] : null; }
	}

	public class DefaultHandler : java.lang.Object, EntityResolver, DTDHandler, ContentHandler, ErrorHandler
	{
		public virtual InputSource resolveEntity(string publicId, string systemId) { return null; }
		public virtual void notationDecl(string name, string publicId, string systemId) { }
		public virtual void unparsedEntityDecl(string name, string publicId, string systemId, string notationName) { }
		public virtual void setDocumentLocator(Locator locator) { }
		public virtual void startDocument() { }
		public virtual void endDocument() { }
		public virtual void startPrefixMapping(string prefix, string uri) { }
		public virtual void endPrefixMapping(string prefix) { }
		public virtual void startElement(string uri, string localName, string qName, Attributes atts) { }
		public virtual void endElement(string uri, string localName, string qName) { }
		public virtual void characters(char[] ch, int start, int length) { }
		public virtual void ignorableWhitespace(char[] ch, int start, int length) { }
		public virtual void processingInstruction(string target, string data) { }
		public virtual void skippedEntity(string name) { }
		public virtual void warning(SAXParseException e) { }
		public virtual void error(SAXParseException e) { }
		public virtual void fatalError(SAXParseException e) { throw e; }
	}

	// Sits between an application and a parent reader: parse installs itself as the parent's handlers and passes each
	// event on to the handlers set on it; features and properties go to the parent.
	public class XMLFilterImpl : java.lang.Object, XMLFilter, EntityResolver, DTDHandler, ContentHandler, ErrorHandler
	{
		private XMLReader parent;
		private EntityResolver entityResolver;
		private DTDHandler dtdHandler;
		private ContentHandler contentHandler;
		private ErrorHandler errorHandler;

		public XMLFilterImpl() { }

		public virtual void setParent(XMLReader parent) { this.parent = parent; }
		public virtual XMLReader getParent() { return parent; }

		public virtual bool getFeature(string name)
		{
			return parent != null ? parent.getFeature(name) : throw new SAXNotRecognizedException("Feature: " + name);
		}

		public virtual void setFeature(string name, bool value)
		{
			if (parent == null) throw new SAXNotRecognizedException("Feature: " + name);
			parent.setFeature(name, value);
		}

		public virtual object getProperty(string name)
		{
			return parent != null ? parent.getProperty(name) : throw new SAXNotRecognizedException("Property: " + name);
		}

		public virtual void setProperty(string name, object value)
		{
			if (parent == null) throw new SAXNotRecognizedException("Property: " + name);
			parent.setProperty(name, value);
		}

		public virtual void setEntityResolver(EntityResolver resolver) { entityResolver = resolver; }
		public virtual void setDTDHandler(DTDHandler handler) { dtdHandler = handler; }
		public virtual void setContentHandler(ContentHandler handler) { contentHandler = handler; }
		public virtual void setErrorHandler(ErrorHandler handler) { errorHandler = handler; }

		public virtual void parse(InputSource input)
		{
			if (parent == null) throw new java.lang.NullPointerException();
			parent.setEntityResolver(this);
			parent.setDTDHandler(this);
			parent.setContentHandler(this);
			parent.setErrorHandler(this);
			parent.parse(input);
		}

		public virtual InputSource resolveEntity(string publicId, string systemId)
		{
			return entityResolver?.resolveEntity(publicId, systemId);
		}

		public virtual void notationDecl(string name, string publicId, string systemId) { dtdHandler?.notationDecl(name, publicId, systemId); }
		public virtual void unparsedEntityDecl(string name, string publicId, string systemId, string notationName) { dtdHandler?.unparsedEntityDecl(name, publicId, systemId, notationName); }
		public virtual void setDocumentLocator(Locator locator) { contentHandler?.setDocumentLocator(locator); }
		public virtual void startDocument() { contentHandler?.startDocument(); }
		public virtual void endDocument() { contentHandler?.endDocument(); }
		public virtual void startPrefixMapping(string prefix, string uri) { contentHandler?.startPrefixMapping(prefix, uri); }
		public virtual void endPrefixMapping(string prefix) { contentHandler?.endPrefixMapping(prefix); }
		public virtual void startElement(string uri, string localName, string qName, Attributes atts) { contentHandler?.startElement(uri, localName, qName, atts); }
		public virtual void endElement(string uri, string localName, string qName) { contentHandler?.endElement(uri, localName, qName); }
		public virtual void characters(char[] ch, int start, int length) { contentHandler?.characters(ch, start, length); }
		public virtual void ignorableWhitespace(char[] ch, int start, int length) { contentHandler?.ignorableWhitespace(ch, start, length); }
		public virtual void processingInstruction(string target, string data) { contentHandler?.processingInstruction(target, data); }
		public virtual void skippedEntity(string name) { contentHandler?.skippedEntity(name); }
		public virtual void warning(SAXParseException e) { errorHandler?.warning(e); }
		public virtual void error(SAXParseException e) { errorHandler?.error(e); }

		public virtual void fatalError(SAXParseException e) { errorHandler?.fatalError(e); }
	}

	// The SAX2 parser: XmlTextReader parses under a non-validating XmlValidatingReader (DTD on with its default attributes,
	// general entities returned as references so that their bounds are seen), external entities and the external DTD
	// subset are asked of the entity resolver, and each node becomes its SAX events.
	// A fatal error goes to the error handler and then ends the parse by throwing.
	internal sealed class XmlReaderParser : XMLReader, Locator
	{
		private const string NAMESPACES = "http://xml.org/sax/features/namespaces";
		private const string NAMESPACE_PREFIXES = "http://xml.org/sax/features/namespace-prefixes";
		private const string LEXICAL_HANDLER = "http://xml.org/sax/properties/lexical-handler";

		private bool namespaces, namespacePrefixes;
		private LexicalHandler lexicalHandler;
		private EntityResolver entityResolver;
		private DTDHandler dtdHandler;
		private ContentHandler contentHandler;
		private ErrorHandler errorHandler;
		private XmlValidatingReader reader;
		private InputSource input;
		private string entityName;

		internal XmlReaderParser(bool namespaces)
		{
			this.namespaces = namespaces;
		}

		public bool getFeature(string name)
		{
			switch (name)
			{
				case NAMESPACES: return namespaces;
				case NAMESPACE_PREFIXES: return namespacePrefixes;
				// Only the namespaces and namespace-prefixes features and the lexical-handler
				// property are recognized. Any other name throws SAXNotRecognizedException,
				// including standard ones that Xerces accepts, such as the validation feature or
				// the declaration-handler property.
				default: throw new SAXNotRecognizedException("Feature '" + name + "' is not recognized.");
			}
		}

		public void setFeature(string name, bool value)
		{
			switch (name)
			{
				case NAMESPACES: namespaces = value; break;
				case NAMESPACE_PREFIXES: namespacePrefixes = value; break;
				default: throw new SAXNotRecognizedException("Feature '" + name + "' is not recognized.");
			}
		}

		public object getProperty(string name)
		{
			return name == LEXICAL_HANDLER ? (object)lexicalHandler : throw new SAXNotRecognizedException("Property '" + name + "' is not recognized.");
		}

		public void setProperty(string name, object value)
		{
			if (name != LEXICAL_HANDLER) throw new SAXNotRecognizedException("Property '" + name + "' is not recognized.");
			if (value != null && !(value is LexicalHandler)) throw new SAXNotSupportedException("Property '" + name + "' needs a LexicalHandler.");
			lexicalHandler = (LexicalHandler)value;
		}

		public void setEntityResolver(EntityResolver resolver) { entityResolver = resolver; }
		/// <summary>
		/// The DTD handler is stored but never called, so no notationDecl or unparsedEntityDecl is
		/// reported. Xerces reports each notation and unparsed entity declared in the DTD.
		/// </summary>
		public void setDTDHandler(DTDHandler handler) { dtdHandler = handler; }
		public void setContentHandler(ContentHandler handler) { contentHandler = handler; }
		public void setErrorHandler(ErrorHandler handler) { errorHandler = handler; }

		/// <summary>
		/// The public id is always null here, whereas Xerces gives that of the current entity when
		/// one was declared.
		/// </summary>
		public string getPublicId() { return null; }
		public string getSystemId() { return reader != null && reader.BaseURI != documentUri ? java.net.URI.fromDotNet(new global::System.Uri(reader.BaseURI)) : input?.getSystemId(); }
		/// <summary>
		/// Line and column come from System.Xml's line info for the current node, which points at
		/// the node's start. A SAX locator gives the position where the text of the current event
		/// ends.
		/// </summary>
		public int getLineNumber() { return reader != null ? ((IXmlLineInfo)reader).LineNumber : -1; }
		public int getColumnNumber() { return reader != null ? ((IXmlLineInfo)reader).LinePosition : -1; }

		private string documentUri;

		public void parse(InputSource input)
		{
			global::System.Uri uri = java.net.URI.toDotNet(input.getSystemId() ?? throw new java.lang.NullPointerException());
			global::System.IO.Stream stream;
			try
			{
				stream = (global::System.IO.Stream)new XmlUrlResolver().GetEntity(uri, null, typeof(global::System.IO.Stream));
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.Net.WebException)
			{
				throw new java.io.FileNotFoundException(uri.IsFile ? uri.LocalPath + " (" + e.Message + ")" : input.getSystemId());
			}
			XmlValidatingReader outer = reader;
			InputSource outerInput = this.input;
			string outerUri = documentUri;
			this.input = input;
			documentUri = uri.AbsoluteUri;
			try
			{
				Resolver resolver = new Resolver(this);
				XmlTextReader text = new XmlTextReader(documentUri, stream) { DtdProcessing = DtdProcessing.Parse, Namespaces = namespaces, Normalization = true, WhitespaceHandling = WhitespaceHandling.All, XmlResolver = resolver };
				using (stream)
				using (reader = new XmlValidatingReader(text) { ValidationType = ValidationType.None, EntityHandling = EntityHandling.ExpandCharEntities, Namespaces = namespaces, XmlResolver = resolver })
				{
					contentHandler?.setDocumentLocator(this);
					contentHandler?.startDocument();
					try
					{
						read();
					}
					catch (XmlException e)
					{
						SAXParseException sax = new SAXParseException(e.Message, getPublicId(), e.SourceUri == null || e.SourceUri == documentUri ? input.getSystemId() : java.net.URI.fromDotNet(new global::System.Uri(e.SourceUri)), e.LineNumber, e.LinePosition);
						errorHandler?.fatalError(sax);
						throw sax;
					}
					contentHandler?.endDocument();
				}
			}
			finally
			{
				reader = outer;
				this.input = outerInput;
				documentUri = outerUri;
			}
		}

		private void read()
		{
			Stack<object[]> open = new Stack<object[]>();
			Stack<string> entities = new Stack<string>();
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
						bool empty = reader.IsEmptyElement;
						AttributesImpl atts = new AttributesImpl();
						List<string> prefixes = new List<string>();
						for (bool more = reader.MoveToFirstAttribute(); more; more = reader.MoveToNextAttribute())
						{
							bool decl = namespaces && (reader.Prefix == "xmlns" || reader.Prefix.Length == 0 && reader.LocalName == "xmlns");
							if (decl)
							{
								prefixes.Add(reader.Prefix.Length == 0 ? "" : reader.LocalName);
								contentHandler?.startPrefixMapping(prefixes[prefixes.Count - 1], reader.Value);
							}
							if (!decl || namespacePrefixes)
							{
								// Every attribute is typed CDATA here, whereas Xerces reports the
								// type declared in the DTD, such as ID or NMTOKEN, with an
								// enumeration reported as NMTOKEN.
								atts.addAttribute(namespaces && !decl ? reader.NamespaceURI : "", namespaces ? reader.LocalName : "", reader.Name, "CDATA", reader.Value);
							}
						}
						reader.MoveToElement();
						object[] element = { namespaces ? reader.NamespaceURI : "", namespaces ? reader.LocalName : "", reader.Name, prefixes };
						contentHandler?.startElement((string)element[0], (string)element[1], (string)element[2], atts);
						if (empty) end(element); else open.Push(element);
						break;
					case XmlNodeType.EndElement:
						end(open.Pop());
						break;
					case XmlNodeType.Text:
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
						if (open.Count > 0) contentHandler?.characters(reader.Value.ToCharArray(), 0, reader.Value.Length);
						break;
					case XmlNodeType.CDATA:
						lexicalHandler?.startCDATA();
						contentHandler?.characters(reader.Value.ToCharArray(), 0, reader.Value.Length);
						lexicalHandler?.endCDATA();
						break;
					case XmlNodeType.ProcessingInstruction:
						contentHandler?.processingInstruction(reader.Name, reader.Value);
						break;
					case XmlNodeType.Comment:
						lexicalHandler?.comment(reader.Value.ToCharArray(), 0, reader.Value.Length);
						break;
					case XmlNodeType.DocumentType:
						// startDTD and endDTD come back to back, so nothing from the DTD is
						// reported between them. Xerces reports the DTD's comments and processing
						// instructions there, along with a [dtd] entity for the external subset.
						lexicalHandler?.startDTD(reader.Name, reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"));
						lexicalHandler?.endDTD();
						break;
					case XmlNodeType.EntityReference:
						entities.Push(reader.Name);
						lexicalHandler?.startEntity(reader.Name);
						entityName = reader.Name;
						reader.ResolveEntity();
						entityName = null;
						break;
					case XmlNodeType.EndEntity:
						lexicalHandler?.endEntity(entities.Pop());
						break;
				}
			}
		}

		private void end(object[] element)
		{
			contentHandler?.endElement((string)element[0], (string)element[1], (string)element[2]);
			foreach (string prefix in (List<string>)element[3])
			{
				contentHandler?.endPrefixMapping(prefix);
			}
		}

		// Asks the entity resolver for each external entity and the external DTD subset ("[dtd]"); the 4-argument form
		// (EntityResolver2) gets the system id as written and the base, the 2-argument form the resolved system id.
		// System.Xml passes no public id here.
		private sealed class Resolver : AskingResolver
		{
			private readonly XmlReaderParser parser;

			internal Resolver(XmlReaderParser parser)
			{
				this.parser = parser;
			}

			public override object GetEntity(global::System.Uri absoluteUri, string role, global::System.Type ofObjectToReturn)
			{
				string[] q = asked.TryGetValue(absoluteUri, out q) ? q : new[] { java.net.URI.fromDotNet(absoluteUri), null };
				InputSource source = parser.entityResolver is EntityResolver2 r2
					? r2.resolveEntity(parser.entityName ?? "[dtd]", null, q[1], q[0])
					: parser.entityResolver?.resolveEntity(null, java.net.URI.fromDotNet(absoluteUri));
				return base.GetEntity(source?.getSystemId() != null ? java.net.URI.toDotNet(source.getSystemId()) : absoluteUri, role, ofObjectToReturn);
			}
		}
	}

	// An XmlResolver that remembers, for each URI it resolved, the reference as written and its base (Java's form).
	internal class AskingResolver : XmlUrlResolver
	{
		protected readonly Dictionary<global::System.Uri, string[]> asked = new Dictionary<global::System.Uri, string[]>();

		public override global::System.Uri ResolveUri(global::System.Uri baseUri, string relativeUri)
		{
			global::System.Uri uri = base.ResolveUri(baseUri, relativeUri);
			asked[uri] = new[] { relativeUri, java.net.URI.fromDotNet(baseUri) };
			return uri;
		}
	}
}

// Stand-in for javax.xml.parsers (SAX side) of IKVM's Java class library and the JDK's internal Xerces factory behind it:
// the parsers are org.xml.sax.helpers.XmlReaderParser, over System.Xml.
using org.xml.sax;

namespace javax.xml.parsers
{
	public class ParserConfigurationException : java.lang.Exception
	{
		public ParserConfigurationException(string message) : base(message) { }
	}

	public abstract class SAXParserFactory : java.lang.Object
	{
		public static SAXParserFactory newInstance()
		{
			return new com.sun.org.apache.xerces.@internal.jaxp.SAXParserFactoryImpl();
		}

		public abstract SAXParser newSAXParser();
	}

	public abstract class SAXParser : java.lang.Object
	{
		public abstract XMLReader getXMLReader();
	}
}

namespace com.sun.org.apache.xerces.@internal.jaxp
{
	using javax.xml.parsers;

	public class SAXParserFactoryImpl : SAXParserFactory
	{
		public override SAXParser newSAXParser()
		{
			return new SAXParserImpl();
		}
	}

	// As JAXP's default factory is not namespace-aware, its readers start with the namespaces feature off.
	public class SAXParserImpl : SAXParser
	{
		private readonly XMLReader reader = new global::org.xml.sax.helpers.XmlReaderParser(false);

		public override XMLReader getXMLReader()
		{
			return reader;
		}
	}
}

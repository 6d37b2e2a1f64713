// Stand-in for org.w3c.dom and javax.xml.parsers' DocumentBuilderFactory/DocumentBuilder: DOM wrappers over
// System.Xml.XmlDocument (one wrapper per node), parsing with external entities off.
using System.Runtime.CompilerServices;
using System.Xml;

namespace org.w3c.dom
{
	public interface Node
	{
		short getNodeType();
		string getNodeValue();
		Node getFirstChild();
		Node getNextSibling();
		Node appendChild(Node child);

		public static class __Fields
		{
			public const short ELEMENT_NODE = 1;
			public const short TEXT_NODE = 3;
		}
	}

	public interface Element : Node
	{
		string getAttribute(string name);
		void setAttribute(string name, string value);
	}

	public interface NodeList
	{
		int getLength();
		Node item(int index);
	}

	public interface Document : Node
	{
		Element createElement(string tagName);
		NodeList getElementsByTagName(string tagName);
		void setStrictErrorChecking(bool check);
	}

	public class DOMException : java.lang.RuntimeException
	{
		public DOMException(string message) : base(message) { }
	}

	internal class DomNode : java.lang.Object, Node
	{
		private static readonly ConditionalWeakTable<XmlNode, DomNode> wrappers = new ConditionalWeakTable<XmlNode, DomNode>();
		internal readonly XmlNode X;

		protected DomNode(XmlNode x) { X = x; }

		internal static DomNode Wrap(XmlNode x)
		{
			if (x == null) return null;
			return wrappers.GetValue(x, n => n is XmlDocument d ? new DomDocument(d) : n is XmlElement e ? new DomElement(e) : new DomNode(n));
		}

		/// <summary>
		/// Whitespace-only text kept by parse gives 13 or 14 here (System.Xml's Whitespace and
		/// SignificantWhitespace), not TEXT_NODE as in Java. An XML declaration appears as a child
		/// of type 17, for which Java's DOM has no node.
		/// </summary>
		public short getNodeType() => (short)X.NodeType;

		public string getNodeValue() => X is XmlElement || X is XmlDocument ? null : X.Value;

		public Node getFirstChild() => Wrap(X.FirstChild);

		public Node getNextSibling() => Wrap(X.NextSibling);

		public Node appendChild(Node child)
		{
			try
			{
				X.AppendChild(((DomNode)child).X);
				return child;
			}
			catch (System.Exception e) when (e is System.ArgumentException || e is System.InvalidOperationException)
			{
				throw new DOMException(e.Message);
			}
		}
	}

	internal sealed class DomElement : DomNode, Element
	{
		internal DomElement(XmlElement x) : base(x) { }

		public string getAttribute(string name) => ((XmlElement)X).GetAttribute(name);

		public void setAttribute(string name, string value) => ((XmlElement)X).SetAttribute(name, value);
	}

	internal sealed class DomNodeList : java.lang.Object, NodeList
	{
		private readonly XmlNodeList list;

		internal DomNodeList(XmlNodeList list) { this.list = list; }

		public int getLength() => list.Count;

		public Node item(int index) => index < 0 || index >= list.Count ? null : DomNode.Wrap(list[index]);
	}

	internal sealed class DomDocument : DomNode, Document
	{
		internal DomDocument(XmlDocument x) : base(x) { }

		public Element createElement(string tagName)
		{
			try
			{
				return (Element)Wrap(((XmlDocument)X).CreateElement(tagName));
			}
			catch (XmlException e)
			{
				throw new DOMException(e.Message);
			}
		}

		// Document order; "*" matches every element.
		public NodeList getElementsByTagName(string tagName) => new DomNodeList(((XmlDocument)X).GetElementsByTagName(tagName));

		public void setStrictErrorChecking(bool check)
		{
		}
	}
}

namespace javax.xml.parsers
{
	public class DocumentBuilderFactory : java.lang.Object
	{
		public static DocumentBuilderFactory newInstance() => new DocumentBuilderFactory();

		// External entities are never fetched here, so these settings only confirm that.
		public virtual void setFeature(string name, bool value)
		{
		}

		public virtual void setExpandEntityReferences(bool expand)
		{
		}

		public virtual DocumentBuilder newDocumentBuilder() => new DocumentBuilder();
	}

	public class DocumentBuilder : java.lang.Object
	{
		public virtual org.w3c.dom.Document newDocument() => (org.w3c.dom.Document)org.w3c.dom.DomNode.Wrap(new XmlDocument());

		public virtual org.w3c.dom.Document parse(java.io.File file)
		{
			var doc = new XmlDocument { XmlResolver = null, PreserveWhitespace = true };
			try
			{
				// The DTD is skipped, so its default attributes are not added and its entities are
				// not expanded, unlike Java's builder, which reads the internal subset.
				using (XmlReader reader = XmlReader.Create(file.getPath(), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
				{
					doc.Load(reader);
				}
			}
			catch (System.IO.IOException e)
			{
				throw new java.io.IOException(e.Message);
			}
			catch (XmlException e)
			{
				throw new org.xml.sax.SAXException(e.Message);
			}
			return (org.w3c.dom.Document)org.w3c.dom.DomNode.Wrap(doc);
		}
	}
}

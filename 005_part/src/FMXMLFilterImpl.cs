/*
 * A single shared SAX filter that sits between an XMLReader and downstream handlers, reporting
 * document start and end, entity and DTD boundaries, entity lookups and parse errors to the shared
 * FMXSLTJavaLayer. setDocumentLocator stores the parser's locator so startDocument can pass the
 * document's system id, or its public id when that is missing. endDocument clears the locator
 * again because the same instance serves every parse. Comments, CDATA boundaries and external
 * subsets are accepted but ignored.
 */
using System;
using java.io;
using java.lang;
using java.net;
using FMXSLTJava;
using javax.xml.parsers;
using javax.xml.transform;
using javax.xml.transform.sax;
using org.xml.sax;
using org.xml.sax.helpers;
using org.xml.sax.ext;

public class FMXMLFilterImpl : XMLFilterImpl, EntityResolver2, LexicalHandler
{
    /// <summary>
    /// Set by setDocumentLocator, which SAX parsers call before startDocument; null between
    /// documents or when the parser supplies no locator.
    /// </summary>
    private Locator m_locator;

    /// <summary>
    /// Lazily created by GetInstance and then reused; everything that asks for the filter gets this
    /// same object.
    /// </summary>
    public static FMXMLFilterImpl m_fmXMLFilterImpl = null;

    public static FMXMLFilterImpl GetInstance()
    {
        if (m_fmXMLFilterImpl == null)
        {
            m_fmXMLFilterImpl = new FMXMLFilterImpl();
        }
        return m_fmXMLFilterImpl;
    }

    /// <summary>
    /// The private constructor makes GetInstance the only way to obtain the filter.
    /// </summary>
    private FMXMLFilterImpl() { m_locator = null; }

    public override void startDocument()
    {
        // Stays null when no locator was supplied, and the layer is then told about a document
        // without an id.
        string documentId = null;
        if (m_locator != null)
        {
            documentId = m_locator.getSystemId();
            // Falls back to the public id when the system id is null or empty.
            if (documentId == null || "".Equals(documentId))
            {
                documentId = m_locator.getPublicId();
            }
        }
        FMXSLTJavaLayer.GetInstance().StartDocument(documentId);

        // A downstream SAXException is reported as a message and rethrown, so the parse stops.
        try
        {
            // Passes the event on to the downstream content handler set on the filter.
            base.startDocument();
        }
        catch (SAXException e)
        {
            FMXSLTJavaLayer.GetInstance().Message(e.getMessage());
            throw;
        }
    }

    public override void endDocument()
    {
        // Cleared first so a later document parsed through this shared instance never reports the
        // previous document's id.
        m_locator = null;
        FMXSLTJavaLayer.GetInstance().EndDocument();

        try
        {
            // Unlike startDocument, a downstream failure here is only reported and not rethrown,
            // so the end of the parse is not turned into an error.
            base.endDocument();
        }
        catch (SAXException e)
        {
            FMXSLTJavaLayer.GetInstance().Message(e.getMessage());
        }
    }

    public override void setDocumentLocator(Locator locator)
    {
            
        m_locator = locator;
        base.setDocumentLocator(locator);
    }

    public override InputSource resolveEntity(string publicId, string systemId)
    {
        // Same lookup as in the SAX event handler: a non-empty path becomes a file URL, and
        // anything else returns null so the parser resolves the entity itself.
        string path = FMXSLTJavaLayer.GetInstance().ResolveEntity(publicId, systemId);

        if (path != null && !"".Equals(path))
        {
            try
            {
                File fileXMLLocation = new File(path);
                return new InputSource(fileXMLLocation.toURI().toURL().toExternalForm());
            }
            catch (MalformedURLException e)
            {
                return null; //let the subsequent processing handle the exception
            }
        }

        return null;
    }

    public virtual InputSource resolveEntity(string name, string publicId, string baseURI, string systemId)
    {
        // Extended SAX2 lookup, passing the entity name and base URI as well.
        string path = FMXSLTJavaLayer.GetInstance().ResolveEntity(name, publicId, baseURI, systemId);

        if (path != null && !"".Equals(path))
        {
            try
            {
                File fileXMLLocation = new File(path);
                return new InputSource(fileXMLLocation.toURI().toURL().toExternalForm());
            }
            catch (MalformedURLException e)
            {
                return null; //let the subsequent processing handle the exception
            }
        }

        return null;
    }

    public virtual void startEntity(string name)
    {
        FMXSLTJavaLayer.GetInstance().StartEntity(name);
    }

    public virtual void endEntity(string name)
    {
        FMXSLTJavaLayer.GetInstance().EndEntity(name);
    }

    public virtual void startDTD(string name, string publicId, string systemId)
    {
        FMXSLTJavaLayer.GetInstance().StartDTD(name, publicId, systemId);
    }

    public virtual void endDTD()
    {
        FMXSLTJavaLayer.GetInstance().EndDTD();
    }

    public override void fatalError(SAXParseException e)
    {
        // Overriding these replaces the filter's default forwarding to a downstream error handler;
        // errors go only to the layer and nothing is rethrown.
        FMXSLTJavaLayer.GetInstance().FatalError(e.getMessage(), e.getPublicId(), e.getSystemId(), e.getLineNumber(), e.getColumnNumber());
    }

    public override void warning(SAXParseException e)
    {
        FMXSLTJavaLayer.GetInstance().Warning(e.getMessage(), e.getPublicId(), e.getSystemId(), e.getLineNumber(), e.getColumnNumber());
    }

    public override void error(SAXParseException e)
    {
        FMXSLTJavaLayer.GetInstance().Error(e.getMessage(), e.getPublicId(), e.getSystemId(), e.getLineNumber(), e.getColumnNumber());
    }

    /// <summary>
    /// Lexical events other than entities and the DTD are accepted and dropped.
    /// </summary>
    public virtual void comment(char[] ch, int start, int length)
    {
    }

    public virtual void endCDATA()
    {
    }

    public virtual void startCDATA()
    {
    }

    public virtual InputSource getExternalSubset(string name, string baseURI)
    {
        // Returning null means no external DTD subset is supplied for documents that declare none.
        return null;
    }
}

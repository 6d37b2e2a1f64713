/*
 * Forwards a SAX parser's entity resolution, its entity and DTD boundary events and its parse
 * errors to the shared FMXSLTJavaLayer instance. The two resolveEntity overloads ask that layer
 * for a file path and, when it gives a non-empty one, turn it into a file URL for the parser to
 * read. A null or empty path yields null, which under SAX leaves the parser to resolve the entity
 * itself. The error callbacks pass the message, ids and position along and do not rethrow.
 */
using System;
using java.io;
using org.xml.sax;
using FMXSLTJava;
using java.net;
using org.xml.sax.ext;

public class FMSAXEventHandler : DefaultHandler2
{
    public override InputSource resolveEntity(string publicId, string systemId)
    {
        // Two-argument SAX 1 style lookup; the layer returns a local path or nothing.
        string path = FMXSLTJavaLayer.GetInstance().ResolveEntity(publicId, systemId);

        if (path != null && !"".Equals(path))
        {
            try
            {
                File fileXMLLocation = new File(path);
                // The path becomes an absolute file URL string, for example "/tmp/x.dtd" gives
                // "file:/tmp/x.dtd", so the parser opens the file by URI.
                return new InputSource(fileXMLLocation.toURI().toURL().toExternalForm());
            }
            catch (MalformedURLException e)
            {
                return null;//let the subsequent processing handle the exception
            }
        }
        return null;
    }

    public override InputSource resolveEntity(string name, string publicId, string baseURI, string systemId)
    {
        // SAX2 extended lookup, which also passes the entity name and base URI so relative system
        // ids can be resolved.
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

    public override void startEntity(string name)
    {
        FMXSLTJavaLayer.GetInstance().StartEntity(name);
    }

    public override void endEntity(string name)
    {
            
        FMXSLTJavaLayer.GetInstance().EndEntity(name);
    }

    public override void startDTD(String name, String publicId, String systemId)
    {
        FMXSLTJavaLayer.GetInstance().StartDTD(name, publicId, systemId);
    }

    public override void endDTD()
    {
        FMXSLTJavaLayer.GetInstance().EndDTD();
    }

    public override void fatalError(SAXParseException e)
    {
        // Only the message, ids, line and column are handed on; the exception object itself is not
        // passed and not rethrown here.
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
}

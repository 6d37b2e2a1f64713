/*
 * Builds SAX parsers whose XMLReader is wired to the shared FMXMLFilterImpl. newSAXParser creates
 * a parser through the Xerces factory, takes its reader and makes the filter's parent that reader.
 * The filter is then set as error handler, entity resolver, content handler and lexical handler on
 * both the reader and itself. The parser is returned unchanged, so its reader now sends events
 * through the filter.
 */
using System;
using FMXSLTJava;
using java.io;
using javax.xml.parsers;
using org.xml.sax;

public class TestFactory : com.sun.org.apache.xerces.@internal.jaxp.SAXParserFactoryImpl
{
    private XMLReader m_xmlReader;
    private org.xml.sax.helpers.XMLFilterImpl m_xmlFilter;

    /// <summary>
    /// Standard SAX2 property name under which a LexicalHandler is registered.
    /// </summary>
    private String LEXICAL_HANDLER_PROPERTY = "http://xml.org/sax/properties/lexical-handler";

    public override SAXParser newSAXParser()
    {
        // A) Using an XMLFilter
        SAXParser sParser = null;

        try
        {
            //XSLT
            sParser = base.newSAXParser();
            // The reader is kept in a field because all the wiring below works on it.
            m_xmlReader = sParser.getXMLReader();

            //XML
            m_xmlFilter = FMXMLFilterImpl.GetInstance();
            // The filter is one shared instance, so each call re-parents it to the newest reader.
            m_xmlFilter.setParent(m_xmlReader);
        }
        catch (javax.xml.parsers.ParserConfigurationException pe)
        {
            FMXSLTJavaLayer.GetInstance().Message(pe.getMessage());
        }
        catch (org.xml.sax.SAXException e)
        {
            FMXSLTJavaLayer.GetInstance().Message(e.getMessage());
        }

        // Listen for errors
        m_xmlReader.setErrorHandler(m_xmlFilter);
        m_xmlFilter.setErrorHandler(m_xmlFilter);

        // Override default entity resolver
        m_xmlReader.setEntityResolver(m_xmlFilter);
        m_xmlFilter.setEntityResolver(m_xmlFilter);

        // Monitor document content
        m_xmlReader.setContentHandler(m_xmlFilter);
        m_xmlFilter.setContentHandler(m_xmlFilter);

        // Turn on namespace support, if supported
        try
        {
            // If setting the namespaces feature throws, the two lexical handler registrations that
            // follow are skipped as well.
            m_xmlReader.setFeature("http://xml.org/sax/features/namespaces", true);
            // Without this property the reader would not send entity and DTD boundary events to
            // the filter.
            m_xmlReader.setProperty(LEXICAL_HANDLER_PROPERTY, m_xmlFilter);
            m_xmlFilter.setProperty(LEXICAL_HANDLER_PROPERTY, m_xmlFilter);
        }
        catch (org.xml.sax.SAXNotRecognizedException e)
        {
            FMXSLTJavaLayer.GetInstance().Message(e.getMessage());
        }
        catch (org.xml.sax.SAXNotSupportedException e)
        {
            FMXSLTJavaLayer.GetInstance().Message(e.getMessage());
        }

        return sParser;
    }


}

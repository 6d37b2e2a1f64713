/*
 * Resolves xsl:include, xsl:import and document() targets by asking the shared FMXSLTJavaLayer for
 * a file path for href relative to base. A found path is returned as a SAXSource that reads the
 * file through the shared XML filter from FMJAXPInvoker. A null return lets the XSLT processor
 * fall back to its own resolution.
 */
using System;
using FMXSLTJava;
using java.lang;
using java.io;
using java.net;
using javax.xml.transform;
using javax.xml.transform.sax;

public class FMURIResolver : java.lang.Object, javax.xml.transform.URIResolver
{

    public virtual javax.xml.transform.Source resolve(string href,string @base)
    {
        // No entity name or public id exists here, so both are null and base is passed as the base
        // URI.
        string path =FMXSLTJavaLayer.GetInstance().ResolveEntity(null, null, @base, href);

        if (path!=null && !"".Equals(path))
        {
            try
            {
                File fileXMLLocation= new File(path);
                // Pairing the source with the shared filter makes the referenced document pass
                // through the same event handling as the main input.
                return new SAXSource(FMJAXPInvoker.GetInstance().GetXMLFilter(),new org.xml.sax.InputSource(fileXMLLocation.toURI().toURL().toExternalForm()));
            }
            catch (MalformedURLException e)
            {
                //let the subsequent processing handle the exception
                FMXSLTJavaLayer.GetInstance().Message(e.getMessage());
            }
        }
        return null;
    }

}

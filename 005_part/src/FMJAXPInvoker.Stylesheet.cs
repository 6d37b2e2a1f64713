using System.Runtime.CompilerServices;

using org.xml.sax;

using javax.xml.transform;
using javax.xml.transform.sax;

public partial class FMJAXPInvoker {
    /// <summary>
    /// Returns the stylesheet named by the input's xml-stylesheet instruction, read through the
    /// filter so the host sees the input's events, or null when there is none.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private Source getAssociatedStyleSheet(string inputFilePath) {
        if (m_tFactory == null) {
            FMXSLTJavaLayer.GetInstance().Message("Failed to initialize: " + TRANSFORMER_FACTORY_CLASS_PROPERTY);
            return null;
        }
        try {
            java.io.File input_file = new java.io.File(inputFilePath);
            return m_tFactory.getAssociatedStylesheet(new SAXSource(GetXMLFilter(), new InputSource(input_file.toURI().toURL().toExternalForm())), null, null, null);
        } catch (java.net.MalformedURLException error) {
            FMXSLTJavaLayer.GetInstance().Message(error.getMessage());
        } catch (TransformerConfigurationException error) {
            FMXSLTJavaLayer.GetInstance().Message(error.getMessage());
        }
        return null;
    }
}

/*
 * Runs XSLT transformations through JAXP. One shared instance wires a SAX reader to an XML filter,
 * caches transformer factories by implementation class name, and writes each result as UTF-8. The
 * constructor caches one factory but does not make it current, so SetTransformer must succeed
 * before the public transform can do anything; until then the transform reports the failure and
 * returns false. The public transform takes the stylesheet from the given path or from
 * getAssociatedStyleSheet, parses the input through the filter, and passes stylesheet parameters
 * as name/value pairs. Failures are reported through FMXSLTJavaLayer messages and become a false
 * result, and a failed run deletes the output file.
 */
using System;
using System.Runtime.CompilerServices;

using org.xml.sax;
using org.xml.sax.helpers;

using javax.xml.parsers;
using javax.xml.transform;
using javax.xml.transform.sax;
using javax.xml.transform.stream;

public partial class FMJAXPInvoker {
    /// <summary>
    /// createTransformerFactory sets this system property to the requested class just before
    /// creating a factory.
    /// </summary>
    private string TRANSFORMER_FACTORY_CLASS_PROPERTY = "javax.xml.transform.TransformerFactory";
    /// <summary>
    /// This is the standard SAX2 property for a LexicalHandler, which receives comments, CDATA
    /// boundaries and DTD events.
    /// </summary>
    private string LEXICAL_HANDLER_PROPERTY = "http://xml.org/sax/properties/lexical-handler";
    public static FMJAXPInvoker m_fmJAXPInvoker = null;
    private XMLReader m_xmlReader;
    private TransformerFactory m_tFactory;
    private FMURIResolver m_URIResolver;
    private XMLFilterImpl m_xmlFilter;
    /// <summary>
    /// Each factory class is created and configured once, then reused. GetTransformer returns null
    /// for a class that was never created.
    /// </summary>
    private java.util.Map factory_map = null;

    /// <summary>
    /// Returns the singleton object.
    /// </summary>
    /// <see cref="http://en.wikipedia.org/wiki/Singleton_pattern"/>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static FMJAXPInvoker GetInstance() {
        // The instance is created on the first call and reused after that, so all callers share
        // the reader, the filter, the cache and the current factory.
        if (m_fmJAXPInvoker == null) {
            m_fmJAXPInvoker = new FMJAXPInvoker();
        }
        return m_fmJAXPInvoker;
    }

    public virtual XMLReader GetXMLFilter() {
        return m_xmlFilter;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private FMJAXPInvoker() {
        // The resolver and map must exist before createTransformerFactory runs, because it
        // attaches m_URIResolver to each new factory and stores the factory in factory_map.
        initSAXParser();

        m_URIResolver = new FMURIResolver();

        factory_map = new java.util.HashMap();
        // This factory is only cached. m_tFactory stays null until SetTransformer is called.
        createTransformerFactory("net.sf.saxon.TransformerFactoryImpl");
    }

    /// <summary>
    /// Initializes the SAX parser
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void initSAXParser() {
        try {
            m_xmlReader = SAXParserFactory.newInstance().newSAXParser().getXMLReader();

            m_xmlFilter = FMXMLFilterImpl.GetInstance();
            // Because of setParent, parsing through the filter runs this reader while all events
            // pass through the filter.
            m_xmlFilter.setParent(m_xmlReader);
        } catch (ParserConfigurationException error1) {
            FMXSLTJavaLayer.GetInstance().Message(error1.getMessage());
        } catch (SAXException error2) {
            FMXSLTJavaLayer.GetInstance().Message(error2.getMessage());
        }

        // The filter is registered as error, entity and content handler on both the reader and
        // itself, so every parser callback ends up in the filter.
        m_xmlReader.setErrorHandler(m_xmlFilter);
        m_xmlFilter.setErrorHandler(m_xmlFilter);

        m_xmlReader.setEntityResolver(m_xmlFilter);
        m_xmlFilter.setEntityResolver(m_xmlFilter);

        m_xmlReader.setContentHandler(m_xmlFilter);
        m_xmlFilter.setContentHandler(m_xmlFilter);

        try {
            m_xmlReader.setFeature("http://xml.org/sax/features/namespaces", true);

            m_xmlReader.setProperty(LEXICAL_HANDLER_PROPERTY, m_xmlFilter);
            m_xmlFilter.setProperty(LEXICAL_HANDLER_PROPERTY, m_xmlFilter);
        } catch (SAXNotRecognizedException error1) {
            FMXSLTJavaLayer.GetInstance().Message(error1.getMessage());
        } catch (SAXNotSupportedException error2) {
            FMXSLTJavaLayer.GetInstance().Message(error2.getMessage());
        }

    }

    /// <summary>
    /// Sets the transformer factory and its URI resolver
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private TransformerFactory createTransformerFactory(string tFactoryClass) {
        // On a cache hit, the system property is left alone and the existing factory is returned
        // with its listener and resolver.
        TransformerFactory transform_factory = (TransformerFactory)factory_map.get(tFactoryClass);

        if (transform_factory == null) {
            FMTransformerEventHandler transformer_error_handler = new FMTransformerEventHandler();
            try {
                // newInstance reads this property to choose the implementation, so it must be set
                // before that call. It stays set after the method returns.
                java.lang.System.setProperty(TRANSFORMER_FACTORY_CLASS_PROPERTY, tFactoryClass);
                transform_factory = TransformerFactory.newInstance();
                transform_factory.setErrorListener(transformer_error_handler);
                transform_factory.setURIResolver(m_URIResolver);
                factory_map.put(tFactoryClass, transform_factory);
            } catch (Exception error) {
                // Any failure is reported and yields null. SetTransformer stores that null and
                // returns false, and the private transform then reports it and returns false.
                FMXSLTJavaLayer.GetInstance().Message(java.lang.Throwable.instancehelper_getMessage(error));
                return null;
            }
        }

        return transform_factory;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Source getStylesheetSource(string inputFilePath, string xslFilePath) {
        Source xslObject = null;

        // A null or empty path means the stylesheet comes from getAssociatedStyleSheet. Otherwise
        // the path becomes an absolute file URL, resolved against the working directory if it is
        // relative.
        if (xslFilePath == null || xslFilePath.Length == 0) {
            xslObject = getAssociatedStyleSheet(inputFilePath);
        } else {
            try {
                xslObject = new StreamSource(new java.io.File(xslFilePath).toURI().toURL().toExternalForm());
            } catch (java.net.MalformedURLException error) {
                FMXSLTJavaLayer.GetInstance().Message(error.getMessage());
            }
        }

        return xslObject;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool transform(Source inputSource, Source xslSource, Result outputResult, string[] stylesheetParams) {

        // m_tFactory is null when no SetTransformer call has succeeded or when the most recent
        // call failed.
        if (m_tFactory == null) {
            FMXSLTJavaLayer.GetInstance().Message("Failed to initialize: " + TRANSFORMER_FACTORY_CLASS_PROPERTY);
            return false;
        }

        // This re-applies the lexical-handler setting before every run, so the filter is the
        // lexical handler at the start of each transformation.
        initLexicalHandler();

        Transformer transformer;
        try {
            // A new Transformer is compiled from the stylesheet on each call.
            transformer = m_tFactory.newTransformer(xslSource);
        } catch (TransformerConfigurationException error) {
            FMXSLTJavaLayer.GetInstance().Message(error.getMessage());
            return false;
        }

        FMTransformerEventHandler transformer_error_handler = new FMTransformerEventHandler();
        transformer.setErrorListener(transformer_error_handler);

        setStylesheetParams(transformer, stylesheetParams);

        try {
            transformer.transform(inputSource, outputResult);
        } catch (TransformerException error) {
            FMXSLTJavaLayer.GetInstance().Message(error.getMessage());
            return false;
        }
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void initLexicalHandler() {
        try {
            m_xmlReader.setProperty(LEXICAL_HANDLER_PROPERTY, m_xmlFilter);
            m_xmlFilter.setProperty(LEXICAL_HANDLER_PROPERTY, m_xmlFilter);
        } catch (SAXNotRecognizedException error1) {
            FMXSLTJavaLayer.GetInstance().Message(error1.getMessage());
        } catch (SAXNotSupportedException error2) {
            FMXSLTJavaLayer.GetInstance().Message(error2.getMessage());
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void setStylesheetParams(Transformer transformer, string[] stylesheetParams) {
        if (stylesheetParams != null) {
            // The array is read as name/value pairs, and a pair with an empty side is skipped. For
            // example, {"a","1","","2","b",""} sets only a=1.
            for (int i = 0; i < stylesheetParams.Length; i += 2) {
                if (stylesheetParams[i].Length != 0 && stylesheetParams[i + 1].Length != 0) {
                    transformer.setParameter(stylesheetParams[i], stylesheetParams[i + 1]);
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual TransformerFactory GetTransformer(string tFactoryClass) {
        // This only looks up the cache. It neither creates a factory nor changes m_tFactory.
        return (TransformerFactory)factory_map.get(tFactoryClass);
    }

    /// <summary>
    /// Sets the current transformer
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool SetTransformer(string tFactoryClass) {
        // An empty name leaves m_tFactory unchanged, so the previous factory stays current.
        if (tFactoryClass.Length == 0) {
            return false;
        }
        // If creation fails, m_tFactory becomes null, and every later transform fails until
        // another SetTransformer call succeeds.
        m_tFactory = createTransformerFactory(tFactoryClass);
        return m_tFactory != null;
    }

    /// <summary>
    /// The public interface for calling a transformation
    /// </summary>
    /// <param name="inputFilePath">Full path to the input file</param>
    /// <param name="xslFilePath">Full path to the stylesheet file</param>
    /// <param name="outputFilePath">Full path to the output file</param>
    /// <param name="stylesheetParams">List of parameters to send to the stylesheet</param>
    /// <returns>Result code</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool transform(string inputFilePath, string xslFilePath, string outputFilePath, string[] stylesheetParams) {
        int transform_result = 0;
        // With a null input or output path, no file is opened or deleted and the method returns
        // false.
        if (inputFilePath != null && outputFilePath != null) {
            java.io.OutputStreamWriter output_stream = null;

            try {
                java.io.File input_file = new java.io.File(inputFilePath);
                Source xsl_source = getStylesheetSource(inputFilePath, xslFilePath);
                // If no stylesheet source is found, no file is opened, but the result stays 0, so
                // the cleanup below still deletes any existing file at outputFilePath.
                if (xsl_source != null) {
                    output_stream = new java.io.OutputStreamWriter(new java.io.FileOutputStream(outputFilePath), "UTF-8");

                    // The input is parsed through the filter, and its file URL serves as the
                    // system ID, so relative references inside the input resolve against its
                    // location.
                    transform_result = transform(
                    new SAXSource(GetXMLFilter(), new InputSource(input_file.toURI().toURL().toExternalForm())),
                    xsl_source,
                    new StreamResult(output_stream),

                    stylesheetParams) ? 1 : 0;
                }
            } catch (java.net.MalformedURLException error) {
                FMXSLTJavaLayer.GetInstance().Message(error.getMessage());
                transform_result = 0;
            } catch (java.io.UnsupportedEncodingException error) {
                FMXSLTJavaLayer.GetInstance().Message(error.getMessage());
                transform_result = 0;
            } catch (java.io.FileNotFoundException error) {
                FMXSLTJavaLayer.GetInstance().Message(error.getMessage());
                transform_result = 0;
            } catch (java.lang.NoClassDefFoundError error) {
                FMXSLTJavaLayer.GetInstance().Message(error.getMessage());
                transform_result = 0;
            } catch (java.lang.Exception error) {
                FMXSLTJavaLayer.GetInstance().Message(error.getMessage());
                transform_result = 0;
            } catch (Exception error) {
                FMXSLTJavaLayer.GetInstance().Message(java.lang.Throwable.instancehelper_getMessage(error));
                transform_result = 0;
            }

            // The stream is closed whether or not the transform succeeded. A failed close also
            // turns the result into failure.
            try {
                if (output_stream != null) {
                    output_stream.close();
                }
            } catch (java.io.IOException error) {
                FMXSLTJavaLayer.GetInstance().Message(error.getMessage());
                transform_result = 0;
            }

            // Any failure removes the output file, so no partial result is left behind.
            if (transform_result == 0) {
                java.io.File out_file = new java.io.File(outputFilePath);
                out_file.delete();
            }
        }

        return transform_result != 0;
    }

    /// <summary>
    /// This sample entry point selects a factory by class name, then transforms with a null
    /// stylesheet path so the stylesheet comes from getAssociatedStyleSheet. Both return values are
    /// ignored.
    /// </summary>
    public static void main(string[] argv) {
        FMJAXPInvoker xslt = GetInstance();
        xslt.SetTransformer("org.apache.xalan.processor.TransformerFactoryImpl");
        xslt.transform(@"C:\Users\sampleuser\Desktop\stylesheetPI\organizing.xml", null, @"C:/Users/sampleuser/Desktop/stylesheetPI/a2355555-out.xml", null);
    }
}

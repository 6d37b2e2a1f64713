/// <summary>
/// Defines the host's callback interfaces for document, entity, DTD and error events, plus a
/// singleton layer that forwards each event to one registered handler. Every forwarding method
/// checks for a handler first: with none set, void events are dropped and both entity resolvers
/// return null, so events raised before SetFMXSLTJavaHandler never reach the host. Transformation
/// and transformer selection go to the FMJAXPInvoker singleton. SetClassPath rewrites the
/// java.class.path system property.
/// </summary>
public interface IFMContentHandler
{
    void StartDocument(string filePath);
    void EndDocument();
}

public interface IFMEntityResolver
{
    string ResolveEntity(string name, string publicId, string baseURI, string systemId);
    string ResolveEntity(string publicId, string systemId);
    void StartEntity(string name);
    void EndEntity(string name);
    void StartDTD(string name, string publicId, string systemId);
    void EndDTD();
}

public interface IFMErrorHandler
{
    void FatalError(string message, string publicId, string systemId, int lineNumber, int columnNumber);
    void Warning(string message, string publicId, string systemId, int lineNumber, int columnNumber);
    void Error(string message, string publicId, string systemId, int lineNumber, int columnNumber);
    void Message(string message);
}

/// <summary>
/// The host's handler: content, entity and error events together.
/// </summary>
public interface IFMXSLTJavaHandler : IFMContentHandler, IFMEntityResolver, IFMErrorHandler
{
}

namespace FMXSLTJava
{
}

/// <summary>
/// Derives from java.lang.Object and is reached only through GetInstance, because the constructor
/// is private.
/// </summary>
public class FMXSLTJavaLayer : java.lang.Object
{
    private IFMXSLTJavaHandler m_fmXSLTJavaHandler;
    private static FMXSLTJavaLayer m_fmXSLTJavaLayer = null;

    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static FMXSLTJavaLayer GetInstance()
    {
        if (m_fmXSLTJavaLayer == null)
        {
            m_fmXSLTJavaLayer = new FMXSLTJavaLayer();
        }
        return m_fmXSLTJavaLayer;
    }

    public virtual void StartDocument(string filePath)
    {
        if (m_fmXSLTJavaHandler != null)
        {
            m_fmXSLTJavaHandler.StartDocument(filePath);
        }
    }

    public virtual void Message(string message)
    {
        if (m_fmXSLTJavaHandler != null)
        {
            m_fmXSLTJavaHandler.Message(message);
        }
    }

    public virtual void EndDocument()
    {
        if (m_fmXSLTJavaHandler != null)
        {
            m_fmXSLTJavaHandler.EndDocument();
        }
    }

    /// <summary>
    /// Returns null when no handler is registered; otherwise it returns the handler's answer
    /// unchanged.
    /// </summary>
    public virtual string ResolveEntity(string publicId, string systemId)
    {
        if (m_fmXSLTJavaHandler != null)
            return m_fmXSLTJavaHandler.ResolveEntity(publicId, systemId);
        return null;
    }

    /// <summary>
    /// Four-argument overload; it forwards baseURI and name along with the identifiers and returns
    /// null when no handler is registered.
    /// </summary>
    public virtual string ResolveEntity(string name, string publicId, string baseURI, string systemId)
    {
        if (m_fmXSLTJavaHandler != null)
            return m_fmXSLTJavaHandler.ResolveEntity(name, publicId, baseURI, systemId);
        return null;
    }

    public virtual void StartEntity(string name)
    {
        if (m_fmXSLTJavaHandler != null)
        {
            m_fmXSLTJavaHandler.StartEntity(name);
        }
    }

    public virtual void EndEntity(string name)
    {
        if (m_fmXSLTJavaHandler != null)
        {
            m_fmXSLTJavaHandler.EndEntity(name);
        }
    }

    public virtual void StartDTD(string name, string publicId, string systemId)
    {
        if (m_fmXSLTJavaHandler != null)
        {
            m_fmXSLTJavaHandler.StartDTD(name, publicId, systemId);
        }
    }

    public virtual void EndDTD()
    {
        if (m_fmXSLTJavaHandler != null)
        {
            m_fmXSLTJavaHandler.EndDTD();
        }
    }

    /// <summary>
    /// Error callbacks pass the position through untouched, so the handler receives the line and
    /// column exactly as reported.
    /// </summary>
    public virtual void FatalError(string message, string publicId, string systemId, int lineNumber, int columnNumber)
    {
        if (m_fmXSLTJavaHandler != null)
        {
            m_fmXSLTJavaHandler.FatalError(message, publicId, systemId, lineNumber, columnNumber);
        }
    }

    public virtual void Warning(string message, string publicId, string systemId, int lineNumber, int columnNumber)
    {
        if (m_fmXSLTJavaHandler != null)
        {
            m_fmXSLTJavaHandler.Warning(message, publicId, systemId, lineNumber, columnNumber);
        }
    }

    public virtual void Error(string message, string publicId, string systemId, int lineNumber, int columnNumber)
    {
        if (m_fmXSLTJavaHandler != null)
        {
            m_fmXSLTJavaHandler.Error(message, publicId, systemId, lineNumber, columnNumber);
        }
    }

    private FMXSLTJavaLayer()
    {
    }

    public virtual IFMXSLTJavaHandler GetFMXSLTJavaHandler()
    {
        return m_fmXSLTJavaHandler;
    }

    /// <summary>
    /// Replaces any earlier handler, and passing null detaches it so later events are silently
    /// dropped.
    /// </summary>
    public virtual void SetFMXSLTJavaHandler(IFMXSLTJavaHandler fmXSLTJavaHandler)
    {
        m_fmXSLTJavaHandler = fmXSLTJavaHandler;
    }

    /// <summary>
    /// The result comes straight from the invoker's transform call; the paths and stylesheetParams
    /// are passed along without checks.
    /// </summary>
    public virtual bool TransformXMLFile(string inputFilePath, string xslFilePath,
		 string outputFilePath, string[] stylesheetParams)
	{
		return FMJAXPInvoker.GetInstance().transform(inputFilePath, xslFilePath, outputFilePath, stylesheetParams);
	}

    /// <summary>
    /// tClass names the transformer class for the invoker to use, and the invoker's success flag is
    /// returned.
    /// </summary>
    public virtual bool SetTransformer(string tClass)
	{
		return FMJAXPInvoker.GetInstance().SetTransformer(tClass);
	}

    public virtual void SetClassPath(string classPath)
    {
		// An empty string leaves java.class.path untouched.
		if (!java.lang.String.instancehelper_isEmpty(classPath))
		{
			string pathSeparator = java.lang.System.getProperty("path.separator");
			// replaceAll takes a regex, but ';' has no special meaning there, so "a.jar;b.jar" on
			// a ':' platform becomes "a.jar:b.jar".
			classPath = java.lang.String.instancehelper_replaceAll(classPath, ";", pathSeparator);
			// The current class path goes after the given entries, so the entries passed here are
			// searched first.
			classPath = java.lang.String.instancehelper_concat(classPath, java.lang.String.instancehelper_concat(pathSeparator, java.lang.System.getProperty("java.class.path")));
			// The CLASSPATH environment variable is appended last, and only when it is set.
			string classpath_orig = java.lang.System.getenv("CLASSPATH");
			if (classpath_orig != null)
			{
				classPath = java.lang.String.instancehelper_concat(classPath, java.lang.String.instancehelper_concat(pathSeparator, classpath_orig));
			}
			// Only the system property changes; the process environment is left as it was.
			java.lang.System.setProperty("java.class.path", classPath);
		}
    }
}

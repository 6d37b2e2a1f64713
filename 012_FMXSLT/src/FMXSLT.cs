/*
 * Bridges a host that passes strings as byte pointers with a Java-backed XSLT layer, in both
 * directions. XSLTManagedLayer turns host strings into managed strings and forwards transform,
 * transformer and class-path calls to FMXSLTJavaLayer. Its constructor registers the
 * FMXSLTJavaHandlerImpl singleton with that layer. Callbacks then come back through the handler:
 * entity resolution goes to Module1 routines, and document events and diagnostics are shown in the
 * host. Both classes are singletons, created on first GetInstance call and reused afterwards.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace FMXSLT
{
	public class FMXSLTJavaHandlerImpl : IFMXSLTJavaHandler, System.IDisposable
	{
		private void rt()
		{
		}

		private static FMXSLTJavaHandlerImpl m_fmXSLTJavaHandlerImpl = null;

		public static FMXSLTJavaHandlerImpl GetInstance()
		{
			if ( m_fmXSLTJavaHandlerImpl == null )
			{
				m_fmXSLTJavaHandlerImpl = new FMXSLTJavaHandlerImpl();
			}
			return m_fmXSLTJavaHandlerImpl;
		}

		public virtual string ResolveEntity(string name, string publicId, string baseURI, string systemId)
		{
			unsafe
			{
				// Each host string made here is freed below, after the resolved result has been
				// copied into a managed string. The name argument is not passed on.
				byte* publicIdFM = Module1.ManagedStringToFmString( publicId );
				byte* baseURIFM = Module1.ManagedStringToFmString( baseURI );
				byte* systemIdFM = Module1.ManagedStringToFmString( systemId );
				byte* resolvedSystemIdFM = Module1.mt( Module1.mr(), publicIdFM, baseURIFM, systemIdFM );	
				string resolvedSystemId = Module1.FmStringToManagedString( resolvedSystemIdFM );
				Module1.F_Free( publicIdFM );
				Module1.F_Free( baseURIFM );
				Module1.F_Free( systemIdFM );
				// The result is freed only after it has been converted above, so the returned
				// managed string does not depend on host memory.
				Module1.F_Free( resolvedSystemIdFM );	
				return resolvedSystemId;
			}
		}

		public virtual string ResolveEntity(string publicId, string systemId)
		{
			// Passes null for both name and baseURI, which the four-argument overload converts
			// like any other value.
			return ResolveEntity(null, publicId, null, systemId);
		}

		public virtual void StartEntity(string name)
		{
		}

		public virtual void EndEntity(string name)
		{
		}

		public virtual void StartDTD(string name, string publicId, string systemId)
		{
		}

		public virtual void EndDTD()
		{
		}

		public virtual void StartDocument(string filePath)
		{
			ShowInHost( "Start of document: " + filePath );
		}

		public virtual void EndDocument()
		{
			ShowInHost( "End of document" );
		}

		public virtual void Message(string message)
		{
			ShowInHost( message );
		}

		public virtual void FatalError(string message, string publicId, string systemId, int lineNumber, int columnNumber)
		{
			ShowInHost( Located( "Fatal error", message, publicId, systemId, lineNumber, columnNumber ) );
		}

		public virtual void Warning(string message, string publicId, string systemId, int lineNumber, int columnNumber)
		{
			ShowInHost( Located( "Warning", message, publicId, systemId, lineNumber, columnNumber ) );
		}

		public virtual void Error(string message, string publicId, string systemId, int lineNumber, int columnNumber)
		{
			ShowInHost( Located( "Error", message, publicId, systemId, lineNumber, columnNumber ) );
		}

		private static string Located(string kind, string message, string publicId, string systemId, int lineNumber, int columnNumber)
		{
			return kind + ": " + message + " (" + ( systemId ?? publicId ) + ", line " + lineNumber + ", column " + columnNumber + ")";
		}

		private void ShowInHost(string text)
		{
			unsafe
			{
				// The text goes to the host as a host-allocated string, freed after the call.
				byte* textFM = Module1.ManagedStringToFmString( text );
				Module1.ShowMessage( textFM );
				Module1.F_Free( textFM );
			}
		}
		
		private FMXSLTJavaHandlerImpl()
		{
		}

		/// <summary>
		/// Holds no resources, so there is nothing to release for either value of disposing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose( true );
			System.GC.SuppressFinalize( this );
		}
	}
	public class XSLTManagedLayer
	{
		private static XSLTManagedLayer m_xsltManagedLayer = null;

		[HandleProcessCorruptedStateExceptions][return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool TransformXMLFile(byte* xmlFilePath, byte* xslFilePath, byte* outputFilePath, _masterListT* stylesheetParams)
		{
			bool returnValue;
			// All host inputs are converted before the try block, so a conversion failure skips
			// the finally call.
			string workXmlFilePath = Module1.FmStringToManagedString( xmlFilePath );
			string workXslFilePath = Module1.FmStringToManagedString( xslFilePath );
			string workOutputFilePath = Module1.FmStringToManagedString( outputFilePath );
			string[] workStylesheetParams = Module1.FmStringListToManagedStringArray( stylesheetParams );
			try
			{
				returnValue = FMXSLTJavaLayer.GetInstance().TransformXMLFile(workXmlFilePath, workXslFilePath, workOutputFilePath, workStylesheetParams);
			}
			finally
			{
				// Runs whether the transform returns or throws, and any exception still propagates
				// to the caller.
				Module1.mw( Module1.mr() );
			}
			return returnValue;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool SetTransformer(byte* tClass)
		{
			// Returns the Java layer's result unchanged.
			return FMXSLTJavaLayer.GetInstance().SetTransformer(Module1.FmStringToManagedString(tClass));
		}

		unsafe public void SetClassPath(byte* classPath)
		{
			FMXSLTJavaLayer.GetInstance().SetClassPath(Module1.FmStringToManagedString(classPath));
		}

		public static XSLTManagedLayer GetInstance()
		{
			if ( m_xsltManagedLayer == null )
			{
				m_xsltManagedLayer = new XSLTManagedLayer();
			}
			return m_xsltManagedLayer;
		}

		private XSLTManagedLayer()
		{
			// Wiring the handler here means that any caller reaching this class through
			// GetInstance has callbacks registered before its first transform.
			FMXSLTJavaLayer.GetInstance().SetFMXSLTJavaHandler( FMXSLTJavaHandlerImpl.GetInstance() );
		}
	}
}

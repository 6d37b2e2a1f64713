using System;
using System.IO;

namespace Adobe.FM.Documentum.Connector
{
	/// <summary>
	/// UCF Temp directory management class
	/// This class also works around the DFC 5.x bug failure of CVF creation.
	/// Currently DFC assumes that the current working directory from
	/// which this process is launched is shared by the application like 
	/// FrameMaker. The working directory of the FrameMaker process is
	/// C:\ 
	/// When DFC creates the temporary UCF or CVF folder, it needs to create a 
	/// subdirectory D6600F52_1.D12D_4133_A3D9_3F4321240F79  in C:\
	/// This is not allowed due to FrameMaker not running as administrator.
	/// In order to workaround this, the Current directory is set to the 
	/// the temporary directory before seeking the client session. This class 
	///is just a reliable utility to do this properly within the C# using block.
	/// </summary>
	class DCTMUCFDirectory : IDisposable
	{
		public DCTMUCFDirectory()
		{
			m_strCurrentDirectory = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(Path.GetTempPath());	
		}

		public void Dispose()
		{
			if (Directory.Exists(m_strCurrentDirectory))
			{
				Directory.SetCurrentDirectory(m_strCurrentDirectory);
				m_strCurrentDirectory = "";
			}
		}

		private string m_strCurrentDirectory;
	}
}

using System;

namespace Adobe.FM.Documentum.Connector
{
	/// <summary>
	/// VDM Version management
	/// </summary>
	public enum DCTM_VERSIONING_STRATEGY
	{
		NO_VERSION,
		NEXT_MAJOR,
		NEXT_MINOR
	};
	
	/// <summary>
	/// Class to describe checkin parameters for check in operations
	/// </summary>
	public interface IDCTMCheckInParam
	{
		/// <summary>
		/// Get/Set accessor for MakeCurrent property
		/// </summary>
		bool MakeCurrent
		{
			get;
			set;
		}
		
		/// <summary>
		/// Get/Set accessor for KeepCheckedout property
		/// </summary>
		bool KeepCheckedout
		{
			get;
			set;
		}
		
		/// <summary>
		/// Get/Set accessor for DeleteLocalFile
		/// </summary>
		bool DeleteLocalFile
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Get/Set accessor for CheckInOnlyVDMRoot
		/// </summary>
		bool CheckInOnlyVDMRoot
		{
			get;
			set;
		}
        		
		/// <summary>
		/// Get/Set accessor for Version_Strategy
		/// </summary>
		DCTM_VERSIONING_STRATEGY Versioning_Strategy
		{
			get;
			set;
		}
		
		/// <summary>
		/// Get/Set accessor for Version_Label
		/// </summary>
		string Version_Label
		{
			get;
			set;
		}
		
		/// <summary>
		/// Get/Set accessor for Description
		/// </summary>
		string Description
		{
			get;
			set;
		}

		/// <summary>
		/// Get/Set accessor for UseContentFile
		/// </summary>
		bool UseContentFile
		{
			get;
			set;
		}

		/// <summary>
		/// Get/Set accessor for ContentFilePath
		/// </summary>
		String ContentFilePath
		{
			get;
			set;
		}
	}
}

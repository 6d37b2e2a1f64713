/*
 * Wraps one repository DataObject together with the DCTMRepository it came from, and answers
 * property reads from the object's cached PropertySet. Most getters swallow lookup errors and fall
 * back to null, false or zero. Calls that change the repository (attribute update, delete,
 * check-in, check-out, cancel-checkout) send a fresh DataObject with the same identity through the
 * repository's object or version-control service. They then copy selected properties from the
 * returned object back into the cached one through UpdateAttributes(DataObject, ...). That keeps
 * later getter calls in step with the server. GetDCTMNode builds a tree in three passes: children
 * through the virtual Children and BuildChildrenDCTMNode hooks, then peer references, then a walk
 * that downloads read-only content. Service failures are mostly rethrown as their inner exception
 * when one exists.
 */
using System;
using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Content;
using Emc.Documentum.FS.DataModel.Core.Properties;
using Emc.Documentum.FS.DataModel.Core.Profiles;
using Emc.Documentum.FS.DataModel.Core.Query;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Emc.Documentum.FS.DataModel.Core.Schema;
using System.Runtime.InteropServices;
using System.Text;
using System.Globalization;


namespace Adobe.FM.Documentum.Connector
{
	/// <summary>
	/// This class encapsulates a repository object and provides methods to retrieve
	/// the object's properties and perform operations on the object.
	/// </summary>
	
	internal class DCTMObject : IDCTMObject, IComparable
	{
        #region Private Variables

        /// <summary>
        /// Encapsulated data object instance
        /// </summary>
		private DataObject		m_objDataObject		= null;

        /// <summary>
        /// Encapsulates instance of DCTMRepository 
        /// that this object belongs to
        /// </summary>
		private DCTMRepository	m_objDCTMRepository	= null;

        #endregion 

        #region Public Constructor

        /// <summary>
        ///           Constructor 
        /// </summary>
        /// <param name="objDCTMRepository">DCTMRepository instance</param>
        /// <param name="objDataObject">Instance of DataObject class</param>

        public DCTMObject( DCTMRepository	objDCTMRepository,
						   DataObject		objDataObject
						  )
		{
			// Both arguments are required and a null in either throws INVALID_PARAMETERS with an
			// empty message. Every member below reads m_objDataObject and m_objDCTMRepository
			// without its own null check, so this guard is what lets them do that.
			if (( null == objDCTMRepository ) || ( null == objDataObject ))
				throw new DCTMException			( DCTM_ERROR.INVALID_PARAMETERS,
												  ""
												);

			m_objDataObject     = objDataObject;
			m_objDCTMRepository = objDCTMRepository;
		}

        #endregion 

        #region Public Methods

        /// <summary>
        /// Returns id of Adobe Documentum object
        /// </summary>
        public string Id
        {
            get
            {
                string sId = null;
				// The Id arrives as an ObjectIdProperty rather than a plain string. The `as` cast
				// yields null when the property is missing or has another type, and Id then
				// returns null. Any exception raised while reading it is swallowed and also gives
				// null, so callers must allow for a null Id.
				try
				{
					ObjectIdProperty idprop = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_ID) as ObjectIdProperty;
					sId = ( null != idprop ) ? idprop.Value.Id : null;
				}
				catch
				{
				}
                return sId;
            }
        }

        /// <summary>
        /// Returns type (folder, document) of Documentum object
        /// </summary>
        public DCTM_OBJECT_TYPE ObjectType
        {
            get
            {
                // Delegates to the virtual GetObjectType, so a subclass decides the category. The
                // base version only tells simple documents from everything else.
                return GetObjectType	();
            }
        }


        /// <summary>
        /// Returns type (dm_document, dm_folder) of Documentum object
        /// </summary>
        public string Type
        {
            get
            {
                string sType = null;
                try
                {
                    // A missing ATTR_TYPE property, or one that is not a StringProperty, yields
                    // null. ObjectFormat and GetCustAttribute both depend on this value.
                    sType = GetStringPropVal(DCTMConstants.ATTR_TYPE);
                }
                catch
                {
                }
                return sType;
            }
        }

        /// <summary>
        /// Combines Format and Type. When the repository's ObjectFormats table knows the format, an
        /// XML-flagged format gives XML whatever the Type is, and a non-XML format is classified by
        /// Type alone. When the table has no entry, Format and Type must match one of four fixed
        /// pairs. Example: a registered non-XML format with Type equal to DCTM_MIF_TYPE_NAME gives
        /// MIF, whatever the format string is. Any other combination stays UNKNOWN.
        /// </summary>
        public virtual DCTM_OBJECT_FORMAT ObjectFormat
        {
            get
            {
                DCTM_OBJECT_FORMAT	kObjFormat		= DCTM_OBJECT_FORMAT.UNKNOWN;

                // Format and Type are getters, so each mention here rereads the property set. A
                // null or empty format returns UNKNOWN without consulting the repository.
                if ( Format != null && Format.Length > 0 ) 
                {
                    // A null result here, from a missing entry or one that is not an
                    // IDCTMObjectFormat, sends control to the fixed-pair fallback in the else
                    // branch.
                    IDCTMObjectFormat	dctmObjFormat	= m_objDCTMRepository.ObjectFormats[Format] as IDCTMObjectFormat;	

                    if ( dctmObjFormat != null )
                    {
                        if ( ! dctmObjFormat.IsXML )
                        {
                            if ( Type == DCTMConstants.DCTM_FM_TYPE_NAME )
                                kObjFormat = DCTM_OBJECT_FORMAT.FM;
                            else if ( Type == DCTMConstants.DCTM_MIF_TYPE_NAME )
                                kObjFormat = DCTM_OBJECT_FORMAT.MIF;
                            else if ( Type == DCTMConstants.DCTM_BOOK_TYPE_NAME )
                                kObjFormat = DCTM_OBJECT_FORMAT.BOOK;
                            else if ( Type == DCTMConstants.DCTM_BOOK_MIF_TYPE_NAME )
                                kObjFormat = DCTM_OBJECT_FORMAT.BOOKMIF;
                        }
                        else
                            kObjFormat = DCTM_OBJECT_FORMAT.XML;
                    }
                    else
                    {
                        // In this fallback Format.Equals is an ordinal, case-sensitive comparison,
                        // and Type must match the pair as well. A format string that differs only
                        // in case therefore stays UNKNOWN.
                        if ( Format.Equals(DCTMConstants.FM_DOC_FORMAT) && ( Type == DCTMConstants.DCTM_FM_TYPE_NAME ) )
                            kObjFormat = DCTM_OBJECT_FORMAT.FM;
                        else if ( Format.Equals(DCTMConstants.FM_MIF_FORMAT) && ( Type == DCTMConstants.DCTM_MIF_TYPE_NAME ) )
                            kObjFormat = DCTM_OBJECT_FORMAT.MIF;
                        else if ( Format.Equals(DCTMConstants.FM_BOOK_FORMAT) && ( Type == DCTMConstants.DCTM_BOOK_TYPE_NAME ) )
                            kObjFormat = DCTM_OBJECT_FORMAT.BOOK;
                        else if ( Format.Equals(DCTMConstants.FM_BOOK_MIF_FORMAT) && ( Type == DCTMConstants.DCTM_BOOK_MIF_TYPE_NAME ) )
                            kObjFormat = DCTM_OBJECT_FORMAT.BOOKMIF;
                    }
                }

                return kObjFormat;
            }
        }

        
        /// <summary>
        /// Returns format (FrameMaker, Interleaf) of Documentum object
        /// </summary>
        public string Format
        {
            get
            {
                string sFormat = null;
                try
                {
                    sFormat = GetStringPropVal(DCTMConstants.ATTR_FORMAT);
                }
                catch
                {
                }
                return sFormat;
            }
        }

        /// <summary>
        /// Returns TRUE if the object is checked out, else FALSE
        /// </summary>
        public bool IsCheckedOut
        {
            get
            {
                // Null (property absent) and an empty name both mean not checked out.
                // IsCheckedoutLocally builds on this test.
                return !string.IsNullOrEmpty(Checked_Out_By);
            }
        }

		/// <summary>
		/// Returns machine name if the document is check out
		/// </summary>
		public string CheckedOutMachineName
		{
			get
			{
				string sMachineName = null;
				try
				{
                    // Returns null when the object carries no checked-out-machine value or the
                    // read fails.
                    sMachineName = GetStringPropVal(DCTMConstants.ATTR_CHECKED_OUT_MACHINE);
				}
				catch
				{
				}
				return sMachineName;
			}
		}

		/// <summary>
		/// False both when the flag is absent and when reading it throws. NextMinorVersion uses
		/// this flag to choose between incrementing the version in place and starting a branch.
		/// </summary>
		public bool IsLatestVersion
		{
			get
			{
				bool	bIsLatest	= false;
				try
				{
					bIsLatest = GetBoolPropVal(DCTMConstants.ATTR_VERSION_IS_LATEST);
				}
				catch
				{
				}
				return	bIsLatest;
			}
		}

		public bool IsCurrentVersion
		{
			get
			{
				bool	bIsCurrent	= false;
				try
				{
					bIsCurrent = GetBoolPropVal(DCTMConstants.ATTR_VERSION_IS_CURRENT);
				}
				catch
				{
				}
				return	bIsCurrent;
			}
		}
		
		/// <summary>
		/// The version branch count comes back as a NumberProperty converted to int. It is 0 when
		/// the property is missing or the conversion throws, so NextMinorVersion then proposes
		/// branch 1.
		/// </summary>
		public int	BranchCount
		{
			get
			{
				int		iBranchCount	= 0;
				try
				{
					iBranchCount = GetIntPropVal(DCTMConstants.ATTR_VERSION_BRANCH_COUNT);
				}
				catch
				{
				}
				return	iBranchCount;
			}
		}

		/// <summary>
		/// Returns every version label as an array, or null when the repeating property is missing.
		/// CurrentVersion treats element 0 as the numeric version.
		/// </summary>
		public string[] Version_Label
		{
			get
			{
				string[]	aVersionLabel	= null;
				try
				{
					StringArrayProperty	labelsProp	= DCTMDataObject.Properties.Get(DCTMConstants.ATTR_VERSION_LABEL) as StringArrayProperty;
					aVersionLabel = ( null != labelsProp ) ? labelsProp.GetValues() : null;
				}
				catch
				{
				}
				return	aVersionLabel;
			}
		}

		public string	CurrentVersion
		{
			get
			{	// This function is to be called for latest verison itself
				// Throws when Version_Label is null or empty, because nothing guards the index 0.
				return	Version_Label[0];
			}
		}

		public string	NextMajorVersion
		{
			get
			{	// This function is to be called for latest version itself
				string	strCurrVer= CurrentVersion;

				string[]	versionNo = strCurrVer.Split('.');

				int		iNext = Convert.ToInt32(versionNo[0])+1;

				return  iNext.ToString("F1", CultureInfo.InvariantCulture);
			}
		}

		public string	NextMinorVersion
		{
			get
			{
				string	strNextVer	= null;

				if ( IsLatestVersion )
				{
					string	strCurrVer= CurrentVersion;

					string[]	versionNo = strCurrVer.Split('.');

					int		iNext = Convert.ToInt32(versionNo[versionNo.Length-1])+1;

					int		idx = strCurrVer.LastIndexOf('.');

					strCurrVer = strCurrVer.Remove(idx+1);

					strNextVer = strCurrVer.Insert(idx+1, iNext.ToString());
				}
				else
				{	//	Next minor version on a non-latest version
					string	strCurrentVer = CurrentVersion;
					strNextVer = strCurrentVer + "." + (BranchCount+1).ToString() + ".0";
				}

				return	strNextVer;
			}
		}
		
		public IDCTMCollection VersionLabel
		{
			get
			{
				try
				{
					// Wraps the label array in a DCTMCollection and rethrows anything unchanged. A
					// null Version_Label makes the foreach in BuildCollection throw.
					return BuildCollection(Version_Label);
				}
				catch
				{
					throw;
				}
			}
		}
        /// <summary>
        /// Returns version-id for current attribute's version.
        /// Used only in "GetAllVersion" API
        /// </summary>
        public string Version_Root_Id
        {
            get
            {
                string sVerRootId = null;
                try
                {
					// The version-root id is common to every version of the object.
					// BuildReferencedDCTMNode uses it as the key that matches a peer reference
					// against a peer relation's ChildId.
					ObjectIdProperty idprop = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_VERSION_ROOT_ID) as ObjectIdProperty;
					sVerRootId = ( null != idprop ) ? idprop.Value.Id : null;
				}
				catch
				{
				}
                return sVerRootId;

            }
        }
        /// <summary>
        /// Returns name of Adobe Documentum object
        /// </summary>
        public string Name
        {
            get
            {
                string sName = null;
                try
                {
                    sName = GetStringPropVal(DCTMConstants.ATTR_NAME);
                }
                catch
                {
                }
                return sName;

            }
        }
        /// <summary>
        /// Returns title of Adobe Documentum object
        /// </summary>
        public string Title
        {
            get
            {
                string sTitle = null;
                try
                {
                    sTitle = GetStringPropVal(DCTMConstants.ATTR_TITLE);
                }
                catch
                {
                }
                return sTitle;
            }
        }
        /// <summary>
        /// Returns subject of Adobe Documentum object
        /// </summary>
        public string Subject
        {
            get
            {
                string sSubject = null;
                try
                {
                    sSubject = GetStringPropVal(DCTMConstants.ATTR_SUBJECT);
                }
                catch
                {
                }
                return sSubject;

            }
        }
        /// <summary>
        /// Returns creation date of Adobe Documentum object
        /// </summary>
        public string Creation_Date
        {
            get
            {
                string sCreation_Date = null;
                try
                {
					// The date is returned as text through the value's ToString rather than as a
					// date value. It is null when the property is absent or the read throws.
					DateProperty prop = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_CREATION_DATE) as DateProperty;
					sCreation_Date = ( null != prop ) ? prop.Value.ToString() : null;
				}
				catch
				{
				}
                return sCreation_Date;

            }
        }
        /// <summary>
        /// Returns Checked_Out_By of Adobe Documentum object
        /// </summary>
        public string Checked_Out_By
        {
            get
            {
                string objCheckedOutBy = null;
                try
                {
                    objCheckedOutBy = GetStringPropVal(DCTMConstants.ATTR_CHECKED_OUT_BY);
                }
                catch
                {
                }
                return objCheckedOutBy;

            }
        }
        /// <summary>
        /// Returns check out date of Adobe Documentum object
        /// </summary>
        public string Checked_Out_Date
        {
            get
            {
                string sDate = null;
                try
                {
                    DateProperty prop = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_CHECKED_OUT_DATE) as DateProperty;
                    sDate = ( null != prop ) ? prop.Value.ToString() : null;
                }
                catch
                {
                }
                return sDate;

            }
        }
		public bool IsCheckedoutLocally
		{
			get
			{
				// Starts from IsCheckedOut and then also requires the file recorded by
				// GetCheckedoutFilePath to exist on disk. That path is "" when neither the
				// registry nor the INI file records one, and File.Exists("") is false. If anything
				// inside the try throws, bRet keeps the IsCheckedOut value.
				bool	bRet = IsCheckedOut;

				try
				{
					if ( bRet )
					{	//	IsCheckedOut is true, it has to be checked out by someone.
						//	Determine whether it is checked out to local file system or not.
						bRet = File.Exists(GetCheckedoutFilePath());
					}
				}
				catch
				{
				}

				return	( bRet );
			}
		}
		public bool IsCheckedOutLocallyByConnectedUser
		{
			get
			{
				// Adds an exact, case-sensitive comparison of the checkout owner against the
				// connected context's user name. The private GetDCTMNode walk uses this to skip
				// downloading files the user already has checked out.
				bool	bRet = IsCheckedoutLocally;

				try
				{
					if ( bRet )
					{	//	IsCheckedoutLocally is true, it has to be checked out locally.
						//	Check if it is checked out by connected user.
						bRet = ( Checked_Out_By == RepositoryInstance.DCTMRepositoryContextInfo.UserName );
					}
				}
				catch
				{
				}

				return	( bRet );
			}
		}

		public System.Collections.Generic.List<string> Authors
		{
			get
			{
				// Unlike most getters this has no try block, so exceptions from the property
				// lookup reach the caller. A missing property or one that is not a
				// StringArrayProperty gives null, and BuildCollection cannot accept that null.
				StringArrayProperty authors = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_AUTHORS) as StringArrayProperty;
				return ( null != authors ) ? authors.Values : null;
			}
		}

		public System.Collections.Generic.List<string> Keywords
		{
			get
			{
				StringArrayProperty keywords = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_KEYWORDS) as StringArrayProperty;
				return ( null != keywords ) ? keywords.Values : null;
			}
		}

		public string UserComment
		{
			get
			{
				StringProperty comment = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_USER_COMMENT) as StringProperty;
				return ( null != comment ) ? comment.Value : null;
			}
		}

		public bool IsFrozen
		{
			get
			{
				// No try block here either: a missing flag gives false, but a failing lookup
				// propagates.
				return	GetBoolPropVal(DCTMConstants.ATTR_VERSION_IS_FROZEN);
			}
		}

		public bool IsImmutable
		{
			get
			{
				return	GetBoolPropVal(DCTMConstants.ATTR_VERSION_IS_IMMUTABLE);
			}
		}

        /// <summary>
        /// Looks first in the current user's registry, under DCTMConstants.UCF_VIEWED_REGISTRY_KEY
        /// followed by this Id. It falls back to the INI section DCTM_VIEWED_INI_KEY plus Id, key
        /// "FileName", when the key is missing or its value is not a string. The INI default is "",
        /// so the result is "" rather than null when neither source has an entry. Errors are
        /// rethrown, unlike in GetCheckedoutFilePath.
        /// </summary>
        public string LatestViewedFilePath
        {
            get
            {
                try
                {
                    string sUCFLatestViewedPath = null;

                    // Support both new and old UCF registry settings
                    using (Microsoft.Win32.RegistryKey UCFViewedKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(DCTMConstants.UCF_VIEWED_REGISTRY_KEY + "\\" +
                                                                                                                Id
                                                                                                               ))
                        if (UCFViewedKey != null)
                            sUCFLatestViewedPath = UCFViewedKey.GetValue(DCTMConstants.FILE_NAME_VALUE) as string;

                    if (sUCFLatestViewedPath == null)   // UCF registry setting is not configured
                    {                                   // use Documentum INI setting
                        // The buffer capacity is the INI path length plus MAX_FILEPATH_LEN.
                        // GetPrivateProfileString truncates any longer value to fit this size.
                        int nSize = DCTMUtils.GetDctmIniFilePath().Length + DCTMConstants.MAX_FILEPATH_LEN;
                        StringBuilder sbIniViewedPath = new StringBuilder(nSize);

                        GetPrivateProfileString(DCTMConstants.DCTM_VIEWED_INI_KEY + Id,
                                                "FileName", "",
                                                sbIniViewedPath, nSize,
                                                DCTMUtils.GetDctmIniFilePath()
                                               );

                        sUCFLatestViewedPath = sbIniViewedPath.ToString();
                    }

                    return sUCFLatestViewedPath;
                }
                catch
                {
                    throw;
                }
            }
        }

        #region IDCTMObject Members
		/// <summary>
		/// Fetches the attribute definitions of this object's repository type, then selects them in
		/// the order of sm_astrDisplayAttributeList followed by DCTMConstants.CustAttributeList.
		/// Names the type does not define are silently skipped, so the result's order follows the
		/// two lists rather than the type. A name present in both lists is added twice.
		/// </summary>
		public virtual IDCTMAttributes GetDisplayableAttributes()
		{
            IDCTMAttributes     displayableAttributeList;
			IDCTMAttributes		dctmAttributes	= RepositoryInstance.GetType(this).GetAttributes(true);

            displayableAttributeList = new DCTMAttributes();
            foreach (string strAttributeName in sm_astrDisplayAttributeList)
			{
			    foreach (IDCTMAttribute attribute in dctmAttributes)
			    {
					if (strAttributeName == attribute.Name)
					{
						displayableAttributeList.Add(attribute);
						// Stops at the first definition with a matching name, so each list entry
						// contributes at most one attribute.
						break;
					}
			    }
			}
            foreach (string strCustAttributeName in DCTMConstants.CustAttributeList)
            {
                foreach (IDCTMAttribute attribute in dctmAttributes)
                {
                    if (strCustAttributeName == attribute.Name)
                    {
                        displayableAttributeList.Add(attribute);
                        break;
                    }
                }
            }
            return displayableAttributeList;
		}

        /// <summary>
        /// Refetches the type's attribute definitions on every call and searches them linearly. It
        /// returns null when the type has no attribute of that name, and GetAttributeValuePair
        /// passes that null straight into the pair it builds.
        /// </summary>
        private IDCTMAttribute GetDctmAttributes(string attrName)
        {
            IDCTMAttributes dctmAttributes = RepositoryInstance.GetType(this).GetAttributes(true);
            foreach (IDCTMAttribute attr in dctmAttributes)
            {
                if (attrName == attr.Name)
                {
                    return attr;
                }
            }
            return null;
        }
        /// <summary>
        /// Copies the items in enumeration order into a new DCTMCollection. A null argument throws
        /// from the foreach, so callers must pass an existing collection.
        /// </summary>
        private DCTMCollection BuildCollection(System.Collections.ICollection col)
        {
            DCTMCollection dctmCollection = new DCTMCollection();
            foreach (object val in col)
            {
                dctmCollection.Add(val);
            }
            return dctmCollection;
        }
        /// <summary>
        /// An empty collection gives a zero-length array rather than null. The foreach converts
        /// each item to string, so a non-string element throws InvalidCastException.
        /// </summary>
        private string[] BuildStringArray(IDCTMCollection collection)
        {
            if (collection.Count < 1)
            {
                return new string[0];
            }
            int nIdx = 0;
            string[] strValues = new string[collection.Count];
            foreach (string str in collection)
            {
                strValues[nIdx++] = str;
            }
            return strValues;
        }

		/// <summary>
		/// Empty hook that subclasses can override; the base object loads nothing beyond its
		/// DataObject.
		/// </summary>
		public virtual void LoadSpecificProperties	()
		{
		}
 
        /// <summary>
        /// Maps each well-known attribute name to the matching getter. Multi-valued ones (keywords,
        /// authors, version labels) are wrapped in a DCTMCollection. ATTR_IS_PRIVATE goes to the
        /// virtual IsPrivateObject, which is false in this class. Any other name is treated as a
        /// custom attribute and fetched by query.
        /// </summary>
        public IDCTMAttributeValuePair GetAttributeValuePair(string attrName)
        {
            DCTMAttributeValuePair dctmAttValPair =null;
            if (attrName == DCTMConstants.ATTR_ID)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), Id);
            }
            else if (attrName == DCTMConstants.ATTR_NAME)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), Name);
            }
            else if (attrName == DCTMConstants.ATTR_TITLE)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), Title);
            }
            else if (attrName == DCTMConstants.ATTR_SUBJECT)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), Subject);
            }
            else if (attrName == DCTMConstants.ATTR_KEYWORDS)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), BuildCollection(Keywords));
            }
            else if (attrName == DCTMConstants.ATTR_AUTHORS)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), BuildCollection(Authors));
            }
            else if (attrName == DCTMConstants.ATTR_FORMAT)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), Format);
            }
            else if (attrName == DCTMConstants.ATTR_TYPE)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), Type);
            }
            else if (attrName == DCTMConstants.ATTR_USER_COMMENT)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), UserComment);
            }
            else if (attrName == DCTMConstants.ATTR_IS_HIDDEN)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), IsHiddenObject);
            }
            else if (attrName == DCTMConstants.ATTR_IS_PRIVATE)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), IsPrivateObject);
            }
            else if (attrName == DCTMConstants.ATTR_OWNER_NAME)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), OwnerName);
            }
            else if (attrName == DCTMConstants.ATTR_CHECKED_OUT_BY)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), Checked_Out_By);
            }
            else if (attrName == DCTMConstants.ATTR_CHECKED_OUT_DATE)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), Checked_Out_Date);
            }
            else if (attrName == DCTMConstants.ATTR_CHECKED_OUT_MACHINE)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), CheckedOutMachineName);
            }
            else if (attrName == DCTMConstants.ATTR_VERSION_LABEL)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), BuildCollection(Version_Label));
            }
            else if (attrName == DCTMConstants.ATTR_VERSION_IS_FROZEN)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), IsFrozen);
            }
            else if (attrName == DCTMConstants.ATTR_VERSION_IS_IMMUTABLE)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), IsImmutable);
            }
            else if (attrName == DCTMConstants.ATTR_APPLICATION_NAME)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), XMLApplicationName);
            }
            else if (attrName == DCTMConstants.ATTR_CREATION_DATE)
            {
                dctmAttValPair = new DCTMAttributeValuePair(GetDctmAttributes(attrName), Creation_Date);
            }
            else 
            {
                try
                {
                    // A custom attribute with no row in the query result, or any failure while
                    // querying, gives null instead of an exception.
                    dctmAttValPair = GetCustAttribute(attrName);
                    if (dctmAttValPair == null)
                        return null;
                }
                catch
                {
                    return null;
                }
            }
            return dctmAttValPair;

        }
        /// <summary>
        /// Uses the same name-to-getter mapping as GetAttributeValuePair but iterates the
        /// displayable list, so each pair carries the type's own attribute metadata. A name that is
        /// neither mapped nor in CustAttributeList is skipped. A custom attribute whose query
        /// returns nothing or throws is dropped, so the output can be shorter than the displayable
        /// list.
        /// </summary>
        public IDCTMAttributeValuePairs GetDisplayableAttributeValuePairs()
        {
            DCTMAttributeValuePair attValPair = null;
            IDCTMAttributes displayableAttributeList = GetDisplayableAttributes();
            DCTMAttributeValuePairs dctmAttValPairList = new DCTMAttributeValuePairs();

            foreach (IDCTMAttribute attr in displayableAttributeList)
            {
                // Reset on every pass so a pair from the previous attribute can never be added
                // again after a continue-free branch.
                attValPair = null;
                if (attr.Name == DCTMConstants.ATTR_ID)
                {
                    attValPair = new DCTMAttributeValuePair(attr, Id);
                }
                else if (attr.Name == DCTMConstants.ATTR_NAME)
                {
                    attValPair = new DCTMAttributeValuePair(attr, Name);
                }
                else if (attr.Name == DCTMConstants.ATTR_TITLE)
                {
                    attValPair = new DCTMAttributeValuePair(attr, Title);
                }
                else if (attr.Name == DCTMConstants.ATTR_SUBJECT)
                {
                    attValPair = new DCTMAttributeValuePair(attr, Subject);
                }
                else if (attr.Name == DCTMConstants.ATTR_KEYWORDS)
                {
                    attValPair = new DCTMAttributeValuePair(attr, BuildCollection(Keywords));
                }
                else if (attr.Name == DCTMConstants.ATTR_AUTHORS)
                {
                    attValPair = new DCTMAttributeValuePair(attr, BuildCollection(Authors));
                }
                else if (attr.Name == DCTMConstants.ATTR_FORMAT)
                {
                    attValPair = new DCTMAttributeValuePair(attr, Format);
                }
                else if (attr.Name == DCTMConstants.ATTR_TYPE)
                {
                    attValPair = new DCTMAttributeValuePair(attr, Type);
                }
                else if (attr.Name == DCTMConstants.ATTR_USER_COMMENT)
                {
                    attValPair = new DCTMAttributeValuePair(attr, UserComment);
                }       
                else if (attr.Name == DCTMConstants.ATTR_IS_HIDDEN)
                {
                    attValPair = new DCTMAttributeValuePair(attr, IsHiddenObject);
                }
                else if (attr.Name == DCTMConstants.ATTR_IS_PRIVATE)
                {
                    attValPair = new DCTMAttributeValuePair(attr, IsPrivateObject);
                }
                else if (attr.Name == DCTMConstants.ATTR_OWNER_NAME)
                {
                    attValPair = new DCTMAttributeValuePair(attr, OwnerName);
                }
                else if (attr.Name == DCTMConstants.ATTR_CHECKED_OUT_BY)
                {
                    attValPair = new DCTMAttributeValuePair(attr, Checked_Out_By);
                }
                else if (attr.Name == DCTMConstants.ATTR_CHECKED_OUT_DATE)
                {
                    attValPair = new DCTMAttributeValuePair(attr, Checked_Out_Date);
                }
                else if (attr.Name == DCTMConstants.ATTR_CHECKED_OUT_MACHINE)
                {
                    attValPair = new DCTMAttributeValuePair(attr, CheckedOutMachineName);
                }
				else if (attr.Name == DCTMConstants.ATTR_VERSION_LABEL)
				{
					attValPair = new DCTMAttributeValuePair(attr, BuildCollection(Version_Label));
				}
				else if (attr.Name == DCTMConstants.ATTR_VERSION_IS_FROZEN)
				{
					attValPair = new DCTMAttributeValuePair(attr, IsFrozen);
				}
				else if (attr.Name == DCTMConstants.ATTR_VERSION_IS_IMMUTABLE)
				{
					attValPair = new DCTMAttributeValuePair(attr, IsImmutable);
				}
				else if (attr.Name == DCTMConstants.ATTR_APPLICATION_NAME)
				{
					attValPair = new DCTMAttributeValuePair(attr, XMLApplicationName);
				}
                else if (attr.Name == DCTMConstants.ATTR_CREATION_DATE)
                {
                    attValPair = new DCTMAttributeValuePair(attr, Creation_Date);
                }
                else if (DCTMConstants.CustAttributeList.Contains(attr.Name))
                {
                    // Custom attributes are fetched only for names listed in CustAttributeList.
                    // Errors are swallowed so one bad custom attribute does not stop the rest.
                    try
                    {
                        attValPair = GetCustAttribute(attr.Name); 
                        if (attValPair == null)
                            continue;
                    }
                    catch
                    {
                        continue;
                    }
                }
                else
                {
                    continue;
                }

				dctmAttValPairList.Add(attValPair);
			}

			return dctmAttValPairList;
		}
        /// <summary>
        /// Builds a DataObject holding only this identity and the supplied values. A null value
        /// becomes an empty DCTMCollection for a multi-valued attribute or "" for a string; other
        /// types stay null. A null argument, or an input that yields no names, returns without any
        /// service call. The names list doubles as the property profile, so the update returns only
        /// those properties, and those are then copied into the cached object.
        /// </summary>
        public void UpdateAttributes(IDCTMAttributeValuePairs dctmAttValPairs)
        {
			if ( null == dctmAttValPairs )
				return;

			System.Collections.Generic.List<string>	names = new System.Collections.Generic.List<string> ();

			DataObject	dObj = new DataObject(DCTMDataObject.Identity);

			dObj.Properties	= new PropertySet();

			foreach (IDCTMAttributeValuePair pair in dctmAttValPairs)
			{
				object		val = pair.Value;

				if ( null == val )
				{	// Fill a blank value
					if (pair.Attribute.IsMultiValued)
						val = new DCTMCollection();
					else if (pair.Attribute.Type == DCTM_OBJECT_ATTRIBUTE_TYPE.STRING)
						val = "";
				}

				// Each named branch stores the value as-is, as the final branch does for a
				// single-valued attribute. KEYWORDS and AUTHORS, however, are always converted to
				// string arrays without checking IsMultiValued.
				if (pair.Attribute.Name == DCTMConstants.ATTR_NAME)
				{
					names.Add(pair.Attribute.Name);
					dObj.Properties.Set(pair.Attribute.Name, val);
				}
				else if (pair.Attribute.Name == DCTMConstants.ATTR_TITLE)
				{
					names.Add(pair.Attribute.Name);
					dObj.Properties.Set(pair.Attribute.Name, val);
				}
				else if (pair.Attribute.Name == DCTMConstants.ATTR_SUBJECT)
				{
					names.Add(pair.Attribute.Name);
					dObj.Properties.Set(pair.Attribute.Name, val);
				}
				else if (pair.Attribute.Name == DCTMConstants.ATTR_KEYWORDS)
				{
					names.Add(pair.Attribute.Name);
					dObj.Properties.Set(pair.Attribute.Name, BuildStringArray((IDCTMCollection)val));
				}
				else if (pair.Attribute.Name == DCTMConstants.ATTR_AUTHORS)
				{
					names.Add(pair.Attribute.Name);
					dObj.Properties.Set(pair.Attribute.Name, BuildStringArray((IDCTMCollection)val));
				}
				else if (pair.Attribute.Name == DCTMConstants.ATTR_USER_COMMENT)
				{
					names.Add(pair.Attribute.Name);
					dObj.Properties.Set(pair.Attribute.Name, val);
				}
				else if (pair.Attribute.Name == DCTMConstants.ATTR_IS_HIDDEN)
				{
					names.Add(pair.Attribute.Name);
					dObj.Properties.Set(pair.Attribute.Name, val);
				}
                else if (pair.Attribute.Name == DCTMConstants.ATTR_IS_PRIVATE)
                {
                    names.Add(pair.Attribute.Name);
                    dObj.Properties.Set(pair.Attribute.Name, val);
                }
				else if (pair.Attribute.Name == DCTMConstants.ATTR_OWNER_NAME)
				{
					names.Add(pair.Attribute.Name);
					dObj.Properties.Set(pair.Attribute.Name, val);
				}
				else if (pair.Attribute.Name == DCTMConstants.ATTR_APPLICATION_NAME)
				{
					names.Add(pair.Attribute.Name);
					dObj.Properties.Set(pair.Attribute.Name, val);
				}
				else
				{
					names.Add(pair.Attribute.Name);

					// For attributes not named above, multi-valued ones must arrive as an
					// IDCTMCollection of strings, because BuildStringArray converts them to
					// string[].
					if (pair.Attribute.IsMultiValued)
						dObj.Properties.Set(pair.Attribute.Name, BuildStringArray((IDCTMCollection)val));
					else
						dObj.Properties.Set(pair.Attribute.Name, val);
				}
			}

			if ( 0 >= names.Count )
				return;

			try
			{
				PropertyProfile	profile	= new PropertyProfile();

				// SPECIFIED_BY_INCLUDE limits the returned object to exactly the properties just
				// written. That is why the follow-up copy uses the same names list.
				profile.FilterMode		= PropertyFilterMode.SPECIFIED_BY_INCLUDE;

				profile.IncludeProperties = names;

				OperationOptions	opOptions = new OperationOptions();

				opOptions.PropertyProfile = profile;

				DataPackage	dPackage= new DataPackage(dObj);

				DataPackage	dResult = RepositoryInstance.ObjectService.Update(dPackage, opOptions);

				// Assumes the service returns one object. Each named property is replaced in the
				// cache by the server's version, or removed if the server did not send it back.
				UpdateAttributes(dResult.DataObjects[0], names);
			}
			catch (Exception e)
			{
				// Unwraps one level so the caller sees the service-level exception instead of its
				// wrapper.
				throw (e.InnerException == null) ? e : e.InnerException;
			}
        }
        public IDCTMObject CreateFolder(string strName)
        {
            // Creates a folder under this object by passing this as the parent, with no content
            // file or format.
            return RepositoryInstance.CreateObject(strName, DCTMConstants.FOLDER_TYPE_NAME, null, null, this);
        }
        public IDCTMObject CreateDocument(string strName, string strContentFilePath, string strFormat)
        {
            // Creates a document under this object, passing the local content path and format
            // through unchanged.
            return RepositoryInstance.CreateObject(strName, DCTMConstants.DOCUMENT_TYPE_NAME, strContentFilePath, strFormat, this);
        }
        public IDCTMObject Copy(IDCTMObject dctmTargetLocation)
        {
            // function is not implemented in version 1.0 
            return null;
        }
        public IDCTMObject Move(IDCTMObject dctmTargetLocation)
        {
            // function is not implemented in version 1.0 
            return null;
        }
        public IDCTMObject Link(IDCTMObject dctmTargetLocation)
        {
            // function is not implemented in version 1.0 
            return null;
        }
        public void Delete(IDCTMDeleteParam dctmDeleteParam)
		{
			// Forwards to the virtual ExecuteDelete so subclasses can replace the deletion logic
			// while callers keep using Delete.
			ExecuteDelete(dctmDeleteParam);
        }

		public virtual void ExecuteDelete(IDCTMDeleteParam dctmDeleteParam)
		{
			try
			{
				if (dctmDeleteParam == null)
					throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");

				DeleteProfile						delProfile = new DeleteProfile();
				// Only ALL_VERSIONS maps to the library's all-versions strategy; every other
				// strategy value deletes the selected versions.
				delProfile.VersionStrategy				   = (dctmDeleteParam.Version_Deletion_Strategy == DCTM_VERSION_DELETION_STRATEGY.ALL_VERSIONS) ? DeleteVersionStrategy.ALL_VERSIONS : DeleteVersionStrategy.SELECTED_VERSIONS;

				OperationOptions					objOperationOptions = new OperationOptions();
				objOperationOptions.DeleteProfile		   = delProfile;

				RepositoryInstance.ObjectService.Delete(new ObjectIdentitySet(DCTMDataObject.Identity), objOperationOptions);
			}
			catch (Exception e)
			{
				throw (e.InnerException == null) ? e : e.InnerException;
			}
		}

		/// <summary>
		/// Depth-first pre-order: the first element is this data object, followed by the objects
		/// reached recursively through each relationship's target. Every relationship is cast to
		/// ObjectRelationship, so any other kind throws InvalidCastException.
		/// </summary>
		protected ArrayList BuildNestedDCTMObjects(DataObject dataObj)
		{
			ArrayList		dctmObjects		= new ArrayList();

			dctmObjects.Add(RepositoryInstance.BuildDCTMObject(dataObj)); 

			foreach (Relationship relation in dataObj.Relationships)
			{
				ObjectRelationship objRelation	= (ObjectRelationship)relation;
                dctmObjects.AddRange(BuildNestedDCTMObjects(objRelation.Target));
			}
			return dctmObjects;
		}


        public virtual IDCTMObjects RetrieveChildren(bool bRetrieveOnlyImmediateChildren)
		{
			// The base class has no children and treats the request as invalid; types that hold
			// children override this method. GetChildren simply forwards here.
			throw new DCTMException			(	DCTM_ERROR.INVALID_PARAMETERS,
												""
                                            );
		}

        public IDCTMObjects GetChildren(bool bRetrieveOnlyImmediateChildren)
        {
			return RetrieveChildren(bRetrieveOnlyImmediateChildren);
        }

        public IDCTMObjects GetPeerReferences()
        {
            return RepositoryInstance.GetPeerReferences(this);
        }

        /// <summary>
        /// Uses the same two-source lookup as LatestViewedFilePath, but with the check-out registry
        /// key and INI section. Errors are swallowed, so the result is null when a failure happens
        /// before the INI fallback runs. It is "" when the INI file has no entry.
        /// </summary>
        public string GetCheckedoutFilePath()
        {
            string sUCFChkdoutPath = null;
            try
            {
                // First check new UCF registry entry
                using (Microsoft.Win32.RegistryKey UCFChkdoutKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(DCTMConstants.UCF_CHECK_OUT_REGISTRY_KEY + "\\" +
                                                                                                            Id
                                                                                                            ))
                    if (UCFChkdoutKey != null)
                        sUCFChkdoutPath = UCFChkdoutKey.GetValue(DCTMConstants.FILE_NAME_VALUE) as string;

                if (sUCFChkdoutPath == null)    // UCF registry setting is not configured
                {                               // use Documentum INI setting
                    int nSize = DCTMUtils.GetDctmIniFilePath().Length + DCTMConstants.MAX_FILEPATH_LEN;
                    StringBuilder sbIniChkdoutPath = new StringBuilder(nSize);

                    GetPrivateProfileString(DCTMConstants.DCTM_CHKDOUT_INI_KEY + Id,
                                            "FileName", "",
                                            sbIniChkdoutPath, nSize,
                                            DCTMUtils.GetDctmIniFilePath()
                                            );

                    sUCFChkdoutPath = sbIniChkdoutPath.ToString();
                }
            }
            catch
            {
            }

            return sUCFChkdoutPath;
        }

        public string DownloadReadOnlyContent()
        {
            // A new map per call means download tracking starts empty each time and does not carry
            // over between calls.
            Hashtable objectIdMap = new Hashtable();
            return RepositoryInstance.DownloadReadOnlyContent(DCTMDataObject.Identity, objectIdMap);
        }

        public void Rename(string strNewName)
        {
            // A null or empty name is rejected. The rename then goes through UpdateAttributes as a
            // one-pair update using the name attribute's definition taken from
            // GetDisplayableAttributes.
            if (string.IsNullOrEmpty(strNewName))
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
            DCTMAttributeValuePair dctmAttValPair = null;
            foreach (IDCTMAttribute attr in GetDisplayableAttributes())
            {
                if (attr.Name == DCTMConstants.ATTR_NAME)
                {
                    dctmAttValPair = new DCTMAttributeValuePair(attr, strNewName);
                    break;
                }
            }
            {
                DCTMAttributeValuePairs dctmAttValPairs = new DCTMAttributeValuePairs();
                dctmAttValPairs.Add(dctmAttValPair);
                UpdateAttributes(dctmAttValPairs);
            }
        }

        /// <summary>
        /// Checks in through UCF, requesting NEXT_MAJOR or NEXT_MINOR versioning when asked and
        /// SAME_VERSION for any other value. An optional version label is passed, and the
        /// description is stored as the user comment ("" when null). With MakeCurrent the returned
        /// post-check-in attributes are copied into the cache. Otherwise the current version is
        /// fetched with the complete attribute list and replaces the cached DataObject.
        /// </summary>
        public void CheckIn(IDCTMCheckInParam dctmCheckInParam)
		{
			try
			{
				if (dctmCheckInParam == null)
					throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");

				OperationOptions		objOperationOptions		= new OperationOptions();
				ContentTransferProfile	objContentXferProfile	= new ContentTransferProfile();
				objContentXferProfile.TransferMode				= ContentTransferMode.UCF;
				objOperationOptions.ContentTransferProfile		= objContentXferProfile;	
				// The first constructor argument is the negation of KeepCheckedout and the second
				// is MakeCurrent.
				objOperationOptions.CheckinProfile				= new CheckinProfile(!dctmCheckInParam.KeepCheckedout, dctmCheckInParam.MakeCurrent);

				VersionStrategy						kVersioningStrategy		= VersionStrategy.SAME_VERSION;
		
				if (dctmCheckInParam.Versioning_Strategy == DCTM_VERSIONING_STRATEGY.NEXT_MAJOR)
					kVersioningStrategy = VersionStrategy.NEXT_MAJOR;
				else if (dctmCheckInParam.Versioning_Strategy == DCTM_VERSIONING_STRATEGY.NEXT_MINOR)
					kVersioningStrategy = VersionStrategy.NEXT_MINOR;

				List<string> versionLabels	= new List<string>();
				if (dctmCheckInParam.Version_Label != null)
					versionLabels.Add(dctmCheckInParam.Version_Label);

				PropertySet			objPropertySet = new PropertySet();
				objPropertySet.Set	(DCTMConstants.ATTR_USER_COMMENT, ( dctmCheckInParam.Description != null ) ? dctmCheckInParam.Description : "");

				DataObject			objDataObject = new DataObject(DCTMDataObject.Identity);
				objDataObject.Properties			  = objPropertySet;

				PropertyProfile		propProfile		= new PropertyProfile();
				propProfile.FilterMode				= PropertyFilterMode.SPECIFIED_BY_INCLUDE;
				// With MakeCurrent the response must carry every post-check-in attribute for the
				// cache refresh below; otherwise only the id is requested, because the whole
				// object is re-read afterwards.
				propProfile.IncludeProperties.AddRange( ( dctmCheckInParam.MakeCurrent ) ? 
                                                        DCTMConstants.ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_IN : new string[]{ DCTMConstants.ATTR_ID }
                                                      );	//	Need to refresh current object after check-in
				objOperationOptions.PropertyProfile	= propProfile;

				DataPackage dataPackage = null;

				// The check-in call runs while a DCTMUCFDirectory instance is alive, and that
				// instance is disposed as soon as Checkin returns or throws.
				using (DCTMUCFDirectory	outputDir = new DCTMUCFDirectory ())
				{
					dataPackage = RepositoryInstance.VersionControlService.Checkin(new DataPackage(objDataObject), kVersioningStrategy, dctmCheckInParam.KeepCheckedout, versionLabels, objOperationOptions);
				}

				if (dctmCheckInParam.MakeCurrent)
				{
					// This branch runs only when MakeCurrent is true, so the inner conditional
					// always picks ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_IN.
					UpdateAttributes(	dataPackage.DataObjects[0], 
										( dctmCheckInParam.MakeCurrent ) ? DCTMConstants.ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_IN : DCTMConstants.COMPLETE_OBJECT_ATTRIBUTE_LIST
									);
				}
				else
				{
					propProfile = new PropertyProfile();
					propProfile.FilterMode				= PropertyFilterMode.SPECIFIED_BY_INCLUDE;
					propProfile.IncludeProperties.AddRange(DCTMConstants.COMPLETE_OBJECT_ATTRIBUTE_LIST);

					objOperationOptions = new OperationOptions();
					objOperationOptions.PropertyProfile = propProfile;

					// The lookup uses the identity held before the replacement. Afterwards every
					// getter reads the freshly fetched current version.
					DCTMDataObject = RepositoryInstance.VersionControlService.GetCurrent(new ObjectIdentitySet(DCTMDataObject.Identity), objOperationOptions).DataObjects[0];
				}
			}
			catch (Exception e)
			{
				throw (e.InnerException == null) ? e : e.InnerException;
			}
		}

		/// <summary>
		/// Checks out only the primary-format content through UCF, passing RootOnly to the checkout
		/// profile. The post-checkout attributes are copied into the cache, and the local file path
		/// of the first content of the first returned object is returned. That content must be
		/// UcfContent, or the cast throws.
		/// </summary>
		public string CheckOut(IDCTMCheckoutParam dctmCheckoutParam)
		{
			UcfContent						ucfContent		= null;

			try
			{
				if (dctmCheckoutParam == null)
					throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");

				OperationOptions		objOperationOptions = new OperationOptions();
				ContentProfile			contentProfile	= new ContentProfile();
				contentProfile.FormatFilter				= FormatFilter.PRIMARY;
				ContentTransferProfile contentXferProfile = new ContentTransferProfile();
				contentXferProfile.TransferMode			= ContentTransferMode.UCF;
				objOperationOptions.ContentProfile		= contentProfile;
				objOperationOptions.ContentTransferProfile= contentXferProfile;

				objOperationOptions.CheckoutProfile		= new CheckoutProfile(dctmCheckoutParam.RootOnly);

				PropertyProfile		propProfile			= new PropertyProfile();
				propProfile.FilterMode					= PropertyFilterMode.SPECIFIED_BY_INCLUDE;
				propProfile.IncludeProperties.AddRange(DCTMConstants.ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_OUT);

				objOperationOptions.PropertyProfile		= propProfile;

				DataPackage		dataPackage		= null;

				using (DCTMUCFDirectory	outputDir = new DCTMUCFDirectory ())
				{
					dataPackage = RepositoryInstance.VersionControlService.Checkout(new ObjectIdentitySet(DCTMDataObject.Identity), objOperationOptions);
				}
			
				ucfContent		= (UcfContent)dataPackage.DataObjects[0].Contents[0];

				UpdateAttributes(dataPackage.DataObjects[0], DCTMConstants.ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_OUT);
			}
			catch (Exception e)
			{
				throw (e.InnerException == null) ? e : e.InnerException;
			}

			return	(ucfContent == null) ? null : ucfContent.LocalFilePath;
		}

		/// <summary>
		/// Cancels the checkout of this node before looking at its structure. It then retrieves the
		/// virtual-document relationships and recurses into each reference target. Visited ids are
		/// keyed by the identity value's string form.
		/// </summary>
		void	cancelCheckoutVdoc(ObjectIdentity objIdentity, Hashtable objectIdMap)
		{
			// To avoid dead loop while circular reference exists in VDM structure everything
			// that has been download will be be stored in Hashtable.If the docbase Id is already
			// in the hashtable then the method returns.
			if ( objectIdMap.Contains(objIdentity.Value.ToString()) )
				return; // this node has been processed already before
			// The id is recorded before the service call, so any path that leads back to this node
			// returns at the Contains check above.
			objectIdMap[objIdentity.Value.ToString()] = null;

			RepositoryInstance.VersionControlService.CancelCheckout(new ObjectIdentitySet(objIdentity));

			DataObject					vdoc = RepositoryInstance.VirtualDocumentService.Retrieve(objIdentity, new OperationOptions());

			System.Collections.Generic.List<Relationship> children = vdoc.Relationships;

			if ( 0 == children.Count )
				return;

			foreach (Relationship relationShip in children)
			{
				// Every relationship is treated as a ReferenceRelationship; other kinds throw
				// InvalidCastException.
				ReferenceRelationship referenceRelationShip = (ReferenceRelationship)relationShip;

				ObjectIdentity objectIdentity = new ObjectIdentity(objIdentity.RepositoryName);

				// A relationship pointing back at the node itself is skipped. The target is
				// rebuilt as an OBJECT_ID identity in the same repository.
				if (!referenceRelationShip.Target.Value.ToString().Equals(objIdentity.Value.ToString()))
				{
					objectIdentity.Value		= new ObjectId(referenceRelationShip.Target.Value.ToString());
					objectIdentity.ValueType	= ObjectIdentityType.OBJECT_ID;
					cancelCheckoutVdoc			(objectIdentity, objectIdMap);
				}
			}
		}

        public void CancelCheckOut()
        {
			try
			{
				// UCF transfer mode stays in force only around the recursive cancel. The default
				// mode is restored once it finishes.
				RepositoryInstance.SetUCFContentTransferMode	();

				Hashtable		objectIdMap = null;

				using (DCTMUCFDirectory	outputDir = new DCTMUCFDirectory ())
				{
					objectIdMap = new Hashtable();
					cancelCheckoutVdoc(DCTMDataObject.Identity, objectIdMap);
				}

				RepositoryInstance.SetDefaultContentTransferMode();

				DataObject objDataObject = new DataObject(DCTMDataObject.Identity);

				objDataObject.Properties = new PropertySet();

				// The source object has an empty property set. Every name in
				// ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_OUT is therefore removed from the cache and
				// nothing replaces it, and the matching getters report null, false or 0
				// afterwards.
				UpdateAttributes(objDataObject, DCTMConstants.ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_OUT);
            }
			catch (Exception e)
			{
				throw (e.InnerException == null) ? e : e.InnerException;
			}
        }

        public IDCTMObjects GetAllVersions()
        {
            return RepositoryInstance.GetAllVersions(this);
        }

        public IDCTMObjects GetAllCheckedoutObjects()
        {
			return RepositoryInstance.GetAllCheckedoutObjects(this);
        }

		/// <summary>
		/// Marks the node and all its Children, but not its References, as downloaded. The private
		/// GetDCTMNode walk then skips these ids.
		/// </summary>
		private void BuildDownloadedObjectIds(IDCTMNode dctmNode, Hashtable htObjectsIds)
		{
			htObjectsIds[dctmNode.DCTMObject.Id] = null;

			if ( null != dctmNode.Children)
			{
				foreach (IDCTMNode childNode in dctmNode.Children)
				{
					BuildDownloadedObjectIds(childNode, htObjectsIds);
				}
			}
		}

		/// <summary>
		/// Walks the tree depth-first, visiting references before children. A content download
		/// happens for ALWAYS, or for IF_NOT_CHECKED_OUT_BY_CONNECTED_USER_LOCALLY when the user
		/// has no local checkout; any other mode downloads nothing. Ids already covered by an
		/// earlier download are not downloaded again.
		/// </summary>
		private void GetDCTMNode(DCTMNode dctmNode, Hashtable htChildrenObjectsIds, Hashtable htProcessedNodeIds, DCTM_VDM_DOWNLOAD kWhenToDownload)
		{
			if (htProcessedNodeIds.ContainsKey(dctmNode.DCTMObject.Id))
				return;

            bool bDownloadContent = (kWhenToDownload == DCTM_VDM_DOWNLOAD.ALWAYS) ||
                                    (kWhenToDownload == DCTM_VDM_DOWNLOAD.IF_NOT_CHECKED_OUT_BY_CONNECTED_USER_LOCALLY &&
                                    !dctmNode.DCTMObject.IsCheckedOutLocallyByConnectedUser);
            
            if (bDownloadContent && !htChildrenObjectsIds.ContainsKey(dctmNode.DCTMObject.Id))
			{
				dctmNode.DCTMObject.DownloadReadOnlyContent();

				BuildDownloadedObjectIds(dctmNode, htChildrenObjectsIds);
			}
			// The id is marked processed after the download but before recursing, so reference
			// cycles stop at the check at the top.
			htProcessedNodeIds[dctmNode.DCTMObject.Id] = null;

			if (dctmNode.References != null)
			{
				foreach (DCTMNode refNode in dctmNode.References)
				{
					GetDCTMNode(refNode, htChildrenObjectsIds, htProcessedNodeIds, kWhenToDownload);
				}
			}

			if (dctmNode.Children != null)
			{
				foreach (DCTMNode childNode in dctmNode.Children)
				{
					GetDCTMNode(childNode, htChildrenObjectsIds, htProcessedNodeIds, kWhenToDownload);
				}
			}
		}

		/// <summary>
		/// Empty in the base class; Children also returns null here. The tree built by GetDCTMNode
		/// therefore has children only for subclasses that override both.
		/// </summary>
		protected virtual void BuildChildrenDCTMNode(DCTMNode dctmRootNode, Hashtable htObjIdToDCTMNodeWithChildren, System.Collections.Generic.List<Relationship> listChildren)
		{			
		}

		protected virtual DataPackage	Children
		{
			get
			{
				return	null;
			}
		}

		/// <summary>
		/// Returns early when the node's id was already completed or when
		/// RepositoryInstance.IsFrameDocType rejects its Type. The node is recorded before any
		/// recursion so cycles end. Each peer reference becomes a new node whose children are
		/// reused from the map or built through the target's own Children hook. The new node is
		/// expanded recursively, and then the source's own children are processed.
		/// </summary>
		private void BuildReferencedDCTMNode(DCTMNode dctmSrcNode, Hashtable htObjIdToDCTMNodeWithChildren, Hashtable htObjIdToCompleteDCTMNode)
		{
			if ( htObjIdToCompleteDCTMNode.ContainsKey(dctmSrcNode.DCTMObject.Id) 
				 || ! RepositoryInstance.IsFrameDocType(dctmSrcNode.DCTMObject.Type)
			   )
				return;
			htObjIdToCompleteDCTMNode[dctmSrcNode.DCTMObject.Id] = dctmSrcNode;

			DCTMPeerRelations objRelations			= RepositoryInstance.GetPeerRealtions(dctmSrcNode.DCTMObject.Id);
			Hashtable		  objHtPeerRelationsMap = new Hashtable();

			foreach (DCTMPeerRelation relatin in objRelations)
			{
				string	strDescription = relatin.Description;

				// A description starting with FM_ATTR loses that prefix, other descriptions are
				// kept whole, and null stays null. The result is keyed by the relation's ChildId.
				if ((null != strDescription) &&
					(strDescription.StartsWith(DCTMConstants.FM_ATTR)))
					strDescription = strDescription.Substring(DCTMConstants.FM_ATTR.Length);

				objHtPeerRelationsMap[relatin.ChildId] = strDescription;
			}

			ArrayList		dctmReferencesNodes = new ArrayList();

			if (objRelations.Count > 0)
			{
                IDCTMObjects objPeerReferences = RepositoryInstance.GetPeerReferences(dctmSrcNode.DCTMObject);

                foreach(IDCTMObject refObject in objPeerReferences)
				{
					DCTMNode refDCTMNode = new DCTMNode();
				    refDCTMNode.DCTMObject = refObject;

					// Hashtable returns null for a missing key, so a reference without a matching
					// relation gets a null relative path.
					refDCTMNode.ComponentRelativeFilePath	= (string) objHtPeerRelationsMap[refDCTMNode.DCTMObject.Version_Root_Id];

					DCTMNode	dctmNodeWithChild = (DCTMNode)htObjIdToDCTMNodeWithChildren[refObject.Id];

					if ( null == dctmNodeWithChild )
					{
						// Every peer reference must be a DCTMObject instance, because the cast
						// gives access to its protected Children and BuildChildrenDCTMNode.
						DataPackage	children = ((DCTMObject) refObject).Children;

						if ( null != children )
							((DCTMObject) refObject).BuildChildrenDCTMNode(refDCTMNode, htObjIdToDCTMNodeWithChildren, children.DataObjects[0].Relationships);
					}
					else
					{
						refDCTMNode.Children = dctmNodeWithChild.Children;
					}

					BuildReferencedDCTMNode(refDCTMNode,htObjIdToDCTMNodeWithChildren,htObjIdToCompleteDCTMNode);

					dctmReferencesNodes.Add(refDCTMNode);
				}
			} 

			// References is always assigned, so a node with no peer relations ends up with an
			// empty DCTMNodes rather than null.
			dctmSrcNode.References  = new DCTMNodes (dctmReferencesNodes);

			if (dctmSrcNode.Children != null)
			{
				foreach (DCTMNode childNode in dctmSrcNode.Children)
				{
					BuildReferencedDCTMNode(childNode,
											htObjIdToDCTMNodeWithChildren,
											htObjIdToCompleteDCTMNode
											);
				}
			}
		}

		/// <summary>
		/// Builds the tree rooted at this object in up to three passes: children, then peer
		/// references only when bIncludeReferences is true, then the download walk. The root node
		/// is returned even when no pass added anything to it.
		/// </summary>
		public IDCTMNode GetDCTMNode(bool bIncludeReferences, DCTM_VDM_DOWNLOAD kWhenToDownload)
		{
			try
			{
				DCTMNode		dctmRootNode 			= new DCTMNode();
				dctmRootNode.DCTMObject					= this;
				Hashtable		htObjIdToCompleteDCTMNode = new Hashtable();
				Hashtable		htObjIdToDCTMNodeWithChildren = new Hashtable();

				DataPackage	children = Children;

				if ( null != children )
					BuildChildrenDCTMNode(dctmRootNode, htObjIdToDCTMNodeWithChildren, children.DataObjects[0].Relationships);

				if (bIncludeReferences)
					BuildReferencedDCTMNode(dctmRootNode, htObjIdToDCTMNodeWithChildren, htObjIdToCompleteDCTMNode);

				Hashtable		htChildrenObjectsIds  = new Hashtable();
				Hashtable		htProcessedNodeIds    = new Hashtable();

				GetDCTMNode(	dctmRootNode,
								htChildrenObjectsIds,
								htProcessedNodeIds,
								kWhenToDownload
							);

				return dctmRootNode;
			}
			catch (Exception e)
			{
				throw (e.InnerException == null) ? e : e.InnerException;
			}
		}

        public void Update(string strFolderOrCabinetPath, IDCTMComponent dctmComponent, IDCTMCheckInParam dctmCheckInParam)
        {
            try
            {
                // Passes this object as the target of the repository's update together with the
                // folder path, component and check-in settings.
                RepositoryInstance.Update(strFolderOrCabinetPath, this, dctmComponent, dctmCheckInParam);
            }
            catch (Exception e)
            {
                throw (e.InnerException == null) ? e : e.InnerException;
            }
        }

        #endregion

        #endregion

		#region Protected Properties

        /// <summary>
        /// Returns/Sets encapsulated DataObject reference
        /// </summary>

		protected DataObject DCTMDataObject
		{
			get
			{
				return m_objDataObject;
			}
			// CheckIn replaces the whole DataObject through this setter, after which every getter
			// reads the newly fetched object.
			set
			{
				m_objDataObject = value;
			}
		}

        /// <summary>
        /// Returns encapsulated DCTMRepository instance
        /// </summary>

		protected DCTMRepository RepositoryInstance
		{
			get
			{
				return m_objDCTMRepository;
			}
		}

		#endregion 

		#region Public Properties

        /// <summary>
        /// Returns true if object is private, else returns false
        /// </summary>

		public virtual bool IsPrivateObject
		{
			get
			{
				// Always false in this class. GetAttributeValuePair and
				// GetDisplayableAttributeValuePairs report this value rather than a stored
				// property.
				return	false;
			}
		}

        /// <summary>
        /// Returns true if object is hidden, else returns false
        /// </summary>

		public bool IsHiddenObject
		{
			get
			{
				// False when ATTR_IS_HIDDEN is absent; lookup errors are not caught.
				return GetBoolPropVal(DCTMConstants.ATTR_IS_HIDDEN);
			}
		}

        /// <summary>
        /// Returns value of owner_name property
        /// </summary>

		public string OwnerName
		{
			get
			{
				return GetStringPropVal(DCTMConstants.ATTR_OWNER_NAME);
			}
		}
        /// <summary>
        /// returns application name
        /// </summary>
        public virtual string XMLApplicationName
        {
            get
            {
                return GetStringPropVal(DCTMConstants.ATTR_APPLICATION_NAME);
            }
        }

		#endregion 

		#region Protected Methods

        /// <summary>
        /// Returns type of the Adobe Documentum object
        /// </summary>
        /// <returns>Type of adobe DCTM object</returns>

		public virtual DCTM_OBJECT_TYPE	GetObjectType			()
		{
			// Distinguishes only SIMPLE_DOCUMENT from OTHER, by the Id prefix. Unlike the static
			// overload it never returns FOLDER, CABINET or VIRTUAL_DOCUMENT.
			if (!Id.StartsWith(DCTMConstants.DOCUMENT_TYPE_ID))
			{
				return DCTM_OBJECT_TYPE.OTHER;
			}
			return DCTM_OBJECT_TYPE.SIMPLE_DOCUMENT;

		}


        /// <summary>
        /// Retrieves specified integer property from encapsulated data object
        /// </summary>

		protected int GetIntPropVal(string strPropName)
		{
			// Returns 0 when the property is absent or not a NumberProperty. Otherwise Item is
			// cast to int, which can throw; BranchCount catches that and reports 0.
			NumberProperty	prop = DCTMDataObject.Properties.Get(strPropName) as NumberProperty;
			return	( null == prop ) ? 0 : (int)prop.Item;
		}

        /// <summary>
        /// Retrieves specified boolean property from encapsulated data object
        /// </summary>

		protected bool GetBoolPropVal(string strPropName)
		{
			// Returns false when the property is absent or not a BooleanProperty.
			BooleanProperty	prop = DCTMDataObject.Properties.Get(strPropName) as BooleanProperty;
			return	( null == prop ) ? false : prop.Value;
		}

        /// <summary>
        /// Retrieves specified string property from encapsulated data object
        /// </summary>

		protected string GetStringPropVal(string strPropName)
		{
			// Returns null when the property is absent or not a StringProperty.
			StringProperty	prop = DCTMDataObject.Properties.Get(strPropName) as StringProperty;
			return	( null == prop ) ? null : prop.Value;
		}

		#endregion 

        #region IComparable Members
		public virtual int CompareTo(object type)
		{
			// Any folder argument makes this object compare as greater, so folders sort ahead of
			// it. Otherwise names are compared with string.CompareTo, and a non-DCTMObject
			// argument throws InvalidCastException.
			if (type is DCTMFolderObject)
				return 1;
			else
				return Name.CompareTo(((DCTMObject)type).Name);
		}
		#endregion

        #region Public Static Methods

        /// <summary>
        /// Updates attributes of encapsulated dataobject using the specified dataobject
        /// </summary>

		public void UpdateAttributes(DataObject srcDataObj, System.Collections.Generic.ICollection<string> astrAttributeList)
		{
			// Does nothing when the list, the source or its property set is null. For each name
			// the cached property is removed first and then replaced by the source's property when
			// the source has one. A name missing from the source is therefore removed from the
			// cache, not left stale.
			if ( ( astrAttributeList != null ) && ( srcDataObj != null ) && ( srcDataObj.Properties != null ) )
			{
				foreach (string strAttrName in astrAttributeList)
				{
					DCTMDataObject.Properties.Properties.Remove (DCTMDataObject.Properties.Get(strAttrName));
					Property	prop = srcDataObj.Properties.Get(strAttrName);
					if ( null != prop )
						    DCTMDataObject.Properties.Set(prop);

					if (strAttrName == DCTMConstants.ATTR_ID)
					{
						// When ATTR_ID is listed, the source must carry an ObjectIdProperty for
						// it, because the cast and .Value run without a null check. The identity
						// is updated too, so later service calls target the returned object id.
						DCTMDataObject.Identity.Value = new ObjectId(((ObjectIdProperty)prop).Value.Id);
					}
				}
			}
		}

        /// <summary>
        /// Returns type of the Adobe Documentum object
        /// </summary>
        /// <param name="dataObj">instance of DataObject</param>
        /// <returns>Type of Adobe DCTM object</returns>

		public static DCTM_OBJECT_TYPE	GetObjectType (DataObject dataObj)
		{
			// Requires an object id, or throws INVALID_PARAMETERS. The category is picked by id
			// prefix, checking document, then folder, then cabinet. A document becomes
			// VIRTUAL_DOCUMENT when the is-virtual-doc number equals 1, or else when the link
			// count is above 0. Example: is-virtual 0 and link count 3 gives VIRTUAL_DOCUMENT.
			DCTM_OBJECT_TYPE	kObjType = DCTM_OBJECT_TYPE.OTHER;

			ObjectIdProperty	idProp = dataObj.Properties.Get(DCTMConstants.ATTR_ID) as ObjectIdProperty;
			string				strId = (idProp != null) ? idProp.Value.Id : null;

			if ( null == strId )
				throw new DCTMException			( DCTM_ERROR.INVALID_PARAMETERS, "" );

			if ( strId.StartsWith(DCTMConstants.DOCUMENT_TYPE_ID) )
				kObjType = DCTM_OBJECT_TYPE.SIMPLE_DOCUMENT;
			else if ( strId.StartsWith(DCTMConstants.FOLDER_TYPE_ID) )
				kObjType = DCTM_OBJECT_TYPE.FOLDER;
			else if ( strId.StartsWith(DCTMConstants.CABINET_TYPE_ID) )
				kObjType = DCTM_OBJECT_TYPE.CABINET;

			if ( kObjType == DCTM_OBJECT_TYPE.SIMPLE_DOCUMENT )
			{
				bool	bIsVDoc				= false;

				NumberProperty	propRelCnt  = dataObj.Properties.Get(DCTMConstants.ATTR_LINK_COUNT) as NumberProperty;
				NumberProperty	propIsVDoc	= dataObj.Properties.Get(DCTMConstants.ATTR_IS_VIRTUAL_DOC) as NumberProperty;
				bIsVDoc		= ( ( null != propIsVDoc ) && ( 1 == (int)propIsVDoc.Item ) );

				if ( ! bIsVDoc )
					bIsVDoc = ( null != propRelCnt ) && ( (int)propRelCnt.Item > 0 );

				if ( bIsVDoc )
					kObjType = DCTM_OBJECT_TYPE.VIRTUAL_DOCUMENT;
			}


			return kObjType;
		}
        #endregion

        #region Private Methods
        /// <summary>
        /// Queries the value of one custom attribute for this object's Type and Id, and returns
        /// null when the query has no rows. The attribute definition is built as a string-typed,
        /// writable, non-array property named after the returned property. Several rows give a
        /// collection of values and a single row gives a plain string.
        /// </summary>
        DCTMAttributeValuePair GetCustAttribute(string custAttrName)
        {
            if (string.IsNullOrEmpty(custAttrName))
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");

            try
            {
                DataPackage commAttrDataPackage = RepositoryInstance.ExecuteSimpleQuerry(DCTMQuerryStrings.GetCustomAttributeValue(custAttrName,
                                                                                                                                    this.Type,
                                                                                                                                    this.Id
                                                                                                                                   )
                                                                                         );
                System.Collections.Generic.List<string> values = new System.Collections.Generic.List<string>();

                if (commAttrDataPackage.DataObjects.Count > 0)  // comm_attr table does have a value for this object's cust attribute
                {
                    Property prop = commAttrDataPackage.DataObjects[0].Properties.Get(custAttrName);
                    
                    PropertyInfo pInfo = new PropertyInfo();
                    pInfo.Name = prop.Name;
                    pInfo.IsArray = false;
                    pInfo.IsReadOnly = false;
                    pInfo.Label = prop.Name;
                    pInfo.DataType = DataType.STRING;
                    
                    DCTMAttribute dctmAttr = new DCTMAttribute(RepositoryInstance, pInfo);
                    
                    for (int i = 0; i < commAttrDataPackage.DataObjects.Count; ++i)
                    {
                        string value = commAttrDataPackage.DataObjects[i].Properties.Get(custAttrName).GetValueAsString();
                        // Text before the first ";" is dropped together with the two characters
                        // that start at it. Example: "k; v" has IndexOf 1, so Substring(3) gives
                        // "v".
                        if (value.Contains(";"))
                        {
                            values.Add(value.Substring(value.IndexOf(";") + 2));
                        }
                        else
                        {
                            values.Add(value);
                        }
                    }
                    if (values.Count > 1)
                    {
                        // IsArray is set on the PropertyInfo only after the DCTMAttribute was
                        // constructed from it.
                        pInfo.IsArray = true;
                        return new DCTMAttributeValuePair(dctmAttr, BuildCollection(values));
                    }
                    else if (values.Count == 1)
                    {
                        return new DCTMAttributeValuePair(dctmAttr, values[0]);
                    }
                    else
                        return new DCTMAttributeValuePair(dctmAttr, null );
                }
            }
            catch (Exception e)
            {
                throw (e.InnerException == null) ? e : e.InnerException;
            }
            return null;
        }
        #endregion
        #region Private Variables
		/// <summary>
		/// These 19 names fix the order of GetDisplayableAttributes before any custom attributes.
		/// ATTR_IS_PRIVATE is not among them, so displayable pairs include it only if
		/// CustAttributeList names it.
		/// </summary>
		private static string[] sm_astrDisplayAttributeList = new string[] 
		{ 
			DCTMConstants.ATTR_ID, 
			DCTMConstants.ATTR_TYPE,
			DCTMConstants.ATTR_NAME,
			DCTMConstants.ATTR_TITLE,
			DCTMConstants.ATTR_SUBJECT,
			DCTMConstants.ATTR_KEYWORDS,
			DCTMConstants.ATTR_AUTHORS,			
			DCTMConstants.ATTR_USER_COMMENT,
			DCTMConstants.ATTR_FORMAT,
			DCTMConstants.ATTR_APPLICATION_NAME,
			DCTMConstants.ATTR_IS_HIDDEN,
            DCTMConstants.ATTR_OWNER_NAME,
            DCTMConstants.ATTR_CREATION_DATE,
            DCTMConstants.ATTR_CHECKED_OUT_BY,
            DCTMConstants.ATTR_CHECKED_OUT_DATE,
            DCTMConstants.ATTR_CHECKED_OUT_MACHINE,
            DCTMConstants.ATTR_VERSION_LABEL,
            DCTMConstants.ATTR_VERSION_IS_FROZEN,
            DCTMConstants.ATTR_VERSION_IS_IMMUTABLE
		};
        #endregion
        #region Imports
        /// <summary>
        /// The Win32 INI reader copies the value for the given section and key into retVal, up to
        /// size characters. It returns the supplied default when the section or key is missing. The
        /// callers here ignore the returned character count.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section,
                                                          string key,
                                                          string def,
                                                          StringBuilder retVal,
                                                          int size,
                                                          string filePath
                                                         );
        #endregion
    }
}

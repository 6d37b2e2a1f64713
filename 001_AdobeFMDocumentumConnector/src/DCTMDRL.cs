using System;

using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Context;
using Emc.Documentum.FS.DataModel.Core.Properties;
using Emc.Documentum.FS.DataModel.Core.Profiles;
using Emc.Documentum.FS.Services.Core;

namespace Adobe.FM.Documentum.Connector
{
	/// <summary>
	/// Description of a DRL and the relation it refers to
	/// </summary>
	class DCTMDRL : IDCTMDRL
	{
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strDRL"></param>
		/// <param name="dctmRepository"></param>
		public DCTMDRL(string strDRL, DCTMRepository dctmRepository)
		{
			m_objdctmRepository = dctmRepository;
			Parse(strDRL);
		}
		#endregion

		#region Public Members
        /// <summary>
		/// Get the Object ID property of the object
		/// </summary>
        public string Id
        {
			get
			{
                return m_strId;
			}
        }
		/// <summary>
		/// Get the Anchor property of the object
		/// </summary>
		public string Anchor
		{
			get
			{
				return m_strAnchor;
			}
		}
        
		/// <summary>
		/// The source object id represented in the DRL
		/// </summary>
		public string SrcObjectId
		{
			get
			{
				if (Type == DCTM_DRL_TYPE.UNKNOWN)
				{
					throw new DCTMException(DCTM_ERROR.INVALID_OPERATION, "");
				}
				return m_strSrcObjId;
			}
			set
			{
				m_strSrcObjId = value;
			}
		}

		/// <summary>
		/// The target object id represented in the DRL
		/// </summary>
		public String TargetObjectId
		{
			get
			{
				if (Type == DCTM_DRL_TYPE.UNKNOWN)
				{
					throw new DCTMException(DCTM_ERROR.INVALID_OPERATION, "");
				}
				return m_strTargetObjectId;
			}
			set { m_strTargetObjectId = value; }
		}

		/// <summary>
		/// The type of the DRL wrt relationship
		/// </summary>
		public DCTM_DRL_TYPE Type
		{
			get
			{
				return m_kDRLType;
			}

			set
			{
				m_kDRLType = value;
			}
		}

		/// <summary>
		/// Method to resolve the object from the DRL
		/// </summary>
		public void Resolve()
		{
			try
			{
				DataPackage objPackage = Repository.ObjectService.Get(new ObjectIdentitySet(new ObjectIdentity(new ObjectId(Id), Repository.DCTMRepositoryContextInfo.RepositoryName)), null);
				string strTargetObjectVersion = null;
				
				PropertySet objProperties = objPackage.DataObjects[0].Properties;
				if (objPackage.DataObjects[0].Type == DCTMConstants.PEER_LINK_RELATION_TYPE)
				{					
					ObjectIdProperty objIdProp = (ObjectIdProperty)objProperties.Get(DCTMConstants.ATTR_RELATION_PARENT_ID);
					SrcObjectId = objIdProp.Value.Id;
					objIdProp = (ObjectIdProperty)objProperties.Get(DCTMConstants.ATTR_RELATION_CHILD_ID);
					TargetObjectId = objIdProp.Value.Id;
					StringProperty labelProperty = (StringProperty)objProperties.Get(DCTMConstants.ATTR_RELATION_PEER_LINK_LABEL);
					strTargetObjectVersion = labelProperty != null ? labelProperty.Value : null;
					Type = DCTM_DRL_TYPE.PEER_LINK_RELATION;
					
				}
				else if (objPackage.DataObjects[0].Type == DCTMConstants.CHILD_LINK_RELATION_TYPE)
				{
					ObjectIdProperty objIdProp = (ObjectIdProperty)objProperties.Get(DCTMConstants.ATTR_RELATION_PARENT_ID);
					SrcObjectId = objIdProp.Value.Id;
					objIdProp = (ObjectIdProperty)objProperties.Get(DCTMConstants.ATTR_RELATION_COMPONENT_ID);
					TargetObjectId = objIdProp.Value.Id;
					StringProperty labelProperty = (StringProperty)objProperties.Get(DCTMConstants.ATTR_RELATION_CHILD_LINK_LABEL);
					strTargetObjectVersion = labelProperty != null ? labelProperty.Value : null;
					StringProperty stringProperty = (StringProperty)objProperties.Get(DCTMConstants.ATTR_RELATION_CONTAIN_TYPE);
					
					Type = DCTM_DRL_TYPE.CHILD_LINK_RELATION;
					if (stringProperty.Value == DCTMConstants.ATTR_RELATION_CONTAIN_TYPE_ENTITY)
					{
						Type = DCTM_DRL_TYPE.ENTITY_RELATION;
					}
				}
				else
				{
					throw new DCTMException(DCTM_ERROR.FAILURE, "");
				}

				if (string.IsNullOrEmpty(strTargetObjectVersion))
				{
					strTargetObjectVersion = DCTMConstants.CURRENT_VERSION_LABEL;
				}
				// Now that we have the effective target id and version, we get the id of that version
				PropertyProfile propProfile = new PropertyProfile();
				propProfile.FilterMode = PropertyFilterMode.SPECIFIED_BY_INCLUDE;
				propProfile.IncludeProperties = new System.Collections.Generic.List<string>(new string[] { DCTMConstants.ATTR_ID });
				OperationOptions options = new OperationOptions();
				options.PropertyProfile = propProfile;
				ObjectIdentity objIdentity = new ObjectIdentity(Repository.DCTMRepositoryContextInfo.RepositoryName);
				objIdentity.Value = new Qualification(DCTMQuerryStrings.GetRootIdAndVersionLabelQualification(TargetObjectId, strTargetObjectVersion));
                
				objPackage = Repository.ObjectService.Get(new ObjectIdentitySet(objIdentity), options);
				ObjectIdProperty objIdProperty = (ObjectIdProperty)objPackage.DataObjects[0].Properties.Get(DCTMConstants.ATTR_ID);
				TargetObjectId = objIdProperty.Value.Id;
			}
			catch (Exception e)			
			{
				throw e.InnerException == null ? e : e.InnerException;
			}
		}

		/// <summary>
		/// Method to download the target object content
		/// </summary>
		/// <returns></returns>
		public String DownloadTarget()
		{
			return m_objdctmRepository.DownloadReadOnlyContent(TargetObjectId);
		}
		#endregion

		#region Private Members
		/// <summary>
		/// Method to parse the DRL string
		/// </summary>
		/// <param name="strDRL"></param>
		private void Parse(string strDRL)
		{
			Type = DCTM_DRL_TYPE.UNKNOWN;
			if (string.IsNullOrEmpty(strDRL) || !strDRL.StartsWith(DCTMConstants.DRL_PROTOCOL_ID) ||!strDRL.Contains(DCTMConstants.DRL_RELATION_ID))
			{
				throw new DCTMException(DCTM_ERROR.FAILURE, "");
			}
			string[] strRetVal = strDRL.Remove(0, DCTMConstants.DRL_PROTOCOL_ID.Length).Split('/');
			if (strRetVal.Length != 2) 
			{
				throw new DCTMException(DCTM_ERROR.FAILURE, "");
			}

			if (strRetVal[0] != Repository.DCTMRepositoryContextInfo.RepositoryName)
			{
				throw new DCTMException(DCTM_ERROR.FAILURE, "");
			}

			string strId = strRetVal[1];
			strRetVal = strId.Split('?');
			if (strRetVal.Length != 2) 
			{
				throw new DCTMException(DCTM_ERROR.FAILURE, "");
			}
			m_strId = strRetVal[0];
			strId = strRetVal[1];

			strRetVal = strId.Split('&');
			if (strRetVal.Length < 1 || strRetVal.Length > 2) 
			{
				throw new DCTMException(DCTM_ERROR.FAILURE, "");
			}
			string strCurrent = strRetVal[0];
			string[] strCurrentSpec = strCurrent.Split('=');
			string[] strAnchorSpec = null;
			if (strRetVal.Length == 2)
			{
				string strAnchor = strRetVal[1];
				strAnchorSpec = strAnchor.Split('=');
			}
			
			if (strCurrentSpec.Length != 2) 
			{
				throw new DCTMException(DCTM_ERROR.FAILURE, "");
			}
			if (strCurrentSpec[0] != DCTMConstants.DRL_OBJECT_SPEC || strCurrentSpec[1] != DCTMConstants.DRL_RELATION_ID)
			{
				throw new DCTMException(DCTM_ERROR.FAILURE, "");
			}
			if (strAnchorSpec != null) 
			{
				if (strAnchorSpec.Length != 2 || strAnchorSpec[0] != DCTMConstants.DRL_DMS_ANCHOR)
				{
					throw new DCTMException(DCTM_ERROR.FAILURE, "");
				}
				m_strAnchor = strAnchorSpec[1];
			}			
		}
		#endregion

		#region Private Getters
		private DCTMRepository Repository
		{
			get
			{
				return m_objdctmRepository;
			}
		}
		#endregion

		/// <summary>
		/// The source and target object ids
		/// </summary>
		private string m_strSrcObjId, m_strTargetObjectId;
		
		/// <summary>
		/// The Id and Anchor for the DRL
		/// </summary>
		private string m_strId, m_strAnchor;

		/// <summary>
		/// Description for DRL type
		/// </summary>
		private DCTM_DRL_TYPE m_kDRLType;
		
		/// <summary>
		/// Repository instance to which the DRL belongs
		/// </summary>
		private DCTMRepository m_objdctmRepository;
	}
}

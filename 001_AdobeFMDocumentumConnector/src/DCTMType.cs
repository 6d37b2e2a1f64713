using System;
using System.Collections;
using System.Collections.Generic;
using Emc.Documentum.FS.DataModel.Core.Schema;
using Emc.Documentum.FS.DataModel.Core.Profiles;
using Emc.Documentum.FS.DataModel.Core;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMType
    /// </summary>
    internal class DCTMType : IDCTMType, IComparable
    {
        //DFS TypeInfo object which represents the type
        private TypeInfo m_objTypeInfo;

        //Attributes of a type
        private DCTMAttributes m_objDCTMAttributes;

        //DCTMRepository object which has got the given document object
        private DCTMRepository m_objDCTMRepository;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objDCTMRepository">DCTMRepository object</param>
        /// <param name="objTypeInfo">DFS TypeInfo object which represents the type</param>
        public DCTMType(DCTMRepository objDCTMRepository, TypeInfo objTypeInfo)
        {
            if (objDCTMRepository == null || objTypeInfo == null)
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
            }
            
            m_objTypeInfo = objTypeInfo;
            m_objDCTMRepository = objDCTMRepository;
        }
        #region IDCTMType Members

        /// <summary>
        /// Name of the Type
        /// </summary>
        public string Name
        {
            get
            {
                return m_objTypeInfo.Name;
            }
        }

        /// <summary>
        /// Lable of the Type
        /// </summary>        
        public string Label
        {
            get
            {
                return m_objTypeInfo.Label;
            }
        }

        /// <summary>
        /// Description of the type
        /// </summary>
        public string Description
        {
            get
            {
                return m_objTypeInfo.Description;
            }
        }

        /// <summary>
        /// Name of parent type
        /// </summary>
        public string ParentName
        {
            get
            {
                return m_objTypeInfo.ParentName;
            }
        }

        /// <summary>
        /// Attributes of the Type
        /// </summary>
        /// <param name="bFetchCachedAttributes"> true for fetching cached attributes, otherwise fetch attributes with remote call</param>
        public IDCTMAttributes GetAttributes(bool bFetchCachedAttributes)
        {
            try
            {
                if (bFetchCachedAttributes && m_objDCTMAttributes != null)
                {
                    return m_objDCTMAttributes;
                }
                else
                {
                    SchemaProfile objSchemaProfile = new SchemaProfile();
                    objSchemaProfile.IncludeProperties = true;                   
                    
                    OperationOptions objOperationOptions = new OperationOptions();
                    objOperationOptions.SchemaProfile = objSchemaProfile;                        

                    m_objTypeInfo = m_objDCTMRepository.SchemaService.GetTypeInfo(m_objDCTMRepository.DCTMRepositoryContextInfo.RepositoryName,
                                                                                    null,Name, objOperationOptions);

                    ArrayList arrayAttrs = new ArrayList();
                    foreach (PropertyInfo propInfo in m_objTypeInfo.PropertyInfos)
                    {
                        arrayAttrs.Add(new DCTMAttribute(m_objDCTMRepository, propInfo));
                    }
                    
                    arrayAttrs.Sort();
                    
                    m_objDCTMAttributes = new DCTMAttributes(arrayAttrs);
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
            
            return m_objDCTMAttributes;
        }

        /// <summary>
        /// Returns the base type of this type.
        /// </summary>
        /// <returns>
        /// This type if it has no parent or is one of the standard base types; otherwise the nearest ancestor
        /// that has no parent or is one of the standard base types.
        /// </returns>
        public IDCTMType GetBaseType()
        {
            // Only the types listed in BASE_TYPES are treated as base types.
            List<string> standardTypes = new List<string>( DCTMConstants.BASE_TYPES );

            if ( string.IsNullOrEmpty( this.ParentName ) || standardTypes.Contains( this.Name ) )
                return this;


            IDCTMTypes types = m_objDCTMRepository.GetTypes(true);
            Hashtable typesHash = new Hashtable();

            
            foreach (IDCTMType type in types)
                typesHash.Add(type.Name, type);

            IDCTMType parent = (IDCTMType)typesHash[this.ParentName];
            while (parent != null)
            {
                if (String.IsNullOrEmpty(parent.ParentName) || standardTypes.Contains(parent.Name))
                    break;
                parent = (IDCTMType)typesHash[parent.ParentName];
            }
            return parent;

        }


        public bool IsCabinet
        {
            get { return this.GetBaseType().Name == DCTMConstants.CABINET_TYPE_NAME; }
        }
        #endregion

        #region IComparable Members

        public int CompareTo(object type)
        {
            return this.Label.CompareTo(((DCTMType)type).Label);            
        }

        #endregion
    }
}

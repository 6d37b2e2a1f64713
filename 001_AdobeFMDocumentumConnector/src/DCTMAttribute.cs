/*
 * Wraps one DFS PropertyInfo that describes a repository type attribute and exposes it through
 * IDCTMAttribute. Most members read straight from the wrapped PropertyInfo. IsMultiValued and
 * IsReadOnly also write back into that same object. Type and the search-condition members
 * translate DFS enumerations into the connector's own enums with switch statements that fall back
 * to UNDEFINED. Instances compare by Label, which lets a list of attributes be ordered by label
 * with ArrayList.Sort, as DCTMType.GetAttributes does.
 */
using System;
using Emc.Documentum.FS.DataModel.Core.Schema;
using Emc.Documentum.FS.DataModel.Core.Query;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMAttribute
    /// </summary>
    internal class DCTMAttribute : IDCTMAttribute, IComparable
    {
        //PropertyInfo in DFS object which represents the attribute
        private PropertyInfo m_objPropertyInfo;

        //A reference to DCTMRepository which got type object                
        private DCTMRepository m_objDCTMRepository;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objDCTMRepository">DCTMRepository object</param>
        /// <param name="objPropInfo">PropertyInfo in DFS object which represents the attribute</param>
        public DCTMAttribute(DCTMRepository objDCTMRepository, PropertyInfo objPropInfo)
        {
            // Both arguments are required; a null for either throws DCTMException with
            // INVALID_PARAMETERS and an empty message before any field is assigned, so a
            // constructed instance always has a PropertyInfo to read from.
            if (objDCTMRepository == null || objPropInfo == null)
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
            }

            m_objPropertyInfo = objPropInfo;
            m_objDCTMRepository = objDCTMRepository;
        }

        #region IDCTMAttribute Members

        /// <summary>
        /// Returns attribute name
        /// </summary>
        public string Name
        {
            get
            {
                return m_objPropertyInfo.Name;
            }
        }

        /// <summary>
        /// Returns attribute lable name
        /// </summary>
        public string Label
        {
            get
            {
                return m_objPropertyInfo.Label;
            }
        }

        /// <summary>
        /// Indicates if the attribute is a repeating attribute or non repeating attribute
        /// </summary>
        public bool IsMultiValued
        {
            get
            {
                // DFS marks a repeating attribute with its IsArray flag, so this value is the
                // IsArray flag read under another name.
                return m_objPropertyInfo.IsArray;
            }
            set
            {
                // Writes into the wrapped PropertyInfo object itself; no separate copy of the flag
                // is kept here.
                m_objPropertyInfo.IsArray = value;
            }
        }

        /// <summary>
        ///  true if the attribute is read-only, false otherwise
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return m_objPropertyInfo.IsReadOnly;
            }
            set
            {
                // Like IsMultiValued, this mutates the wrapped PropertyInfo rather than a field of
                // this class.
                m_objPropertyInfo.IsReadOnly = value;
            }
        }

        /// <summary>
        /// true if the attribute is searchable, false otherwise
        /// </summary>
        public bool IsSearchable
        {
            get
            {
                return m_objPropertyInfo.IsSearchable;
            }
        }
        
        /// <summary>
        /// true if the attribute is dynamic, false otherwise
        /// </summary>
        public bool IsDynamic
        {
            get
            {
                return m_objPropertyInfo.IsDynamic;
            }
        }

        /// <summary>
        /// true if the attribute is hidden, false otherwise
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return m_objPropertyInfo.IsHidden;
            }
        }

        /// <summary>
        /// true if the attribute is not-NULL, false otherwise
        /// </summary>
        public bool IsNotNULL
        {
            get
            {
                return m_objPropertyInfo.IsNotNull;
            }
        }

        /// <summary>
        /// true if the attribute is required, false otherwise
        /// </summary>
        public bool IsRequired
        {
            get
            {
                return m_objPropertyInfo.IsRequired;
            }
        }

        /// <summary>
        /// Returns attribute string length
        /// </summary>
        public int Length
        {
            get
            {
                // Passed through from DFS unchanged; no conversion or range check is applied here.
                return m_objPropertyInfo.Length;
            }
        }

        /// <summary>
        /// Returns attribute data type
        /// </summary>
        public DCTM_OBJECT_ATTRIBUTE_TYPE Type
        {
            get
            {
                // Starts as UNDEFINED because the switch below has no default branch, so any DFS
                // DataType not listed returns UNDEFINED instead of throwing.
                DCTM_OBJECT_ATTRIBUTE_TYPE eDataType = DCTM_OBJECT_ATTRIBUTE_TYPE.UNDEFINED;

                switch (m_objPropertyInfo.DataType)
                {
                    case DataType.BOOLEAN:
                        eDataType = DCTM_OBJECT_ATTRIBUTE_TYPE.BOOLEAN;
                        break;
                    case DataType.CUSTOM:
                        eDataType = DCTM_OBJECT_ATTRIBUTE_TYPE.CUSTOM;
                        break;
                    case DataType.DATE:
                        eDataType = DCTM_OBJECT_ATTRIBUTE_TYPE.DATE;
                        break;
                    case DataType.DOUBLE:
                        eDataType = DCTM_OBJECT_ATTRIBUTE_TYPE.DOUBLE;
                        break;
                    case DataType.INTEGER:
                        eDataType = DCTM_OBJECT_ATTRIBUTE_TYPE.INTEGER;
                        break;
                    case DataType.LONG:
                        eDataType = DCTM_OBJECT_ATTRIBUTE_TYPE.LONG;
                        break;
                    // The only case whose names differ: DFS OBJECTID becomes the connector's
                    // OBJECT_ID.
                    case DataType.OBJECTID:
                        eDataType = DCTM_OBJECT_ATTRIBUTE_TYPE.OBJECT_ID;
                        break;
                    case DataType.SHORT:
                        eDataType = DCTM_OBJECT_ATTRIBUTE_TYPE.SHORT;
                        break;
                    case DataType.STRING:
                        eDataType = DCTM_OBJECT_ATTRIBUTE_TYPE.STRING;
                        break;                    
                }
                return eDataType;
            }
        }

        /// <summary>
        /// Search conditions for the attribute
        /// </summary>
        public IDCTMSearchConditions SearchConditions
        {
            get
            {
                // A new collection is built on every read, so each call returns a separate list,
                // and adding to it does not change what this attribute reports.
                DCTMSearchConditions objDCTMSearchConditions = new DCTMSearchConditions();
                // When DFS supplies no SearchOperations, the result is an empty collection, never
                // null.
                if (m_objPropertyInfo.SearchOperations != null)
                {                    
                    foreach (Condition condition in m_objPropertyInfo.SearchOperations)
                    {
                        // Each DFS condition is converted one for one and added in the order DFS
                        // listed them.
                        objDCTMSearchConditions.Add(BuildCondition(condition));
                    }
                }                
                return objDCTMSearchConditions;
            }
        }
        
        /// <summary>
        /// Returns default search condition
        /// </summary>
        public IDCTMSearchCondition DefaultSearchCondition
        {
            get
            {
                // Condition is an enum, so this never receives null; an unmapped default yields a
                // DCTMSearchCondition wrapping UNDEFINED rather than a null result.
                return BuildCondition(m_objPropertyInfo.DefaultCondition );
            }
        }

        /// <summary>
        /// Maps a DFS Condition to the matching DCTM_SEARCH_CONDITION and wraps it in a new
        /// DCTMSearchCondition. Fifteen conditions are mapped by name, for example
        /// Condition.GREATER_EQUAL becomes DCTM_SEARCH_CONDITION.GREATER_EQUAL. Any other value
        /// leaves eSearchCondition at UNDEFINED, which is still wrapped and returned.
        /// </summary>
        private DCTMSearchCondition BuildCondition(Condition condition)
        {
            DCTM_SEARCH_CONDITION eSearchCondition = DCTM_SEARCH_CONDITION.UNDEFINED;

            switch (condition)
            {
                case Condition.BEGINS_WITH:
                    eSearchCondition = DCTM_SEARCH_CONDITION.BEGINS_WITH;
                    break;
                case Condition.BETWEEN:
                    eSearchCondition = DCTM_SEARCH_CONDITION.BETWEEN;
                    break;
                case Condition.CONTAINS:
                    eSearchCondition = DCTM_SEARCH_CONDITION.CONTAINS;
                    break;
                case Condition.DOES_NOT_CONTAIN:
                    eSearchCondition = DCTM_SEARCH_CONDITION.DOES_NOT_CONTAIN;
                    break;
                case Condition.ENDS_WITH:
                    eSearchCondition = DCTM_SEARCH_CONDITION.ENDS_WITH;
                    break;
                case Condition.EQUAL:
                    eSearchCondition = DCTM_SEARCH_CONDITION.EQUAL;
                    break;
                case Condition.GREATER_EQUAL:
                    eSearchCondition = DCTM_SEARCH_CONDITION.GREATER_EQUAL;
                    break;
                case Condition.GREATER_THAN:
                    eSearchCondition = DCTM_SEARCH_CONDITION.GREATER_THAN;
                    break;
                case Condition.IN:
                    eSearchCondition = DCTM_SEARCH_CONDITION.IN;
                    break;
                case Condition.IS_NOT_NULL:
                    eSearchCondition = DCTM_SEARCH_CONDITION.IS_NOT_NULL;
                    break;
                case Condition.IS_NULL:
                    eSearchCondition = DCTM_SEARCH_CONDITION.IS_NULL;
                    break;
                case Condition.LESS_EQUAL:
                    eSearchCondition = DCTM_SEARCH_CONDITION.LESS_EQUAL;
                    break;
                case Condition.LESS_THAN:
                    eSearchCondition = DCTM_SEARCH_CONDITION.LESS_THAN;
                    break;
                case Condition.NOT_EQUAL:
                    eSearchCondition = DCTM_SEARCH_CONDITION.NOT_EQUAL;
                    break;
                case Condition.NOT_IN:
                    eSearchCondition = DCTM_SEARCH_CONDITION.NOT_IN;
                    break;
            }            
            return new DCTMSearchCondition(eSearchCondition);
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders attributes by Label using string.CompareTo, so an attribute labelled "Author"
        /// sorts before one labelled "Title". The argument is cast to DCTMAttribute, so passing
        /// another type throws InvalidCastException. A null argument, or a null Label on this
        /// instance, throws NullReferenceException.
        /// </summary>
        public int CompareTo(object type)
        {
            return this.Label.CompareTo(((DCTMAttribute)type).Label);            
        }

        #endregion
    }
}

/*
 * Describes one repository content format by its object id, name, list of classes and description,
 * all fixed at construction. IsXML decides from the class list whether the format counts as XML.
 */
using System.Collections.Generic;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMObjectFormat
    /// </summary>
    internal class DCTMObjectFormat : IDCTMObjectFormat
    {
        private string m_strObjId;
        private string m_strName;
        /// <summary>
        /// The caller's list is stored by reference, not copied, so later changes the caller makes
        /// show up in Class and IsXML. A null list makes both of those members throw.
        /// </summary>
        private List<string> m_listClass;
        private string m_strDescription;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strObjectId">object id</param>
        /// <param name="strName">name</param>
        /// <param name="listClass">list of device class</param>        
        /// <param name="strDescription">description</param>
        public DCTMObjectFormat(string strObjectId, string strName, List<string> listClass, string strDescription)
        {            
            m_strObjId = strObjectId;
            m_strName = strName;
            m_listClass = listClass;
            m_strDescription = strDescription;
        }

        #region IDCTMObjectFormat Members

        public string Name
        {
            get
            {
                return m_strName;
            }
        }


        public string[] Class
        {
            get
            {
                // ToArray returns a new array on each call, so changes to the returned array do
                // not reach the stored list.
                return m_listClass.ToArray();
            }
        }

        public string Description
        {
            get
            {
                return m_strDescription;
            }
        }

        public bool IsXML
        {
            get
            {
                foreach (string strClass in m_listClass)
                {
                    // The comparison ignores case, so a class that differs from
                    // DCTMConstants.XML_FORMAT only in letter case still makes the format XML. The
                    // first match returns true, and an empty list gives false.
                    if (string.Compare(strClass, DCTMConstants.XML_FORMAT, true) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion
    }
}

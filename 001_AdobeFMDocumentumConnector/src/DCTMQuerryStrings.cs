using System;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// Class which encapsulates all the SQL Querry strings (all those which are not specific to instrumetn-DB)
    /// Note: It doesnt really give any advantage to store the strings only once, but still for ease of maintenance,
    /// and also to centralise and localise all Querry changes here.
    /// </summary>
    static internal class DCTMQuerryStrings
    {
        /// <summary>
        /// Method to retrive the user info querry sring with the user login name
        /// </summary>
        /// <param name="strUserLoginName">User login name</param>
        /// <returns></returns>
        public static string GetUserInfoOnLoginName(string strUserLoginName)
        {
            return string.Format(sm_strGetUserInfoOnLoginName, EscapeDqlValue(strUserLoginName));
        }
        /// <summary>
        /// Method to retrive the type createion querry with the subtype name and parent type name
        /// </summary>
        /// <param name="strSubTypeName">Derived type name</param>
        /// <param name="strSubTypeParentName">Super type(parent type) name</param>
        /// <returns></returns>
        public static string CreateSubTypeQuerry(string strSubTypeName, string strSubTypeParentName)
        {
            return string.Format(sm_strCreateSubTypeQuerry, strSubTypeName, strSubTypeParentName);
        }
        /// <summary>
        /// Method to retrieve the querry string with which is results in the list of object formats in the repository
        /// </summary>
        /// <returns></returns>
        public static string GetObjectFormatsQuerry()
        {
            return sm_strGetObjectFormatsQuerry;
        }
        /// <summary>
        /// Method to retrieve the querry string with which is results in the XML formats in the repository
        /// </summary>
        /// <returns></returns>
        public static string GetXMLFormatsQuerry()
        {
            return sm_strGetXMLFormatsQuerry;
        }
        /// <summary>
        /// Method to retrive the object querry with an object id
        /// </summary>
        /// <param name="strObjId">Object id</param>
        /// <returns></returns>
        public static string GetObjectOnIdQuerry(string strObjId)
        {
            return string.Format(sm_strGetObjectOnIdQuerry, sm_strAttributes, EscapeDqlValue(strObjId));
        }
        /// <summary>
        /// Method to retrive the querry string for retrieving peer relation objects(non-virtual-document relationship objects generally across dm_relation)
        /// </summary>
        /// <param name="strParentId">Object id of whose peer relationships need to be searched for</param>
        /// <returns></returns>
        public static string GetPeerRelationObjectsQuerryOnParentId(string strParentId)
        {
            return string.Format(sm_strGetPeerRelationObjectsQuerryOnParentId, EscapeDqlValue(strParentId));
        }
        /// <summary>
        /// Method to retrive the querry string for retrieving document containment (virtual document relationship objects across dmr_containment)
        /// with which virtual doc parent is denoted by its object id
        /// </summary>
        /// <param name="strParentId">Object id of virtual doc parent whose contained objects need to be retrieved</param>
        /// <returns></returns>
        public static string GetVDRelationObjectsQuerryOnParentId(string strParentId)
        {
            return string.Format(sm_strGetVDRelationObjectsQuerryOnParentId, EscapeDqlValue(strParentId));
        }
        #region Get Children Querries - includes all the DM_CABINET, SUBCABINET, FOLDER & DM_DOCUMENT (that is the entire tree under the folder) 
        /// <summary>
        /// Method to retrive the querry string to retrieve all cabinets
        /// </summary>
        /// <returns></returns>
        public static string GetCabinetsQuerry()
        {
            return sm_strGetAllCabinetsQuerry;
        }
        /// <summary>
        /// Method to retrive the querry string to retrieve the immediate children of a folder with its id
        /// </summary>
        /// <param name="strContainerId">folder Id </param>
        /// <returns></returns>
        public static string GetDirectChildrenOfContainerOnIdQuerry(string strContainerId)
        {
            return string.Format(sm_strGetDirectChildrenOfContainerOnIdQuerry, sm_strAttributes, EscapeDqlValue(strContainerId));
        }
        #endregion

        #region Get All Versions
        /// <summary>
        /// Method to retrive the querry string to retrieve all versions(including non-current ones) of an object
        /// with its root object ID
        /// </summary>
        /// <param name="strVersionTreeRootObjectId">object-id of root object</param>
        /// <returns></returns>
        public static string GetAllVersionedObjectsOnRootObjectIdQuerry(string strVersionTreeRootObjectId)
        {
            return string.Format(sm_strGetAllVersionsOfObjectQuerry, sm_strAttributes, EscapeDqlValue(strVersionTreeRootObjectId));
        }
        #endregion

        #region Get Checked out querries

        /// <summary>
        /// Method to retrive the querry string for retirving checked-out (locked) object in the repository
        /// </summary>
        /// <returns></returns>
        public static string GetAllCheckedoutObjectInRepositoryQuerry()
        {
            return string.Format(sm_strGetAllCheckedoutObjectInRepositoryQuerry, sm_strAttributes);
        }
        /// <summary>
        /// Method to retrive the querry string for retirving checked-out (locked) object in the repository with
        /// container ID specifying the path of the container
        /// </summary>
        /// <param name="strContainerId">container id which specifies the container to start the query from</param>
        /// <returns></returns>
        public static string GetAllCheckedoutObjectInContainerIdQuerry(string strContainerId)
        {
            return string.Format(sm_strGetAllCheckedoutObjectInContainerIdQuerry, sm_strAttributes, EscapeDqlValue(strContainerId));
        }
        /// <summary>
        /// Method to retrive the querry string for retirving checked-out (locked) object in the repository with
        /// container path specifying the path of the container
        /// </summary>
        /// <param name="strContainerPath">container path which specifies the container to start the query from</param>
        /// <returns></returns>
        public static string GetAllCheckedoutObjectInContainerPathQuerry(string strContainerPath)
        {
            return string.Format(sm_strGetAllCheckedoutObjectInContainerPathQuerry, sm_strAttributes, EscapeDqlValue(strContainerPath));
        }
        #endregion

        /// <summary>
        /// Method to exclude the object IDs with which the name is searched for, or without the excludable
        /// IDs the search on name will take a long time
        /// </summary>
        /// <param name="strRootId">root object ID</param>
        /// <param name="strVersionLabel">version label to search for</param>
        /// <returns></returns>
        public static string GetRootIdAndVersionLabelQualification(string strRootId, string strVersionLabel)
        {
            return string.Format(sm_strRootIdAndVersionLabelQualification, EscapeDqlValue(strRootId), EscapeDqlValue(strVersionLabel));
        }

        /// <summary>
        ///This method prepares a querry string based on the passed customAttributeName and objectType to retrieve the value of corresponding object id from the specified object.
        /// </summary>
        /// <param name="custAttrName"></param>
        /// <param name="objectType"></param>
        /// <param name="objectId"></param>
        /// <returns>querry string</returns>
        public static string GetCustomAttributeValue(string custAttrName, string objectType, string objectId)
        {
            return string.Format(sm_strGetCustomAttributeValue, custAttrName, objectType, EscapeDqlValue(objectId));
        }

        /// <summary>
        /// Doubles the single quotes of a value placed inside a quoted string literal of a querry
        /// </summary>
        /// <param name="strValue">value to escape</param>
        /// <returns>escaped value</returns>
        private static string EscapeDqlValue(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// Format: Argument0: user login name
        /// Example: SELECT * FROM dm_user WHERE "user_login_name"='&lt;login name&gt;'
        /// </summary>
        static private string sm_strGetUserInfoOnLoginName  = "SELECT * FROM dm_user WHERE \"user_login_name\"='{0}'";
        /// <summary>
        /// Format: Argument0: subtype name, Argument1: super type name
        /// Example: CREATE TYPE Doc2 SUPERTYPE dm_document
        /// </summary>
        static private string sm_strCreateSubTypeQuerry = "CREATE TYPE {0} SUPERTYPE {1}";
        /// <summary>
        /// Format: Plain text
        /// Example: SELECT r_object_id, name, description, format_class FROM "dm_format"
        /// </summary>
        static private string sm_strGetObjectFormatsQuerry = "SELECT r_object_id, name, description, format_class FROM \"dm_format\"";
        static private string sm_strGetXMLFormatsQuerry = "SELECT r_object_id, name, description, format_class FROM \"dm_format\" WHERE ANY format_class='XML'";
        /// <summary>
        /// Format: Argument0: parent object id
        /// Example: SELECT r_object_id, relation_name, parent_id, child_id, child_label, permanent_link, order_no, description FROM "dm_relation" WHERE "parent_id"='0900393b8000005b'
        /// </summary>
        static private string sm_strGetPeerRelationObjectsQuerryOnParentId = "SELECT r_object_id, relation_name, parent_id, child_id, child_label, permanent_link, order_no, description FROM \"dm_relation\" WHERE \"parent_id\"='{0}'";
        static private string sm_strGetVDRelationObjectsQuerryOnParentId = "SELECT r_object_id, parent_id, component_id, version_label, a_contain_type, a_contain_desc, order_no FROM \"dmr_containment\" WHERE \"parent_id\"='{0}' ORDER BY \"order_no\"";
        /// <summary>
        /// Format: Argument0: attribute list, Argument1: object id
        /// Example: SELECT <attribute clause> FROM "dm_sysobject" (ALL) WHERE "r_object_id"='0900393b8000004b'
        /// </summary>
        static private string sm_strGetObjectOnIdQuerry = "SELECT {0}FROM \"dm_sysobject\" (ALL) WHERE \"r_object_id\"='{1}'";
        static private string sm_strRootIdAndVersionLabelQualification = "\"dm_sysobject\" (ALL) WHERE (\"i_chronicle_id\"='{0}' AND ANY \"r_version_label\"='{1}')";
        static private string sm_strGetAllCabinetsQuerry = "SELECT r_object_id, a_is_hidden, r_object_type, is_private, object_name, owner_name, title, subject, keywords, authors, r_version_label, r_frozen_flag, r_immutable_flag, r_creation_date FROM \"dm_cabinet\" ORDER BY \"object_name\"";
        /// <summary>
        /// Format: Argument0: attribute list, Argument1: container id
        /// Example: SELECT <attribute clause> FROM "dm_sysobject" WHERE FOLDER (ID('0b00393b800042c7')) ORDER BY "object_name"
        /// </summary>
        static private string sm_strGetDirectChildrenOfContainerOnIdQuerry = "SELECT {0}FROM \"dm_sysobject\" WHERE FOLDER (ID('{1}')) ORDER BY \"object_name\"";
        /// <summary>
        /// Format: Argument0: attribute list, Argument1: container id
        /// </summary>
        static private string sm_strGetAllChildrenOfContainerOnIdQuerry = "SELECT {0}FROM \"dm_sysobject\" WHERE FOLDER (ID('{1}'), DESCEND) ORDER BY \"object_name\"";
        /// <summary>
        /// Format: Argument0: attribute list, Argument1: container path
        /// </summary>
        static private string sm_strGetDirectChildrenOfContainerOnPathQuerry = "SELECT {0}FROM \"dm_sysobject\" WHERE FOLDER ('{1}') ORDER BY \"object_name\"";
        /// <summary>
        /// Format: Argument0: attribute list, Argument1: container path
        /// </summary>
        static private string sm_strGetAllChildrenOfContainerOnPathQuerry = "SELECT {0}FROM \"dm_sysobject\" WHERE FOLDER ('{1}', DESCEND) ORDER BY \"object_name\"";
        /// <summary>
        /// Format: Argument0: attribute list, Argument1: root object id
        /// Example: SELECT <attribute clause> FROM "dm_document" (ALL) WHERE "i_chronicle_id"='0900393b8000005c'
        /// </summary>
        static private string sm_strGetAllVersionsOfObjectQuerry = "SELECT {0}FROM \"dm_document\" (ALL) WHERE \"i_chronicle_id\"='{1}'";
        /// <summary>
        /// Format: Argument0: Attributes list
        /// </summary>
        static private string sm_strGetAllCheckedoutObjectInRepositoryQuerry = "SELECT {0}FROM \"dm_sysobject\" (ALL) WHERE \"r_lock_owner\" IS NOT NULLSTRING ORDER BY \"object_name\"";
        /// <summary>
        /// Format: Argument0: Attributes list, Argument1: Folder combination 1 - container id
        /// </summary>
        static private string sm_strGetAllCheckedoutObjectInContainerIdQuerry = "SELECT {0}FROM \"dm_sysobject\" (ALL) WHERE ( FOLDER (ID('{1}'), DESCEND) AND \"r_lock_owner\" IS NOT NULLSTRING ) ORDER BY \"object_name\"";
        /// <summary>
        /// Format: Argument0: Attributes list, Argument1: Folder combination 2 - container path
        /// </summary>
        static private string sm_strGetAllCheckedoutObjectInContainerPathQuerry = "SELECT {0}FROM \"dm_sysobject\" (ALL) WHERE ( FOLDER ('{1}', DESCEND) AND \"r_lock_owner\" IS NOT NULLSTRING ) ORDER BY \"object_name\"";
        /// <summary>
        /// Format: Argument0: Attributes list, Argument1: Object type, Argument2: Object Id
        /// </summary>
        static private string sm_strGetCustomAttributeValue = "Select {0} FROM \"{1}\" (ALL) WHERE \"r_object_id\"='{2}'";
        /// <summary>
        /// Format: Attributes list(r_object_id)
        /// </summary>
        static private string sm_strAttributes = "r_object_id, a_is_hidden, r_object_type, a_content_type, r_lock_owner, r_lock_date, r_lock_machine, i_latest_flag, i_has_folder, i_branch_cnt, object_name, title, subject, keywords, authors, r_version_label, i_chronicle_id, r_frozen_flag, r_immutable_flag, r_is_virtual_doc, r_link_cnt, a_category, owner_name ";
    }
}

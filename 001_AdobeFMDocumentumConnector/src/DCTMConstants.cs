/*
 * Central table of the values shared across the connector: repository type ids, object and
 * relation attribute names, format and type names, registry and ini keys, and size limits, plus
 * one mutable list of custom attribute names. All members are public static fields rather than
 * const or readonly, so any code can reassign them at run time and every reader sees the change.
 * The array fields are built from the string fields declared above them. C# runs static
 * initializers in textual order, so those strings must stay ahead of the arrays that use them, or
 * the arrays would capture null entries.
 */
using System;
using System.Collections.Generic;

namespace Adobe.FM.Documentum.Connector
{
    class DCTMConstants
    {
        //Various type ids

        public static string FOLDER_TYPE_ID = "0b";
        public static string CABINET_TYPE_ID = "0c";
        public static string DOCUMENT_TYPE_ID = "09";
        
        /// <summary>
        /// Default page size. DCTMSearchParam copies it into ResultSetCount, which DCTMSearchResult
        /// uses both as the first MaxResultPerSource and as the step between pages.
        /// </summary>
        public static int QUERY_MAX_RESULT = 500;

        //Various main dctm attributes fetched..

        public static string ATTR_ID = "r_object_id";
        /// <summary>
        /// Repository attribute names, passed to the search service through
        /// COMPLETE_OBJECT_ATTRIBUTE_LIST, so each must match the repository's attribute name
        /// exactly.
        /// </summary>
        public static string ATTR_NAME = "object_name";
        public static string ATTR_TITLE = "title";
        public static string ATTR_SUBJECT = "subject";
        public static string ATTR_KEYWORDS = "keywords";
        public static string ATTR_AUTHORS = "authors";
        public static string ATTR_FORMAT = "a_content_type";
        public static string ATTR_TYPE = "r_object_type";
        public static string ATTR_USER_COMMENT = "log_entry";
        public static string ATTR_IS_HIDDEN = "a_is_hidden";
        public static string ATTR_IS_PRIVATE = "is_private";
        public static string ATTR_OWNER_NAME = "owner_name";
        public static string ATTR_CREATION_DATE = "r_creation_date";
        /// <summary>
        /// These three lock attributes (checked-out by, date and machine) are reused by each of the
        /// post-operation refresh lists below.
        /// </summary>
        public static string ATTR_CHECKED_OUT_BY = "r_lock_owner";
        public static string ATTR_CHECKED_OUT_DATE = "r_lock_date";
        public static string ATTR_CHECKED_OUT_MACHINE = "r_lock_machine";
        public static string ATTR_VERSION_LABEL = "r_version_label";
        public static string ATTR_VERSION_ROOT_ID = "i_chronicle_id";
        public static string ATTR_VERSION_IS_LATEST = "i_latest_flag";
        public static string ATTR_VERSION_BRANCH_COUNT = "i_branch_cnt";
        public static string ATTR_VERSION_IS_CURRENT = "i_has_folder";
        public static string ATTR_VERSION_IS_FROZEN = "r_frozen_flag";
        public static string ATTR_VERSION_IS_IMMUTABLE = "r_immutable_flag";
        public static string ATTR_APPLICATION_NAME = "a_category";
        public static string ATTR_IS_VIRTUAL_DOC = "r_is_virtual_doc";
        public static string ATTR_LINK_COUNT = "r_link_cnt";

        //Various relation attributes fetched..

        public static string ATTR_RELATION_PARENT_ID = "parent_id";
        public static string ATTR_RELATION_CHILD_ID = "child_id";
        public static string ATTR_RELATION_PEER_LINK_LABEL = "child_label";
        public static string ATTR_RELATION_CHILD_LINK_LABEL = "version_label";
        public static string ATTR_RELATION_COMPONENT_ID = "component_id";
        public static string ATTR_RELATION_CONTAIN_TYPE = "a_contain_type";
        public static string ATTR_RELATION_NAME = "relation_name";
        public static string ATTR_RELATION_CONTAIN_TYPE_CHILD_LINK = "CHILD_LINK";
        public static string ATTR_RELATION_CONTAIN_TYPE_ENTITY = "ENTITY";

        /// <summary>
        /// The label value CURRENT itself, as opposed to the attribute name held in
        /// ATTR_VERSION_LABEL.
        /// </summary>
        public static string CURRENT_VERSION_LABEL = "CURRENT";
        
        /// <summary>
        /// Type names for the two relation kinds, peer and child link, followed by the peer
        /// relation name and further attribute names read from relations.
        /// </summary>
        public static string PEER_LINK_RELATION_TYPE = "dm_relation";
        public static string CHILD_LINK_RELATION_TYPE = "dmr_containment";
        public static string PEER_LINK_RELATION_TYPE_NAME = "peer";
        public static string ATTR_PEER_RELATION_DESCRIPTION = "description";
        public static string ATTR_VIRTUAL_DOCUMENT_RELATION_ORDER_NO = "order_no";
        public static string ATTR_VIRTUAL_DOCUMENT_RELATION_DESCRIPTION = "a_contain_desc";

        public static string FM_ATTR = "~FRAMEMAKER~";
        
        /// <summary>
        /// Base object type names. BASE_TYPES below is built from these three, so they must stay
        /// declared before it.
        /// </summary>
        public static string FOLDER_TYPE_NAME = "dm_folder";
        public static string CABINET_TYPE_NAME = "dm_cabinet";
        public static string DOCUMENT_TYPE_NAME = "dm_document";

        //Searchable doctype information

        public static string[] BASE_TYPES = new string[] {DCTMConstants.DOCUMENT_TYPE_NAME,
                                                         DCTMConstants.FOLDER_TYPE_NAME,
                                                         DCTMConstants.CABINET_TYPE_NAME};
        public static bool SEARCH_SUB_TYPES = true;
        /// <summary>
        /// SEARCHABLE_TYPES refers to the very same array object as BASE_TYPES, not a copy.
        /// Changing an element through either field therefore changes both.
        /// </summary>
        public static string[] SEARCHABLE_TYPES = DCTMConstants.BASE_TYPES;

        // Various Format Attributes

        public static string ATTR_FORMAT_NAME = "name";
        public static string ATTR_FORMAT_CLASS = "format_class";
        public static string ATTR_FORMAT_DESCRIPTION = "description";

        public static string ATTR_USER_NAME = "user_name";
        public static string ATTR_USER_LOGIN_NAME = "user_login_name";

        public static string FILE_NAME_VALUE = "FileName";

        #region UCF registry value declaration
        /// <summary>
        /// Registry subkey paths. Each doubled backslash in the literal is a single backslash in
        /// the actual path.
        /// </summary>
        public static string UCF_VIEWED_REGISTRY_KEY = "Software\\Documentum\\Common\\ViewFiles";
        public static string UCF_CHECK_OUT_REGISTRY_KEY = "Software\\Documentum\\Common\\WorkingFiles";        
        #endregion

        // various OAM Constants
        public static string DRL_PROTOCOL_ID = "dctm://";
        public static string DRL_OBJECT_SPEC = "DMS_OBJECT_SPEC";
        public static string DRL_OBJECT_ID = "OBJECT_ID";
        public static string DRL_RELATION_ID = "RELATION_ID";
        public static string DRL_CHRONICLE_ID = "CHRONICLE_ID";
        public static string DRL_DMS_VNUM = "DMS_VNUM";
        public static string DRL_DMS_VLAB = "DMS_VLAB";
        public static string DRL_DMS_ANCHOR = "DMS_ANCHOR";

        // OAM specific attributes
        public static string UNKNOWN_FORMAT = "unknown";
        public static string FM_DOC_FORMAT = "fm_doc_format";
        public static string FM_MIF_FORMAT = "fm_mif_format";
        public static string FM_BOOK_FORMAT = "fm_book_format";
        public static string FM_BOOK_MIF_FORMAT = "fm_book_mif_format";
        public static string FM_FORMAT = "fm";
        public static string BOOK_FORMAT = "book";
        public static string MIF_FORMAT = "mif";
        public static string XML_FORMAT = "xml";
        /// <summary>
        /// Repository type names for the four FrameMaker kinds. DCTM_FRAME_TYPE_NAMES lists them in
        /// the order document, MIF, book, book MIF.
        /// </summary>
        public static string DCTM_FM_TYPE_NAME = "adobe_fm_document";
        public static string DCTM_MIF_TYPE_NAME = "adobe_fm_mif_document";
        public static string DCTM_BOOK_TYPE_NAME = "adobe_fm_book_document";
        public static string DCTM_BOOK_MIF_TYPE_NAME = "adobe_fm_book_mif_document";
        public static string[] DCTM_FRAME_TYPE_NAMES = new string[] { DCTMConstants.DCTM_FM_TYPE_NAME,
                                                                     DCTMConstants.DCTM_MIF_TYPE_NAME,
                                                                     DCTMConstants.DCTM_BOOK_TYPE_NAME,
                                                                     DCTMConstants.DCTM_BOOK_MIF_TYPE_NAME};

        /// <summary>
        /// Seven of the attribute names above, grouped here as the boolean-valued ones.
        /// </summary>
        public static string[] BOOLEAN_ATTRIBUTE_LIST = new string[] {ATTR_IS_HIDDEN,
                                                                      ATTR_IS_PRIVATE,
                                                                      ATTR_VERSION_IS_LATEST,
                                                                      ATTR_VERSION_IS_CURRENT,
                                                                      ATTR_VERSION_IS_FROZEN,
                                                                      ATTR_VERSION_IS_IMMUTABLE, 
                                                                      ATTR_IS_VIRTUAL_DOC};

        /// <summary>
        /// The property list DCTMSearchResult requests for every search. It includes ATTR_IS_HIDDEN
        /// but not ATTR_IS_PRIVATE, which DCTMSearchResult appends only for cabinet types. That
        /// append goes into a new List built from this array, so the array itself never changes.
        /// </summary>
        public static string[] COMPLETE_OBJECT_ATTRIBUTE_LIST = new string[] {ATTR_ID, 
                                                                              ATTR_NAME, 
                                                                              ATTR_TITLE,
                                                                              ATTR_SUBJECT,
                                                                              ATTR_KEYWORDS,
                                                                              ATTR_AUTHORS,
                                                                              ATTR_FORMAT, 
                                                                              ATTR_TYPE,
                                                                              ATTR_USER_COMMENT,
                                                                              ATTR_IS_HIDDEN,
                                                                              ATTR_OWNER_NAME, 
                                                                              ATTR_CREATION_DATE, 
                                                                              ATTR_CHECKED_OUT_BY, 
                                                                              ATTR_CHECKED_OUT_DATE,
                                                                              ATTR_CHECKED_OUT_MACHINE, 
                                                                              ATTR_VERSION_LABEL, 
                                                                              ATTR_VERSION_ROOT_ID, 
                                                                              ATTR_VERSION_IS_LATEST,
                                                                              ATTR_VERSION_BRANCH_COUNT, 
                                                                              ATTR_VERSION_IS_CURRENT, 
                                                                              ATTR_VERSION_IS_FROZEN,
                                                                              ATTR_VERSION_IS_IMMUTABLE, 
                                                                              ATTR_IS_VIRTUAL_DOC, 
                                                                              ATTR_LINK_COUNT,
                                                                              ATTR_APPLICATION_NAME};
        /// <summary>
        /// Unlike the checkout and cancel lists, this one starts with ATTR_ID and also carries the
        /// log entry and the version attributes alongside the lock fields.
        /// </summary>
        public static string[] ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_IN = new string[] {ATTR_ID,
                                                                                       ATTR_CHECKED_OUT_BY, 
                                                                                       ATTR_CHECKED_OUT_DATE, 
                                                                                       ATTR_CHECKED_OUT_MACHINE,
                                                                                       ATTR_USER_COMMENT, 
                                                                                       ATTR_VERSION_LABEL, 
                                                                                       ATTR_VERSION_IS_LATEST,
                                                                                       ATTR_VERSION_BRANCH_COUNT, 
                                                                                       ATTR_VERSION_IS_CURRENT};
        /// <summary>
        /// The checkout and cancel-checkout lists hold the same three lock attributes but are
        /// separate arrays, so changing an element of one leaves the other intact.
        /// </summary>
        public static string[] ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_OUT = new string[] {ATTR_CHECKED_OUT_BY,
                                                                                       ATTR_CHECKED_OUT_DATE,
                                                                                       ATTR_CHECKED_OUT_MACHINE};
        public static string[] ATTRIBUTE_LIST_TO_UPDATE_POST_CANCEL_CHECK_OUT = new string[] {ATTR_CHECKED_OUT_BY,
                                                                                              ATTR_CHECKED_OUT_DATE,
                                                                                              ATTR_CHECKED_OUT_MACHINE};

        /// <summary>
        /// Overall cap on a search. DCTMSearchResult sets it as QueryExecution.MaxResultCount,
        /// while page size comes from ResultSetCount, which defaults to QUERY_MAX_RESULT.
        /// </summary>
        public static int MAX_SEARCH_RESULT_SET = 10000;

        // DCTM INI FILE DETAIL
        public static string DCTMINIFILE = "\\Documentum\\documentum.ini";
        /// <summary>
        /// The ini file path starts with a backslash and both section keys end with one. Code
        /// joining them with other path parts must account for these separators.
        /// </summary>
        public static string DCTM_CHKDOUT_INI_KEY = "Documentum\\Common\\WorkingFiles\\";
        public static string DCTM_VIEWED_INI_KEY = "Documentum\\Common\\ViewFiles\\";

        // Max file path len
        public static int MAX_FILEPATH_LEN = 1024;

        /// <summary>
        /// Process-wide list of custom attribute names, shared by all callers with no locking. It
        /// starts empty and grows only through AddtoCustomAttributeDict.
        /// </summary>
        public static List<string> CustAttributeList = new List<string>();

        /// <summary>
        /// Appends attrName only if an equal string is not already present. Equality is ordinal and
        /// case-sensitive, so adding Foo then foo keeps both. A null name is accepted once as well.
        /// </summary>
        public static void AddtoCustomAttributeDict(string attrName)
        {
            if (!CustAttributeList.Contains(attrName))
                CustAttributeList.Add(attrName);
        }

        /// <summary>
        /// Empties the one shared list for all code in the process, not only for the caller.
        /// </summary>
        public static void ClearCustomAttributeDict()
        {
            CustAttributeList.Clear();
        }
    }
}

/*
 * Keeps string constants and static lookup tables, keyed by enum values or role names, that other
 * code reads to build requests and to read rows. The tables are public static fields that are not
 * readonly, so their contents are shared and mutable for the whole process. Several tables are
 * copies of DocLibAttrNameDic or DocLibAttrTypeDic taken once at type initialization, so a later
 * change to the source table does not reach them. The custom-attribute and template dictionaries
 * start empty here.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System.Collections.Generic;

    /// <summary>
    /// Names and values shared by the connector and the server: library types, column names,
    /// CAML value types, check-in types and the local dependency file.
    /// </summary>
    internal static class SPConstants
    {
        /// <summary>
        /// The Type constants below are aliases with the same values, so DocumentLibraryType equals
        /// "DocumentLibrary" and PictureLibraryType equals "PictureLibrary".
        /// </summary>
        public const string DocLibName = "DocumentLibrary";
        public const string ImageLibName = "PictureLibrary";
        public const string DocumentLibraryType = DocLibName;
        public const string PictureLibraryType = ImageLibName;

        public const string FormUrl = "/Forms/";
        public const string ListRootFolderAttr = "RootFolder";
        public const string SubsiteDummyTitle = "Site";

        /// <summary>
        /// Check-in types kept as strings "0", "1" and "2" for minor, major and same version; they
        /// are strings, not numbers.
        /// </summary>
        public const string MinorVersion = "0";
        public const string MajorVersion = "1";
        public const string SameVersion = "2";

        /// <summary>
        /// These match the CAML And and Or element names that combine two conditions into one.
        /// </summary>
        public const string SearchOpAnd = "And";
        public const string SearchOpOr = "Or";

        /// <summary>
        /// Separates dependency entries held in one value, so "a.fm|b.fm" holds two entries; an
        /// entry that itself contains '|' would split into two.
        /// </summary>
        public const char DependencyDelimitar = '|';
        public const string DepFileExtn = ".dep";
        public const string DependencyAttrName = "Dependency";
        /// <summary>
        /// Also the column name mapped to FMDEPENDENCY in DocLibAttrNameDic and in every copy made
        /// from it, so changing it renames the column in all of them.
        /// </summary>
        public const string DependencyFieldName = "FMDependency";

        /* row attributes of the fixed fields, by role */
        public static Dictionary<string, string> DocumentLibrary = new Dictionary<string, string>
        {
            { "ObjType", "ows_FSObjType" },
            { "UniqueId", "ows_ID" },
            { "Title", "ows_LinkFilename" },
            { "FileRef", "ows_FileRef" },
            { "CheckoutUser", "ows_CheckoutUser" }
        };

        /// <summary>
        /// Same five entries as DocumentLibrary, but a separate dictionary, so editing one leaves
        /// the other unchanged.
        /// </summary>
        public static Dictionary<string, string> ImageLibrary = new Dictionary<string, string>
        {
            { "ObjType", "ows_FSObjType" },
            { "UniqueId", "ows_ID" },
            { "Title", "ows_LinkFilename" },
            { "FileRef", "ows_FileRef" },
            { "CheckoutUser", "ows_CheckoutUser" }
        };

        /* internal names of the library columns */
        public static Dictionary<SP_OBJECT_ATTRIBUTE, string> DocLibAttrNameDic = new Dictionary<SP_OBJECT_ATTRIBUTE, string>
        {
            { SP_OBJECT_ATTRIBUTE.ID, "ID" },
            { SP_OBJECT_ATTRIBUTE.NAME, "FileLeafRef" },
            { SP_OBJECT_ATTRIBUTE.TITLE, "Title" },
            { SP_OBJECT_ATTRIBUTE.URL, "FileRef" },
            { SP_OBJECT_ATTRIBUTE.OBJTYPE, "FSObjType" },
            { SP_OBJECT_ATTRIBUTE.LINKFILENAME, "LinkFilename" },
            { SP_OBJECT_ATTRIBUTE.CREATED_BY, "Author" },
            { SP_OBJECT_ATTRIBUTE.CREATED_ON, "Created" },
            { SP_OBJECT_ATTRIBUTE.LAST_MODIFIED, "Modified" },
            { SP_OBJECT_ATTRIBUTE.MODIFIED_BY, "Editor" },
            { SP_OBJECT_ATTRIBUTE.FMDEPENDENCY, DependencyFieldName }
        };

        /// <summary>
        /// These three copies are taken during type initialization, after DocLibAttrNameDic is
        /// filled, because static fields initialize in declaration order; each starts with the same
        /// 11 entries. Moved above DocLibAttrNameDic, the copy would receive null and the
        /// Dictionary constructor would throw, failing the whole class.
        /// </summary>
        public static Dictionary<SP_OBJECT_ATTRIBUTE, string> ImageLibAttrNameDic = new Dictionary<SP_OBJECT_ATTRIBUTE, string>(DocLibAttrNameDic);
        public static Dictionary<SP_OBJECT_ATTRIBUTE, string> DitaExchangeDocLibAttrNameDic = new Dictionary<SP_OBJECT_ATTRIBUTE, string>(DocLibAttrNameDic);
        public static Dictionary<SP_OBJECT_ATTRIBUTE, string> DitaExchangeImageLibAttrNameDic = new Dictionary<SP_OBJECT_ATTRIBUTE, string>(DocLibAttrNameDic);

        /* CAML value types of the library columns */
        public static Dictionary<SP_OBJECT_ATTRIBUTE, string> DocLibAttrTypeDic = new Dictionary<SP_OBJECT_ATTRIBUTE, string>
        {
            { SP_OBJECT_ATTRIBUTE.ID, "Counter" },
            { SP_OBJECT_ATTRIBUTE.NAME, "File" },
            { SP_OBJECT_ATTRIBUTE.TITLE, "Text" },
            { SP_OBJECT_ATTRIBUTE.URL, "Lookup" },
            { SP_OBJECT_ATTRIBUTE.CREATED_BY, "User" },
            { SP_OBJECT_ATTRIBUTE.CREATED_ON, "DateTime" },
            { SP_OBJECT_ATTRIBUTE.LAST_MODIFIED, "DateTime" },
            { SP_OBJECT_ATTRIBUTE.MODIFIED_BY, "User" },
            { SP_OBJECT_ATTRIBUTE.FMDEPENDENCY, "Note" }
        };

        /// <summary>
        /// Copy of the 9 entries of DocLibAttrTypeDic; OBJTYPE and LINKFILENAME have a column name
        /// but no type here, so looking them up through the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<SP_OBJECT_ATTRIBUTE, string> ImageLibAttrTypeDic = new Dictionary<SP_OBJECT_ATTRIBUTE, string>(DocLibAttrTypeDic);

        /* searchable attributes */
        public static Dictionary<SP_OBJECT_ATTRIBUTE, SP_LIST_FIELD_TYPE> AttributeDict = new Dictionary<SP_OBJECT_ATTRIBUTE, SP_LIST_FIELD_TYPE>
        {
            { SP_OBJECT_ATTRIBUTE.NAME, SP_LIST_FIELD_TYPE.FILE },
            { SP_OBJECT_ATTRIBUTE.TITLE, SP_LIST_FIELD_TYPE.TEXT },
            { SP_OBJECT_ATTRIBUTE.CREATED_BY, SP_LIST_FIELD_TYPE.USER },
            { SP_OBJECT_ATTRIBUTE.CREATED_ON, SP_LIST_FIELD_TYPE.DATETIME },
            { SP_OBJECT_ATTRIBUTE.LAST_MODIFIED, SP_LIST_FIELD_TYPE.DATETIME },
            { SP_OBJECT_ATTRIBUTE.MODIFIED_BY, SP_LIST_FIELD_TYPE.USER }
        };

        /* field Type attribute of a list definition */
        public static Dictionary<string, SP_LIST_FIELD_TYPE> AttributeNameToTypeMapping = new Dictionary<string, SP_LIST_FIELD_TYPE>
        {
            { "Text", SP_LIST_FIELD_TYPE.TEXT },
            { "Note", SP_LIST_FIELD_TYPE.NOTE },
            { "Number", SP_LIST_FIELD_TYPE.NUMBER },
            { "Currency", SP_LIST_FIELD_TYPE.CURRENCY },
            { "Boolean", SP_LIST_FIELD_TYPE.BOOLEAN },
            { "DateTime", SP_LIST_FIELD_TYPE.DATETIME },
            { "Choice", SP_LIST_FIELD_TYPE.CHOICE },
            { "MultiChoice", SP_LIST_FIELD_TYPE.CHECKBOX },
            { "Lookup", SP_LIST_FIELD_TYPE.LOOKUP },
            { "User", SP_LIST_FIELD_TYPE.USER },
            { "Calculated", SP_LIST_FIELD_TYPE.CALCULATED },
            { "ModStat", SP_LIST_FIELD_TYPE.MODSTAT },
            { "File", SP_LIST_FIELD_TYPE.FILE },
            { "Counter", SP_LIST_FIELD_TYPE.COUNTER },
            { "Computed", SP_LIST_FIELD_TYPE.COMPUTED },
            { "URL", SP_LIST_FIELD_TYPE.URL }
        };

        /* columns, beyond the fixed ones, that the user edits while the item is checked out */
        public static Dictionary<string, SP_OBJECT_ATTRIBUTE_TYPE> CustAttributeDict = new Dictionary<string, SP_OBJECT_ATTRIBUTE_TYPE>();
        /// <summary>
        /// Starts empty like CustAttributeDict; nothing in this class adds to either, and as
        /// non-readonly public fields both can also be replaced as a whole.
        /// </summary>
        public static Dictionary<string, SP_OBJECT_ATTRIBUTE_TYPE> DitaExchangeCustAttributeDict = new Dictionary<string, SP_OBJECT_ATTRIBUTE_TYPE>();

        /* DitaExchange: fields always fetched, and the library templates it adds */
        public static Dictionary<string, string> DxRequiredAttrDic = new Dictionary<string, string>
        {
            { "ObjType", "FSObjType" },
            { "UniqueId", "ID" },
            { "Title", "LinkFilename" },
            { "FileRef", "FileRef" },
            { "CheckoutUser", "CheckoutUser" }
        };

        /// <summary>
        /// Starts empty. DxRequiredAttrDic above holds the same five roles as DocumentLibrary but
        /// with plain column names, without the ows_ prefix: ObjType maps to FSObjType there and to
        /// ows_FSObjType in DocumentLibrary.
        /// </summary>
        public static Dictionary<string, string> DxCustomLibsTemplates = new Dictionary<string, string>();

        /// <summary>
        /// Maps each of the 12 search conditions to a readable phrase; a condition without an entry
        /// throws KeyNotFoundException on an indexer lookup.
        /// </summary>
        public static Dictionary<SP_SEARCH_CONDITION, string> SearchConditionDict = new Dictionary<SP_SEARCH_CONDITION, string>
        {
            { SP_SEARCH_CONDITION.EQUALS, "equals" },
            { SP_SEARCH_CONDITION.DOES_NOT_EQUAL, "does not equal" },
            { SP_SEARCH_CONDITION.GREATER_THAN, "greater than" },
            { SP_SEARCH_CONDITION.GREATER_THAN_EQUAL, "greater than or equal to" },
            { SP_SEARCH_CONDITION.LESS_THAN, "less than" },
            { SP_SEARCH_CONDITION.LESS_THAN_EQUAL, "less than or equal to" },
            { SP_SEARCH_CONDITION.CONTAINS, "contains" },
            { SP_SEARCH_CONDITION.BEGINS_WITH, "begins with" },
            { SP_SEARCH_CONDITION.IS_NULL, "is empty" },
            { SP_SEARCH_CONDITION.IS_NOT_NULL, "is not empty" },
            { SP_SEARCH_CONDITION.EARLIER_THAN, "earlier than" },
            { SP_SEARCH_CONDITION.LATER_THAN, "later than" }
        };

        /// <summary>
        /// Both property lists are mutable List instances exposed as IList, so an added or removed
        /// entry is seen by every reader.
        /// </summary>
        public static IList<SP_OBJECT_ATTRIBUTE> listPropertiesName = new List<SP_OBJECT_ATTRIBUTE>
        {
            SP_OBJECT_ATTRIBUTE.NAME, SP_OBJECT_ATTRIBUTE.AUTHOR, SP_OBJECT_ATTRIBUTE.LAST_MODIFIED,
            SP_OBJECT_ATTRIBUTE.DESCRIPTION, SP_OBJECT_ATTRIBUTE.BASETEMPLATE, SP_OBJECT_ATTRIBUTE.URL
        };

        /// <summary>
        /// Same first four attributes as listPropertiesName, without BASETEMPLATE and URL.
        /// </summary>
        public static IList<SP_OBJECT_ATTRIBUTE> sitePropertiesName = new List<SP_OBJECT_ATTRIBUTE>
        {
            SP_OBJECT_ATTRIBUTE.NAME, SP_OBJECT_ATTRIBUTE.AUTHOR, SP_OBJECT_ATTRIBUTE.LAST_MODIFIED, SP_OBJECT_ATTRIBUTE.DESCRIPTION
        };
    }
}

namespace Adobe.FM.SharePoint.Connector
{
    /// <summary>
    /// Kinds of objects on the server
    /// </summary>
    public enum SP_OBJECT_TYPE
    {
        UNKNOWN_SP_OBJECT_TYPE,
        SITE,
        LIST,
        FOLDER,
        SIMPLE_DOCUMENT
    };

    /// <summary>
    /// Object content formats
    /// </summary>
    public enum SP_OBJECT_FORMAT
    {
        OTHERS
    };

    /// <summary>
    /// Error codes of the connector
    /// </summary>
    public enum SPS_ERROR
    {
        SUCCESS,
        FAILURE,
        INVALID_OPERATION,
        INVALID_PARAMETERS,
        OPERATION_NOT_IMPLEMENTED,
        AUTHENTICATION_FAILED,
        OBJECT_NOT_EXISTS,
        OBJECT_ALREADY_CHECKEDOUT,
        OBJECT_NOT_CHECKEDOUT,
        OBJECT_OPERATION_NOT_PERMITTED
    };

    /// <summary>
    /// Version given on check in and on upload of an existing object; 0 means not set
    /// </summary>
    public enum SP_VERSIONING_STRATEGY
    {
        NEXT_MINOR = 1,
        NEXT_MAJOR,
        NO_VERSION
    };

    /// <summary>
    /// Versions removed by a delete
    /// </summary>
    public enum SP_VERSION_DELETION_STRATEGY
    {
        ALL_VERSIONS,
        ALL_BUT_CURRENT_VERSION,
        THIS_VERSION_ONLY
    };

    /// <summary>
    /// Well known object attributes. Only those after PERMISSION are library columns.
    /// </summary>
    public enum SP_OBJECT_ATTRIBUTE
    {
        AUTHOR,
        DESCRIPTION,
        BASETEMPLATE,
        PERMISSION,
        ID,
        NAME,
        TITLE,
        URL,
        OBJTYPE,
        LINKFILENAME,
        CREATED_BY,
        CREATED_ON,
        LAST_MODIFIED,
        MODIFIED_BY,
        FMDEPENDENCY,
        CUSTOM_ATTR
    };

    /// <summary>
    /// Attribute value types
    /// </summary>
    public enum SP_OBJECT_ATTRIBUTE_TYPE
    {
        STRING,
        INTEGER,
        DATE,
        BOOLEAN
    };

    /// <summary>
    /// Field types of a list column
    /// </summary>
    public enum SP_LIST_FIELD_TYPE
    {
        TEXT,
        NOTE,
        NUMBER,
        CURRENCY,
        BOOLEAN,
        DATETIME,
        CHOICE,
        CHECKBOX,
        LOOKUP,
        USER,
        CALCULATED,
        MODSTAT,
        FILE,
        COUNTER,
        COMPUTED,
        URL
    };

    /// <summary>
    /// Conditions of a property search expression
    /// </summary>
    public enum SP_SEARCH_CONDITION
    {
        EQUALS,
        DOES_NOT_EQUAL,
        GREATER_THAN,
        GREATER_THAN_EQUAL,
        LESS_THAN,
        LESS_THAN_EQUAL,
        CONTAINS,
        BEGINS_WITH,
        IS_NULL,
        IS_NOT_NULL,
        EARLIER_THAN,
        LATER_THAN,
        DATE_RANGES_OVERLAP
    };

    /// <summary>
    /// Operators combining the expressions of a set
    /// </summary>
    public enum SP_SEARCH_EXPRESSION_SET_OPERATOR
    {
        AND,
        OR
    };
}

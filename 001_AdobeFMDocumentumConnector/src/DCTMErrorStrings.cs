/*
 * Static compile-time string constants, one per failure condition, so the wording for each kind of
 * connector error is kept in one place and shared by whatever raises it.
 */
namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// Descriptions of the connector's exceptions
    /// </summary>
    static class DCTMErrorStrings
    {
        public const string ARG_NULL = "A required argument is null.";
        public const string ARG_NULL_OR_EMPTY = "A required argument is null or empty.";
        /// <summary>
        /// Covers both failure cases of a lookup by login name: no matching user and several
        /// matching users.
        /// </summary>
        public const string INVALID_USER = "The login name does not identify exactly one repository user.";
        public const string DCTM_OBJECT_CHECKED_OUT = "The object is checked out.";
        public const string DCTM_INVALID_CONTAINER = "The object is not a cabinet or a folder.";
        public const string INVALID_OPERATION = "The operation is not valid.";
        public const string INVALID_ATTR_CONDITION = "The search expression is not valid.";
        /// <summary>
        /// One message for two separate conditions, a missing file or a missing format, so the text
        /// alone does not say which one failed.
        /// </summary>
        public const string INVALID_DOC_CONTENT_FILE = "The content file does not exist or its format is not given.";
        public const string INVALID_ATTR_VALUE = "The attribute value is not valid.";
    }
}

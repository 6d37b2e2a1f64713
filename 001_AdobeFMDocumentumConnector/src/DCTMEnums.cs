namespace Adobe.FM.Documentum.Connector
{
	/// <summary>
	/// Different types of DRL relationships
	/// </summary>
	public enum DCTM_DRL_TYPE
	{
		PEER_LINK_RELATION,
		CHILD_LINK_RELATION,
		ENTITY_RELATION,
		PREDICATE,
		OBJECT_ID,
		OBJECT_ID_LABEL,
		OBJECT_ID_VERSION,
		UNKNOWN
	};

	/// <summary>
	/// Error codes of the connector
	/// </summary>
	public enum DCTM_ERROR
	{
		SUCCESS,
		FAILURE,
		INVALID_OPERATION,
		INVALID_PARAMETERS,
		OPERATION_NOT_IMPLEMENTED
	};

	/// <summary>
	/// Supported session locales
	/// </summary>
	public enum DCTM_LOCALE
	{
		EN,
		JP,
		FR,
		DE
	};

	/// <summary>
	/// Well known object attributes
	/// </summary>
	public enum DCTM_OBJECT_ATTRIBUTE
	{
		NAME,
		TITLE,
		LABEL,
		SUBJECT,
		KEYWORDS,
		FORMAT,
		CHECKED_OUT_BY,
		CHECKED_OUT_DATE,
		VERSION_ROOT_ID,
		VERSION_LABEL
	};

	/// <summary>
	/// Object content formats
	/// </summary>
	public enum DCTM_OBJECT_FORMAT
	{
		XML,
		FM,
		MIF,
		BOOK,
		BOOKMIF,
		UNKNOWN
	};

	/// <summary>
	/// Repository object types
	/// </summary>
	public enum DCTM_OBJECT_TYPE
	{
		CABINET,
		FOLDER,
		SIMPLE_DOCUMENT,
		VIRTUAL_DOCUMENT,
		OTHER
	};

	/// <summary>
	/// VDM download behaviour
	/// </summary>
	public enum DCTM_VDM_DOWNLOAD
	{
		NEVER,
		ALWAYS,
		IF_NOT_CHECKED_OUT_BY_CONNECTED_USER_LOCALLY
	};

	/// <summary>
	/// Version deletion behaviour
	/// </summary>
	public enum DCTM_VERSION_DELETION_STRATEGY
	{
		THIS_VERSION_ONLY,
		ALL_VERSIONS
	};

	/// <summary>
	/// Virtual document deletion behaviour
	/// </summary>
	public enum DCTM_VIRTUAL_DOCUMENT_DELETION_STRATEGY
	{
		ROOT_ONLY,
		ROOT_AND_ALL_DESCENDENTS
	};
}

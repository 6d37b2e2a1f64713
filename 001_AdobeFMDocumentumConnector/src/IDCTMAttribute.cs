using System;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// Different types of object attributes
    /// </summary>
    public enum DCTM_OBJECT_ATTRIBUTE_TYPE
    {
        BOOLEAN = 0,
		CUSTOM,
		DATE,
		DOUBLE,
		INTEGER,
		LONG,
		OBJECT_ID,
		SHORT,
		STRING,
		UNDEFINED
    }; 
	
    /// <summary>
    /// Describes search conditions
    /// </summary>
    public enum DCTM_SEARCH_CONDITION
    {
        BEGINS_WITH,
        BETWEEN,
        CONTAINS,
        DOES_NOT_CONTAIN,
        ENDS_WITH,
        EQUAL,
        GREATER_EQUAL,
		GREATER_THAN,
		IN,
        IS_NOT_NULL,
        IS_NULL,
        LESS_EQUAL,
        LESS_THAN,
        NOT_EQUAL,
        NOT_IN,
        UNDEFINED
	};
	
    /// <summary>
    /// Describes different ways of combining search sets
    /// </summary>
	public enum DCTM_SEARCH_EXPRESSION_SET_OPERATOR
    {
        AND,
        OR
	};
	
    /// <summary>
    /// Different date types to search
    /// </summary>
	public enum DCTM_DATE
    {
        WITH_IN_THE_NEXT_DAY,
        WITH_IN_THE_PREVIOUS_DAY,
        WITH_IN_THE_NEXT_WEEK,
        WITH_IN_THE_PREVIOUS_WEEK,
        WITH_IN_THE_NEXT_MONTH,
        WITH_IN_THE_PREVIOUS_MONTH,
        WITH_IN_THE_NEXT_YEAR,
        WITH_IN_THE_PREVIOUS_YEAR
	};
	
	/// <summary>
    /// Different date formats to search
    /// </summary>
	public enum DCTM_DATE_FORAMT
    {
        MM_DD_YY,
		DD_MM_YY,
        DD_MM_YYYY,
        MM_DD_YYYY
	};

	/// <summary>
	/// Description of DCTM attributes
	/// </summary>
	public interface IDCTMAttribute
	{
		/// <summary>
		/// Getter for Name property
		/// </summary>
		string Name 
		{			
			get;
		}

		/// <summary>
		/// Getter for Label property
		/// </summary>
		string Label 
		{			
			get;
		}
		
		/// <summary>
		/// Getter for whether it is multi-valued
		/// </summary>
		bool IsMultiValued   
		{
			get;
		}	

		/// <summary>
		/// Getter for determining if it is read only
		/// </summary>
		bool IsReadOnly 
		{	
			get;
		}		

		/// <summary>
		/// Getter for determining if it is searchable
		/// </summary>
		bool IsSearchable 
		{
			get;
		}

		/// <summary>
		/// Getter for dynamic attribute flag
		/// </summary>
		bool IsDynamic 
		{ 
			get;
		}

		/// <summary>
		/// Getter for hidden attribute flag
		/// </summary>
		bool IsHidden  
		{
			get;
		}

		/// <summary>
		/// Getter for Not NULL attribute flag
		/// </summary>
		bool IsNotNULL 
		{
			get;
		}

		/// <summary>
		/// Getter for Required attribute flag
		/// </summary>
		bool IsRequired 
		{ 
			get;
		}

		/// <summary>
		/// Getter for Length attribute flag
		/// </summary>
		int Length 
		{ 
			get;
		}

		/// <summary>
		/// Getter for Search Condition
		/// </summary>
		IDCTMSearchConditions SearchConditions 
		{
			get;
		}

		/// <summary>
		/// Getter for Type
		/// </summary>
		DCTM_OBJECT_ATTRIBUTE_TYPE Type 
		{
			get;
		}

		/// <summary>
		/// Getter for DefaultSearchCondition
		/// </summary>
		IDCTMSearchCondition DefaultSearchCondition 
		{ 
			get;			
		}	
	}
}

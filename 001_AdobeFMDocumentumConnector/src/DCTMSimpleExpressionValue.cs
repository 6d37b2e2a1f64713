namespace Adobe.FM.Documentum.Connector
{
	class DCTMSimpleExpressionValue : IDCTMSimpleExpressionValue
	{
		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public DCTMSimpleExpressionValue(string strVal)
		{
			if (strVal == null) 
			{
				throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
			}
			m_strVal = strVal;
		}
		#endregion

		#region Public Members
		/// <summary>
		/// Get the value property
		/// </summary>
		public string Value
		{
			get
			{
				return m_strVal;
			}							
		}
		#endregion

		#region Private Members
		/// <summary>
		/// Data members to describe info for simple search expression value
		/// </summary>
		private string m_strVal;
		#endregion
	}
}

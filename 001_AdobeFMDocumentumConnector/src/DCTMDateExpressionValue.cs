namespace Adobe.FM.Documentum.Connector
{
	class DCTMDateExpressionValue : IDCTMDateExpressionValue
	{
		#region Constructors
		public DCTMDateExpressionValue()
		{
		}

		public DCTMDateExpressionValue(string strDate)
		{
			m_strDate = strDate;
		}
		#endregion

		#region Public Members
		/// <summary>
		/// Get the Date property
		/// </summary>
		public string Date
		{
			get
			{
				return m_strDate;
			}
			set
			{
				m_strDate = value;
			}
		}
		#endregion

		#region Private Members
		/// <summary>
		/// Data members to describe info for date search expression value
		/// </summary>
		private string m_strDate;
		#endregion
    }
}

namespace Adobe.FM.Documentum.Connector
{
	class DCTMRelativeDateExpressionValue : IDCTMRelativeDateExpressionValue
	{
		#region Constructors
		public DCTMRelativeDateExpressionValue()
		{
		}

		public DCTMRelativeDateExpressionValue(DCTM_DATE kDate)
		{
			m_kDate = kDate;
		}
		#endregion

		/// <summary>
		/// Get the Date property
		/// </summary>
		public DCTM_DATE Date
		{
			get
			{
				return m_kDate;
			}
			set
			{
				m_kDate = value;
			}
		}
		#region Private Members
		/// <summary>
		/// Data members to describe info for relative date search expression value
		/// </summary>
		private DCTM_DATE m_kDate;
		#endregion
	}

}

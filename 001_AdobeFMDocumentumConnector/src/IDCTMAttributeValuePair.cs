namespace Adobe.FM.Documentum.Connector
{
	/// <summary>
	/// Struct object description
	/// </summary>
	public interface IDCTMAttributeValuePair
	{
		/// <summary>
		/// Get the attribute
		/// </summary>
		IDCTMAttribute Attribute
		{
			get;
		}

		/// <summary>
		/// Get the value
		/// </summary>
		object Value
		{
			get;
		}
	}
}

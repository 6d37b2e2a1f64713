/*
 * Holds plain strings on the shared collection base; the untyped Add casts its argument to string,
 * and Get returns null for an index at or past Count.
 */
namespace Adobe.FM.Documentum.Connector
{
	class DCTMSimpleExpressionValueList : DCTMCollection, IDCTMSimpleExpressionValueList
	{
		#region Contstructor
		/// <summary>
		/// Constructor
		/// </summary>
		public DCTMSimpleExpressionValueList() : base()
		{
		}
		#endregion

		#region IDCTMCollection Members
		void IDCTMCollection.Add(object strVal)
		{
			Add((string)strVal);
		}

		object IDCTMCollection.Get(int nIndex)
		{
			if (nIndex >= Count) 
			{
				return null;
			}
			return (string)Get(nIndex);
		}
		#endregion
	}
}

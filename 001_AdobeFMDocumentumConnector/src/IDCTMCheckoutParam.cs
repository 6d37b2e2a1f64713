namespace Adobe.FM.Documentum.Connector
{
	/// <summary>
	/// Class to describe Checkout VDM parameters
	/// </summary>
	public interface IDCTMCheckoutParam
	{
		/// <summary>
		/// Flag to identify if this should be a root only checkout of the VDM
		/// </summary>
		bool RootOnly
		{
			get;
			set;
		}

        /// <summary>
        /// Flag to identify if automatic content download should be performed
        /// </summary>
		bool DownloadContent
		{
			get;
			set;
		}

        /// <summary>
        /// Local checkout folder
        /// </summary>
		string CheckoutLocation
		{
			get;
			set;
		}
	}
}

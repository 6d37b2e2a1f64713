/*
 * Exception type that carries an optional Url string alongside the usual message and inner
 * exception.
 */
using System;
using System.Web;

namespace Adobe.FM.SharePoint.Connector
{
    [Serializable]
    public class FrontPageRPCException : ApplicationException
    {
        /// <summary>
        /// Public writable field that stays null unless a constructor taking a url argument is
        /// used.
        /// </summary>
        public string Url;

        public FrontPageRPCException() { }
        public FrontPageRPCException(string message) : base(message) { }
        public FrontPageRPCException(string message, string url)
            : base(message)
        {
            Url = url;
        }

        public FrontPageRPCException(string message, Exception innerException) :
            base(message, innerException) { }
        public FrontPageRPCException(string message, string url, Exception innerException)
            : base(message, innerException)
        {
            Url = url;
        }
    }
}

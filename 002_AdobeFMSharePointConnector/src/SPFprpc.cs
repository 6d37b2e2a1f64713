/*
 * Sends FrontPage RPC calls as HTTP POSTs with the credentials given at construction. Each public
 * operation first resolves its absolute url through UrlToWebUrl, which asks the server-wide
 * shtml.dll endpoint to split it into a web and a file path. The operation then posts to that
 * web's author.dll. Call writes the form body, appends any document bytes after a newline, and
 * buffers the whole reply. ReplyText keeps the reply's HTML part and turns an error status into an
 * exception. GetValue pulls single name=value fields out of that part.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Web;

    /// <summary>
    /// FrontPage Server Extensions remote procedure calls: file transfer, existence, removal and
    /// move/copy on the server. A failed call throws FrontPageRPCException.
    /// </summary>
    internal class SPFprpc
    {
        /// <summary>
        /// Appended to every method name as "method:version" in Call.
        /// </summary>
        private const string ServerExtensionsVersion = "6.0.2.5523";
        /// <summary>
        /// Marks the end of the HTML part of a reply; in a get document reply the file bytes follow
        /// it.
        /// </summary>
        private const string HtmlEnd = "</html>\n";

        private NetworkCredential m_objCredential;
        private string m_strSharePointHost;
        private string m_strServer;
        private string m_strUserDisplayName;

        public SPFprpc(string strUserName, string strPassword, string strSharePointHost, string strDomain, string strUserDisplayName)
        {
            this.m_objCredential = new NetworkCredential(strUserName, strPassword, strDomain);
            this.m_strSharePointHost = strSharePointHost;
            this.m_strServer = SPUtility.GetServerUrl(strSharePointHost);
            this.m_strUserDisplayName = strUserDisplayName;
        }

        /// <summary>
        /// Splits an absolute url into its web (absolute) and the path below that web
        /// </summary>
        public SPWebUrl UrlToWebUrl(string strUrl)
        {
            // The path is unescaped before Encode re-encodes it, so an already escaped url is not
            // encoded twice; for example, "/Docs/a%20b.fm" becomes "/Docs/a b.fm" and then
            // "%2fDocs%2fa+b.fm".
            string reply = this.ReplyText(this.Call(this.m_strServer + "/_vti_bin/shtml.dll/_vti_rpc", "url to web url", "&url=" + Encode(Uri.UnescapeDataString(new Uri(strUrl).AbsolutePath)) + "&flags=0", null), strUrl);
            SPWebUrl webUrl = new SPWebUrl();
            // The reply gives a server-relative web path, so the server prefix makes it absolute;
            // the trailing slash is trimmed so that appending "/_vti_bin/..." in Author gives no
            // double slash, and a missing field leaves just the server.
            webUrl.SiteUrl = this.m_strServer + GetValue(reply, "webUrl").TrimEnd('/');
            webUrl.FileUrl = GetValue(reply, "fileUrl");
            return webUrl;
        }

        public bool IsDocumentExists(string strUrl)
        {
            SPWebUrl webUrl = this.UrlToWebUrl(strUrl);
            string reply = this.ReplyText(this.Author(webUrl, "getDocsMetaInfo", "&url_list=[" + Encode(webUrl.FileUrl) + "]&listHiddenDocs=false&listLinkInfo=false", null), strUrl);
            // The document exists unless the reply has a failedUrls section that names its
            // HTML-encoded path; the search starts at that section, so the path appearing earlier
            // in the reply does not count.
            int failed = reply.IndexOf("failedUrls=", StringComparison.Ordinal);
            return failed < 0 || reply.IndexOf(HttpUtility.HtmlEncode(webUrl.FileUrl), failed, StringComparison.Ordinal) < 0;
        }

        /// <summary>
        /// Returns the content of the document (a version when strVersion is given), positioned at its first byte
        /// </summary>
        public Stream GetDocument(string strUrl, string strVersion)
        {
            SPWebUrl webUrl = this.UrlToWebUrl(strUrl);
            // A null version is encoded as an empty doc_version value.
            byte[] reply = this.Author(webUrl, "get document", "&service_name=&document_name=" + Encode(webUrl.FileUrl) + "&old_theme_html=false&force=true&get_option=none&doc_version=" + Encode(strVersion), null);
            string text = Encoding.UTF8.GetString(reply);
            int end = text.IndexOf(HtmlEnd, StringComparison.Ordinal);
            // Must run before the offset is used: it throws when the end marker is missing, in
            // which case end is -1.
            this.ReplyText(reply, strUrl);
            // Converts the character index of the end marker back into a byte offset, since
            // multibyte UTF-8 characters make the two differ.
            int start = Encoding.UTF8.GetByteCount(text.Substring(0, end + HtmlEnd.Length));
            return new BufferedStream(new MemoryStream(reply, start, reply.Length - start));
        }

        public void PutDocument(string strUrl, Stream content, SPDocumentPropertyCollection properties)
        {
            SPWebUrl webUrl = this.UrlToWebUrl(strUrl);
            // The put overwrites any existing file and does not leave it checked out.
            string args = "&service_name=&document=[document_name=" + Encode(webUrl.FileUrl) + ";meta_info=[]]&put_option=overwrite&comment=&keep_checked_out=false";
            this.ReplyText(this.Author(webUrl, "put document", args, content), strUrl);
        }

        /// <summary>
        /// Removes a document, or a folder with everything below it
        /// </summary>
        public bool Delete(string strUrl)
        {
            SPWebUrl webUrl = this.UrlToWebUrl(strUrl);
            this.ReplyText(this.Author(webUrl, "remove documents", "&service_name=&url_list=[" + Encode(webUrl.FileUrl) + "]", null), strUrl);
            // Failure surfaces as an exception from ReplyText, so this returns only true.
            return true;
        }

        /// <summary>
        /// Moves or copies a document within its web
        /// </summary>
        public void MoveOrCopy(string strSourceUrl, string strTargetUrl, bool bCopy)
        {
            SPWebUrl webUrl = this.UrlToWebUrl(strSourceUrl);
            string target = strTargetUrl.Substring(Math.Min(strTargetUrl.Length, webUrl.SiteUrl.Length)).TrimStart('/');
            string args = "&service_name=&oldUrl=" + Encode(webUrl.FileUrl) + "&newUrl=" + Encode(target) + "&url_list=[]&rename_option=findbacklinks&put_option=edit&docopy=" + (bCopy ? "true" : "false");
            this.ReplyText(this.Author(webUrl, "move document", args, null), strSourceUrl);
        }

        private byte[] Author(SPWebUrl webUrl, string strMethod, string strArgs, Stream content)
        {
            return this.Call(webUrl.SiteUrl + "/_vti_bin/_vti_aut/author.dll", strMethod, strArgs, content);
        }

        private byte[] Call(string strEndpoint, string strMethod, string strArgs, Stream content)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strEndpoint);
            request.Method = "POST";
            request.Credentials = this.m_objCredential;
            request.ContentType = "application/x-www-form-urlencoded";
            // This header tells the server whether raw document bytes follow the form arguments.
            request.Headers.Add("X-Vermeer-Content-Type", content == null ? "application/x-www-form-urlencoded" : "application/x-vermeer-urlencoded");
            using (Stream body = request.GetRequestStream())
            {
                // The method and version are encoded together, so "put document" is sent as
                // "put+document%3a6.0.2.5523"; when content is sent, a newline separates the form
                // arguments from the raw bytes.
                byte[] head = Encoding.UTF8.GetBytes("method=" + Encode(strMethod + ":" + ServerExtensionsVersion) + strArgs + (content == null ? string.Empty : "\n"));
                body.Write(head, 0, head.Length);
                if (content != null)
                {
                    // Copies from the stream's current position, so the caller must position
                    // content first.
                    content.CopyTo(body);
                }
            }

            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream memory = new MemoryStream())
            {
                // The whole reply is held in memory; an HTTP error status makes GetResponse throw
                // WebException before this point.
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// The html part of a reply; an error reply throws
        /// </summary>
        private string ReplyText(byte[] reply, string strUrl)
        {
            string text = Encoding.UTF8.GetString(reply);
            int end = text.IndexOf(HtmlEnd, StringComparison.Ordinal);
            // A reply without the end marker is not a valid RPC reply.
            if (end < 0)
            {
                throw new FrontPageRPCException("Unexpected reply from the server", strUrl);
            }

            text = text.Substring(0, end);
            // Any reply whose HTML part contains "<li>status=" counts as an error, and its msg
            // field becomes the exception message.
            if (text.IndexOf("<li>status=", StringComparison.Ordinal) >= 0)
            {
                throw new FrontPageRPCException(GetValue(text, "msg"), strUrl);
            }

            return text;
        }

        private static string GetValue(string strReply, string strName)
        {
            // Matching ">name=" finds only a field that starts an element, such as "<li>msg=".
            int start = strReply.IndexOf(">" + strName + "=", StringComparison.Ordinal);
            if (start < 0)
            {
                return string.Empty;
            }

            // Skips the '>' and '='. The value runs to the next '<' or newline, or to the end, and
            // is then trimmed and HTML-decoded; for example, "<li>msg=Not found\n" gives "Not
            // found".
            start += strName.Length + 2;
            int end = strReply.IndexOfAny(new char[] { '<', '\n' }, start);
            return HttpUtility.HtmlDecode((end < 0 ? strReply.Substring(start) : strReply.Substring(start, end - start)).Trim());
        }

        private static string Encode(string value)
        {
            // Null is sent as an empty value.
            return HttpUtility.UrlEncode(value ?? string.Empty);
        }
    }
}

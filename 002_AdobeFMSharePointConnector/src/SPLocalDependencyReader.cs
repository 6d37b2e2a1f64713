/*
 * Loads the File elements under root from a local XML file into a list, once. A caller walks the
 * list with GetNextFileName and can drop the name just returned with DeleteCurrentFileFromDepList.
 * The edited list can be saved to the local cached metadata or written to the server file's
 * dependency column through a list-items batch update. Both writes encode the current list, so
 * removals made during the walk are included.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Xml;

    /// <summary>
    /// Reads the local dependency file of a document (as written by
    /// SPUtility.WriteDepFileListToCachedMetaData), edits it and writes the list to the server's
    /// dependency column.
    /// </summary>
    internal class SPLocalDependencyReader
    {
        private List<string> m_lstFiles;
        private int m_nIndex;

        public SPLocalDependencyReader(string depFile)
        {
            this.m_lstFiles = new List<string>();
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(depFile);
            foreach (XmlNode file in doc.SelectNodes("/root/File"))
            {
                // Empty File elements are skipped.
                if (!string.IsNullOrEmpty(file.InnerText))
                {
                    this.m_lstFiles.Add(file.InnerText);
                }
            }
        }

        public string GetNextFileName()
        {
            if (this.m_nIndex >= this.m_lstFiles.Count)
            {
                return null;
            }

            return this.m_lstFiles[this.m_nIndex++];
        }

        /// <summary>
        /// Drops the name GetNextFileName returned last
        /// </summary>
        public void DeleteCurrentFileFromDepList()
        {
            // Does nothing before the first GetNextFileName call.
            if (this.m_nIndex > 0 && this.m_nIndex <= this.m_lstFiles.Count)
            {
                // Stepping the index back means the next call returns the name that moved into the
                // freed slot; for example, with [a,b,c] after b is returned, the list becomes
                // [a,c] with index 1, and c comes next.
                this.m_lstFiles.RemoveAt(--this.m_nIndex);
            }
        }

        public void UpdateLocalDependencyFile(string localFileName)
        {
            SPUtility.WriteDepFileListToCachedMetaData(localFileName, SPUtility.GetDependentsEncodedString(this.m_lstFiles.ToArray()));
        }

        /// <summary>
        /// Writes the list to the dependency column of the server file, creating the column when the library lacks it
        /// </summary>
        public bool WriteDepFileToServer(SPRepository repository, string serverFileName, bool bCheckedOut)
        {
            try
            {
                ISPObject serverObject = repository.GetObjectOnRepPath(serverFileName);
                SPWebUrl webUrl = repository.GetWebUrlForUrl(serverFileName);
                string listId = SPUtility.GetListIdFromDocUrl(repository, serverFileName, webUrl);
                // Nothing is written when the object or its list id cannot be found or the
                // dependency column cannot be ensured.
                if (serverObject == null || string.IsNullOrEmpty(listId) || !SPUtility.CreateDepFieldOnList(repository, listId, webUrl))
                {
                    return false;
                }

                // A single Update method sets the dependency field on the item with the object's
                // Id; the encoded list is XML-escaped because it is placed inside element text.
                string updates = "<Batch PreCalc='TRUE' OnError='Continue'><Method ID='1' Cmd='Update'><Field Name='ID'>" + serverObject.Id + "</Field><Field Name='" +
                                 SPConstants.DependencyFieldName + "'>" + SPUtility.EscapeCharForXml(SPUtility.GetDependentsEncodedString(this.m_lstFiles.ToArray())) + "</Field></Method></Batch>";
                XmlNode result = repository._listsRepository.UpdateListItems(webUrl.SiteUrl, new NetworkCredential(repository.UserName, repository.Password, repository.Domain), listId, updates);
                // Success means nothing remains after trailing '0' and then leading '0' or 'x'
                // characters are trimmed; for example, "0x00000000" becomes "0x" and then "",
                // which counts as success, while any other code counts as failure.
                return string.IsNullOrEmpty(result.InnerText.TrimEnd('0').TrimStart('0', 'x'));
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false.
                SPUtility.AddExceptionToLogFile(repository, ex);
                return false;
            }
        }
    }
}

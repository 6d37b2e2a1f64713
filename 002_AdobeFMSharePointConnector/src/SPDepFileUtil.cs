/*
 * Builds the list of dependent file names for one server file once, in the constructor, and then
 * hands the names out one at a time. In DitaExchange mode the list is the given link set, and the
 * stored string is encoded from it. Otherwise the dependency column value is fetched and split on
 * the delimiter, with blank entries dropped. GetNextFileName walks the list forward exactly once.
 * GetDepFileList returns the fetched or encoded string as is.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System.Collections.Generic;

    /// <summary>
    /// The dependents a file has on the server: its dependency column, or in DitaExchange mode the
    /// links found in it. Names are relative to the file, with '/' separators.
    /// </summary>
    internal class SPDepFileUtil
    {
        private string m_strDepFileList;
        private List<string> m_lstFiles;
        private int m_nIndex;

        public SPDepFileUtil(SPRepository repository, string serverFileName, HashSet<string> ditaLinks)
        {
            this.m_lstFiles = new List<string>();
            if (repository.SPPreference.DitaExchangeConnection)
            {
                // HashSet enumeration order is not defined, so in this mode the order of the
                // names, and of the encoded string, is not guaranteed.
                this.m_lstFiles.AddRange(ditaLinks);
                this.m_strDepFileList = SPUtility.GetDependentsEncodedString(this.m_lstFiles.ToArray());
            }
            else
            {
                this.m_strDepFileList = SPUtility.GetDependencyAttributeValue(repository, serverFileName, false);
                foreach (string file in this.m_strDepFileList.Split(SPConstants.DependencyDelimitar))
                {
                    // Entries are trimmed before they are tested and stored, so entries that are
                    // only whitespace never reach the list.
                    if (!string.IsNullOrEmpty(file.Trim()))
                    {
                        this.m_lstFiles.Add(file.Trim());
                    }
                }
            }
        }

        public string GetNextFileName()
        {
            // Returns null once every name has been returned; there is no reset, so a second pass
            // needs a new instance.
            if (this.m_nIndex >= this.m_lstFiles.Count)
            {
                return null;
            }

            return this.m_lstFiles[this.m_nIndex++];
        }

        public string GetDepFileList()
        {
            return this.m_strDepFileList;
        }
    }
}

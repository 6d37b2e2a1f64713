/*
 * Factory and helper class. Each interface method builds a new parameter, search-expression,
 * collection or component object and returns it through its interface type, so callers going
 * through IDCTMUtils never name the concrete classes. Two static helpers stand apart from the
 * factory: one resolves a relative repository path against an anchor path, and one builds and
 * caches the local ini file path in a static field shared by the whole process.
 */
using System;
using System.Runtime.InteropServices;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// ClassInterfaceType.None gives COM clients no generated class interface, so the class is
    /// reached only through the interfaces it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class DCTMUtils : IDCTMUtils
    {
        #region Private Members
        /// <summary>
        /// Null means the path has not been computed yet. GetDctmIniFilePath fills it once, and any
        /// value assigned here from outside is returned unchanged from then on.
        /// </summary>
        public static string sdctmIniFilePath = null;
        #endregion Private Members

        #region IDCTMUtils Implementation

        public IDCTMSearchParam CreateSearchParam()
        {
            return new DCTMSearchParam();
        }
        public IDCTMCheckInParam CreateCheckInParam()
        {
            return new DCTMCheckInParam();
        }
        public IDCTMCheckoutParam CreateCheckOutParam()
        {
            return new DCTMCheckoutParam();
        }
        public IDCTMDeleteParam CreateDeleteParam()
        {
            return new DCTMDeleteParam();
        }
        public IDCTMSearchExpressions CreateSearchExpressions()
        {
            return new DCTMSearchExpressions();
        }
        public IDCTMSearchExpressionSet CreateSearchExpressionSet(IDCTMSearchExpressions dctmSearchExpressions)
        {
            return new DCTMSearchExpressionSet(dctmSearchExpressions);
        }
        public IDCTMFullTextSearchExpression CreateFullTextSearchExpression(string strVal)
        {
            return new DCTMFullTextSearchExpression(strVal);
        }
        public IDCTMPropertySearchExpression CreatePropertySearchExpression(IDCTMAttribute dctmAttr,
                                        IDCTMSearchCondition condition,
                                        IDCTMExpressionValue dctmExpressionValue)
        {
            return new DCTMPropertySearchExpression(dctmAttr,
                                        condition,
                                        dctmExpressionValue);
        }

        public IDCTMRangeExpressionValue CreateRangeExpressionValue(string strFrom, string strTo)
        {
            return new DCTMRangeExpressionValue(strFrom, strTo);
        }
        public IDCTMSimpleExpressionValue CreateSimpleExpressionValue(string strValue)
        {
            return new DCTMSimpleExpressionValue(strValue);
        }
        public IDCTMSimpleExpressionValueList CreateSimpleExpressionValueList()
        {
            return new DCTMSimpleExpressionValueList();
        }

        public IDCTMDateExpressionValue CreateDateExpressionValue(string strDate)
        {
            return new DCTMDateExpressionValue(strDate);
        }
        public IDCTMRelativeDateExpressionValue CreateRelativeDateExpressionValue(DCTM_DATE kDate)
        {
            return new DCTMRelativeDateExpressionValue(kDate);
        }
        public IDCTMObjects CreateDCTMObjects()
        {
            return new DCTMObjects();
        }
        public IDCTMCollection CreateDCTMCollection()
        {
            return new DCTMCollection();
        }
        public IDCTMRepositoryPreference CreateRepositoryPreference()
        {
            return new DCTMRepositoryPreference();
        }
        public IDCTMAttributeValuePair CreateAttributeValuePair(IDCTMAttribute dctmAtt, object objVal)
        {
            return new DCTMAttributeValuePair(dctmAtt, objVal);
        }
        public IDCTMAttributeValuePairs CreateAttributeValuePairs()
        {
            return new DCTMAttributeValuePairs();
        }
        public IDCTMSearchScope CreateSearchScope()
        {
            return new DCTMSearchScope();
        }
        public IDCTMComponent CreateDCTMComponent(bool bComponentIsFolder, string strComponentAbsoluteLocalPath, string strRelativeFilePath, string strFormat, string strAlternateFilePath, bool isLegacyComponent)
        {
			// The component constructor throws DCTMException when the relative path is empty or
			// when a folder component's directory does not exist, and that exception passes
			// straight out of this call.
			return new DCTMComponent(bComponentIsFolder, strComponentAbsoluteLocalPath, strRelativeFilePath, strFormat, strAlternateFilePath, isLegacyComponent);
        }
        public IDCTMComponents CreateDCTMComponents()
        {
            return new DCTMComponents();
        }

        #endregion IDCTMUtils Implementation

        #region Public methods

        /// <summary>
        /// Method to build the absolute DCTM path
        /// </summary>
        /// <param name="strDCTMAnchor">DCTM anchor path (includes both cabinet name and folder/folders names)</param>
        /// <param name="strRelativePath">Relateive path from DCTM anchor</param>
        /// <returns></returns>
        static public string BuildRelativePathToAbsoluteDCTMPath(string strDCTMAnchor, string strRelativePath)
        {
            // Null or empty input is rejected, and so is any path containing a colon, such as a
            // drive-letter path, because it is treated as absolute.
            if (string.IsNullOrEmpty(strRelativePath) || strRelativePath.Contains(":"))
            {
                // throw exception - user input null or empty path or an absolute path
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
            }

            string strFoundPath = strDCTMAnchor;           
            // Backslashes become forward slashes, so input written as ..\x follows the same
            // branches as ../x.
            string strRelPath = strRelativePath.Replace('\\', '/');

            // The inputs "." and "./" skip every branch and return the anchor unchanged.
            if ((strRelPath != ".") && (strRelPath != "./"))
            {
                // A bare parent reference drops the last segment, so /Cab/F1 with .. gives /Cab.
                // The anchor must contain a slash; without one LastIndexOf returns -1 and
                // Substring throws ArgumentOutOfRangeException.
                if ((strRelPath == "..") || (strRelPath == "../"))
                {
                    // special conditions
                    int npos = strFoundPath.LastIndexOf("/");
                    // remove the last sub folder from strFoundPath
                    strFoundPath = strFoundPath.Substring(0, npos);                    
                }
                else if (strRelPath.StartsWith("/"))
                {
                    // A leading slash is appended as it stands, so /Cab/F1 with /x gives
                    // /Cab/F1/x; /x is not treated as a root path.
                    strFoundPath += strRelPath;
                }
                else if (strRelPath.StartsWith("./"))
                {
                    // Only the dot is dropped and the slash is kept, so /Cab/F1 with ./x gives
                    // /Cab/F1/x.
                    strFoundPath += strRelPath.Substring(1, strRelPath.Length - 1);
                }
                else if (strRelPath.StartsWith("../"))
                {
                    int npos = strFoundPath.LastIndexOf("/");
                    // When the only slash is the first character, the parent is the empty string.
                    // The rest after ../ is resolved recursively against the shortened anchor, so
                    // /Cab/F1 with ../../x strips F1, then Cab, and gives /x.
                    string strNewFoundPath = (npos == 0) ? "" : strFoundPath.Substring(0, npos);    //remove the last sub folder from strFoundPath

                    // string.Remove just to remove '../'
                    strFoundPath = BuildRelativePathToAbsoluteDCTMPath(strNewFoundPath, strRelPath.Remove(0, 3));
                }
                else
                {
                    // Any other relative name is joined with one slash, so /Cab/F1 with sub/doc.fm
                    // gives /Cab/F1/sub/doc.fm.
                    strFoundPath += "/";
                    strFoundPath += strRelPath;
                }
            }

            return strFoundPath;
        }

        /// <summary>
        /// Returns the DctmIniFilePath based on the user's home drive and home path environment variables
        /// </summary>
        static public string GetDctmIniFilePath()
        {
            // The path is computed only on the first call, and later calls return the cached value
            // even if the environment changes. ExpandEnvironmentVariables leaves an undefined
            // variable as its literal %NAME% text.
            if (null == sdctmIniFilePath)
            {
                // If the file name has embedded environment variables, then use
                // this format: string path = Environment.ExpandEnvironmentVariables("%HOMEDRIVE%%HOMEPATH%");
                // This is required since Linux is case sensitive for %HomeDrive% and %HomePath%
                sdctmIniFilePath = Environment.ExpandEnvironmentVariables("%HOMEDRIVE%%HOMEPATH%") + DCTMConstants.DCTMINIFILE;
            }
            return sdctmIniFilePath;
        }

        #endregion Public methods
    }
}

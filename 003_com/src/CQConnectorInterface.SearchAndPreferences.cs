/*
 * Reads search preferences and search requests out of DOM documents and turns them into
 * query-string parameters, and supports nodes, versions, locks and user preferences in a remote
 * repository. The two readSection overloads work as a pair. The four-argument one fills a
 * label-to-mimetypes map and writes Entry elements into the shared m_document/m_element. The
 * five-argument one later looks labels up in that map and emits numbered parameters. Every emitted
 * value takes its index from the static counter m_prefix, which readSearchTypeAndTagSection resets
 * to 1 when it moves to the next group. Nearly every method logs failures and returns a neutral
 * value (null, false or nothing) instead of throwing.
 */
using IKVM.Runtime;
using Object = System.Object;
using String = System.String;
    using ByteCodeHelper = IKVM.Runtime.ByteCodeHelper;
    using JSONArray = org.json.simple.JSONArray;
    using JSONObject = org.json.simple.JSONObject;
    using JSONParser = org.json.simple.parser.JSONParser;
    using Element = org.w3c.dom.Element;
    using NodeList = org.w3c.dom.NodeList;
    using HashMap = java.util.HashMap;
    using List = java.util.List;
    using Iterator = java.util.Iterator;
    using StringBuilder = java.lang.StringBuilder;

    public partial class CQConnectorInterface : java.lang.Object
    {
        /// <summary>
        /// Finds the child of parentNode whose UUID equals uuid and returns its full path, skipping
        /// the version-labels child. Each child path is built as parent path + "/" + child name. It
        /// returns null when no child matches or when any call fails.
        /// </summary>
        private String getBaseVersionNode(String repositoryId, CQNode parentNode, String uuid)
        {
            try
            {
                String userId = MyHttpClient.GetUserID(repositoryId);
                for (Iterator iterator = parentNode.getChildren().iterator(); iterator.hasNext();)
                {
                    String subNode = (String)iterator.next();
                    if (java.lang.String.instancehelper_equals(subNode, JCR_VERSION_LABELS))
                        continue;
                    CQNode childNode = new CQNode(repositoryId, null, new StringBuilder(java.lang.String.valueOf(parentNode.getPath())).append("/").append(subNode).toString(), userId);

                    if (childNode.exists() && java.lang.String.instancehelper_equals(childNode.getUUID(), uuid))
                    {
                        return childNode.getPath();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // MapException turns the caught exception into a java.lang.Exception. A null
                // result means it is not one, so it is rethrown unchanged; only mapped exceptions
                // are logged and swallowed. The same pattern appears in every catch block of this
                // file.
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                // The failure is only logged; execution falls through to the null return below.
                CQConnectorUtil.WriteStackToLog(exception);
            }
            return null;
        }

        /// <summary>
        /// Uploads content to currNodePath and returns whether PutNodeContent succeeded.
        /// newNodePath sits in the argument slot that executeUploadTask fills with a local file
        /// path. Mapped exceptions are logged against currNodePath and yield false.
        /// </summary>
        private static bool checkinSingleNode(String repositoryId, CQNode childNode, String currNodePath, String newNodePath)
        {
            try
            {
                CQConnectorUtil.WriteStringToLog("  {checkinSingleNode} Upload Content", currNodePath);
                if (!MyHttpClient.PutNodeContent(repositoryId, currNodePath, newNodePath))
                {
                    CQConnectorUtil.WriteStringToLog("  {checkinSingleNode} Upload Content failed", currNodePath, true);
                    return false;
                }
                // The same message is logged again with the flag set to true, marking the end of
                // the step that the earlier call opened.
                CQConnectorUtil.WriteStringToLog("  {checkinSingleNode} Upload Content", currNodePath, true);
                return true;
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                CQConnectorUtil.WriteStackToLog(exception, currNodePath);
                return false;
            }
        }

        /// <summary>
        /// Returns true as soon as a search-result hit points at an existing, non-folder node that
        /// is checked out. The file is a JSON result with a numeric "total" and a "hits" array
        /// whose entries carry "jcr:path".
        /// </summary>
        private bool checkSearchResultHasCheckedOutNodes(String repositoryId, String file)
        {
            try
            {
                JSONParser parser = new JSONParser();
                String queryStr = readJsonFile(file);
                JSONObject obj = (JSONObject)parser.parse(queryStr);
                // json-simple parses whole numbers as java.lang.Long, hence the cast. A missing
                // "total" fails here, is caught below, and gives false.
                long total = ((java.lang.Long)obj.get("total")).longValue();
                // A zero or negative total short-circuits before the user ID is fetched or any
                // node is built.
                if (total <= 0)
                {
                    return false;
                }
                String userId = (MyHttpClient.GetUserID(repositoryId));
                JSONArray jsonArray = (JSONArray)obj.get("hits");
                for (Iterator iterator = jsonArray.iterator(); iterator.hasNext();)
                {
                    JSONObject json = (JSONObject)iterator.next();
                    String nodeurl = (String)json.get("jcr:path");
                    CQNode node = new CQNode(repositoryId, null, nodeurl, userId);
                    // The checks short-circuit in order, so folder type and checkout state are
                    // only queried for nodes that exist.
                    if (node.exists() && !nodeIsFolder(repositoryId, node) && node.isCheckedOut())
                    {
                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                CQConnectorUtil.WriteStackToLog(exception);
            }
            return false;
        }

        /// <summary>
        /// Copies one preference section into the output preference XML and remembers its
        /// label-to-mimetypes pairs. For each child element that has both a non-empty mimetypes and
        /// a non-empty label, it appends an Entry with include="false" and stores label→mimetypes
        /// in the map. m_document and m_element must already be set; if they are null the call
        /// fails, is caught, and returns false. The section element is appended even when no child
        /// qualifies.
        /// </summary>
        private bool readSection(org.w3c.dom.Document doc, String sectionTagName, HashMap nodeValueMap_clone)
        {
            try
            {
                NodeList nodeList = doc.getElementsByTagName(sectionTagName);
                Element xmlFilteringsection = m_document.createElement(sectionTagName);
                m_element.appendChild(xmlFilteringsection);
                for (int i = 0; i < nodeList.getLength(); i++)
                {
                    org.w3c.dom.Node node = nodeList.item(i);
                    for (org.w3c.dom.Node childNode = node.getFirstChild(); childNode != null; childNode = childNode.getNextSibling())
                    {
                        if (childNode.getNodeType() != org.w3c.dom.Node.__Fields.ELEMENT_NODE)
                            continue;
                        Element xmlNode = (Element)childNode;
                        String valueString = xmlNode.getAttribute("mimetypes");
                        String labelString = xmlNode.getAttribute("label");
                        // getAttribute returns an empty string for a missing attribute, so this
                        // one check covers both absent and blank values.
                        if (!java.lang.String.instancehelper_isEmpty(valueString) && !java.lang.String.instancehelper_isEmpty(labelString))
                        {
                            Element xmlPolicy = m_document.createElement("Entry");
                            xmlPolicy.setAttribute("label", labelString);
                            xmlPolicy.setAttribute("include", "false");
                            xmlFilteringsection.appendChild(xmlPolicy);
                            // A repeated label overwrites the earlier mimetypes in the map, but
                            // each occurrence still adds its own Entry element.
                            nodeValueMap_clone.put(labelString, valueString);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                CQConnectorUtil.WriteStackToLog(getStackTrace(exception));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Emits one query parameter per comma-separated value for every child element whose label
        /// is a key in map. The values come from the map, not from the document. For example, with
        /// groupCount 1, m_prefix 1 and map entry "PDF" → "pdf, fm", it appends
        /// "1_group.property.1_value=pdf&amp;1_group.property.2_value=fm&amp;" and leaves m_prefix
        /// at 3. Labels missing from the map are skipped silently.
        /// </summary>
        private void readSection(org.w3c.dom.Document doc, String sectionTagName, HashMap map, StringBuilder queryStrBuilder, int groupCount)
        {
            try
            {
                NodeList nodeList = doc.getElementsByTagName(sectionTagName);
                for (int i = 0; i < nodeList.getLength(); i++)
                {
                    org.w3c.dom.Node node = nodeList.item(i);
                    if (node == null)
                        continue;
                    org.w3c.dom.Node childNode = node.getFirstChild();
                    while (childNode != null)
                    {
                        if (childNode.getNodeType() == org.w3c.dom.Node.__Fields.ELEMENT_NODE)
                        {
                            Element xmlNode = (Element)childNode;
                            String labelString = xmlNode.getAttribute("label");
                            if (!java.lang.String.instancehelper_isEmpty(labelString) && map.containsKey(labelString))
                            {
                                String[] values = java.lang.String.instancehelper_split((String)map.get(labelString), ",");
                                for (int valueCount = 0; valueCount < values.Length; valueCount++)
                                {
                                    String value = values[valueCount];
                                    // m_prefix is static and increments per value, so numbering
                                    // continues across every section read into the same group.
                                    queryStrBuilder.append(new StringBuilder(java.lang.String.valueOf(groupCount)).append("_group.property.").append(m_prefix++).append("_value=").append(java.lang.String.instancehelper_trim(value)).append("&").toString());
                                }
                            }
                        }
                        childNode = childNode.getNextSibling();
                    }
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                CQConnectorUtil.WriteStackToLog(getStackTrace(exception));
            }
        }

        /// <summary>
        /// Like the labelled readSection, except it reads the mimetypes attribute directly from
        /// each section element instead of its children. No label lookup is involved.
        /// </summary>
        private void readOtherSection(org.w3c.dom.Document doc, String sectionTagName, HashMap map, StringBuilder queryStrBuilder, int groupCount)
        {
            try
            {
                NodeList nodeList = doc.getElementsByTagName(sectionTagName);
                for (int i = 0; i < nodeList.getLength(); i++)
                {
                    org.w3c.dom.Node node = nodeList.item(i);
                    if (node == null || node.getNodeType() != org.w3c.dom.Node.__Fields.ELEMENT_NODE)
                        continue;
                    Element xmlNode = (Element)node;
                    String valueString = xmlNode.getAttribute("mimetypes");
                    // An empty or missing attribute splits into a single empty string, so one
                    // "N_group.property.K_value=&" parameter is still appended.
                    String[] values = java.lang.String.instancehelper_split(valueString, ",");
                    for (int valueCount = 0; valueCount < values.Length; valueCount++)
                    {
                        String value = values[valueCount];
                        queryStrBuilder.append(new StringBuilder(java.lang.String.valueOf(groupCount)).append("_group.property.").append(m_prefix++).append("_value=").append(java.lang.String.instancehelper_trim(value)).append("&").toString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                CQConnectorUtil.WriteStackToLog(getStackTrace(exception));
            }
        }

        /// <summary>
        /// Appends "tagKey=value&amp;" using the named attribute of the first element with that tag
        /// only. When no such element exists it appends "tagKey=&amp;", so the key is always
        /// present in the query.
        /// </summary>
        private void readNodeAttribute(org.w3c.dom.Document doc, String tagName, String tagKey, String attributeName, StringBuilder queryStrBuilder)
        {
            try
            {
                NodeList nodeList = doc.getElementsByTagName(tagName);
                if (nodeList.getLength() > 0)
                {
                    Element child = (Element)nodeList.item(0);
                    String attributeValue = child.getAttribute(attributeName);
                    queryStrBuilder.append(new StringBuilder(java.lang.String.valueOf(tagKey)).append("=").append(attributeValue).append("&").toString());
                }
                else
                {
                    queryStrBuilder.append(new StringBuilder(java.lang.String.valueOf(tagKey)).append("=").append("&").toString());
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                CQConnectorUtil.WriteStackToLog(getStackTrace(exception));
            }
        }

        /// <summary>
        /// For each DateModified element, adds a date-range predicate on
        /// jcr:content/jcr:lastModified with the element's from and to attributes. With groupCount
        /// 3 it appends
        /// "3_daterange.property=…&amp;3_daterange.lowerBound=&lt;from&gt;&amp;3_daterange.upperBound=&lt;to&gt;&amp;".
        /// Several DateModified elements repeat the same numbered keys.
        /// </summary>
        private void readDateBetweenSection(org.w3c.dom.Document doc, StringBuilder queryStrBuilder, int groupCount)
        {
            try
            {
                NodeList nodeList = doc.getElementsByTagName("DateModified");
                for (int i = 0; i < nodeList.getLength(); i++)
                {
                    org.w3c.dom.Node node = nodeList.item(i);
                    if (node.getNodeType() != org.w3c.dom.Node.__Fields.ELEMENT_NODE)
                        continue;
                    Element xmlNode = (Element)node;
                    String from = xmlNode.getAttribute("from");
                    String to = xmlNode.getAttribute("to");
                    queryStrBuilder.append(new StringBuilder(java.lang.String.valueOf(groupCount)).append("_daterange.property=jcr:content/jcr:lastModified").append("&").toString());
                    queryStrBuilder.append(new StringBuilder(java.lang.String.valueOf(groupCount)).append("_daterange.lowerBound=").append(from).append("&").toString());
                    queryStrBuilder.append(new StringBuilder(java.lang.String.valueOf(groupCount)).append("_daterange.upperBound=").append(to).append("&").toString());
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                CQConnectorUtil.WriteStackToLog(getStackTrace(exception));
            }
        }

        /// <summary>
        /// Builds two OR groups in sequence. The file-type sections (FmDocuments, Images,
        /// Multimedia, Documents, Others) are matched against dc:format metadata under groupCount.
        /// The tag sections (Business through OtherTags) are matched against cq:tags under
        /// groupCount + 1. Each group's property and p.or lines come after its values, using that
        /// group's number.
        /// </summary>
        private void readSearchTypeAndTagSection(org.w3c.dom.Document doc, StringBuilder queryStrBuilder2, int groupCount)
        {
            try
            {
                readSection(doc, "FmDocuments", m_SearchFileTypeFmDocumentsMap, queryStrBuilder2, groupCount);
                readSection(doc, "Images", m_SearchFileTypeImagesMap, queryStrBuilder2, groupCount);
                readSection(doc, "Multimedia", m_SearchFileTypeMultimediaMap, queryStrBuilder2, groupCount);
                readSection(doc, "Documents", m_SearchFileTypeDocumentsMap, queryStrBuilder2, groupCount);
                readOtherSection(doc, "Others", m_SearchFileTypeOthersMap, queryStrBuilder2, groupCount);
                queryStrBuilder2.append(new StringBuilder(java.lang.String.valueOf(groupCount)).append("_group.property=jcr:content/metadata/dc:format").append("&").toString());
                queryStrBuilder2.append(new StringBuilder(java.lang.String.valueOf(groupCount)).append("_group.p.or=true").append("&").toString());
                // groupCount is a local copy, so the increment only affects the tag group and is
                // not visible to the caller.
                groupCount++;
                // Restarting at 1 gives the tag group its own value numbering. The file-type group
                // relies on whatever m_prefix held on entry.
                m_prefix = 1;
                readSection(doc, "Business", m_SearchTagBusinessMap, queryStrBuilder2, groupCount);
                readSection(doc, "Industry", m_SearchTagIndustryMap, queryStrBuilder2, groupCount);
                readSection(doc, "Lifestyle", m_SearchTagLifeStyleMap, queryStrBuilder2, groupCount);
                readSection(doc, "Nature", m_SearchTagNatureMap, queryStrBuilder2, groupCount);
                readSection(doc, "Vectors", m_SearchTagVectorsMap, queryStrBuilder2, groupCount);
                readOtherSection(doc, "OtherTags", m_SearchTagOtherMap, queryStrBuilder2, groupCount);
                queryStrBuilder2.append(new StringBuilder(java.lang.String.valueOf(groupCount)).append("_group.property=jcr:content/metadata/cq:tags").append("&").toString());
                queryStrBuilder2.append(new StringBuilder(java.lang.String.valueOf(groupCount)).append("_group.p.or=true").append("&").toString());
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                CQConnectorUtil.WriteStackToLog(getStackTrace(exception));
            }
        }

        /// <summary>
        /// Treats a node as a folder when its type is one of four folder types (authorizable
        /// folder, nt:folder, sling:Folder, sling:OrderedFolder). Any other type, or a failure
        /// reading the type, gives false.
        /// </summary>
        private bool nodeIsFolder(String repositoryId, CQNode childNode)
        {
            try
            {
                String nodeType = childNode.getNodeType();
                if (java.lang.String.instancehelper_equals(nodeType, "rep:AuthorizableFolder") || java.lang.String.instancehelper_equals(nodeType, NT_FOLDER) || java.lang.String.instancehelper_equals(nodeType, SLING_FOLDER) || java.lang.String.instancehelper_equals(nodeType, SLING_ORDERED_FOLDER))
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                CQConnectorUtil.WriteStackToLog(getStackTrace(exception));
            }
            return false;
        }

        /// <summary>
        /// Locates the user's preferences node, or null. It first tries the path cached for this
        /// session at login. It then tries home paths that shard by the user ID's leading
        /// characters. For "user1" the candidates are /home/users/u/user1/preferences,
        /// /home/users/u/us/user1/preferences and /home/users/u/us/use/user1/preferences, in that
        /// order. An empty userId fails at charAt, is caught and logged, and gives null.
        /// </summary>
        private static CQNode userPrefNode(String repositoryId, String userId)
        {
            try
            {
                String path = (String)m_SessionUserPrefNodeMap.get(repositoryId);
                if (path != null)
                {
                    CQNode node = new CQNode(repositoryId, null, new StringBuilder(java.lang.String.valueOf(path)).append("/").append(COMMON_PREFERENCE_FILE).toString(), userId);
                    if (node.exists())
                        return node;
                }
                CQNode prefNode = new CQNode(repositoryId, null, new StringBuilder(java.lang.String.valueOf(USER_AREA_FOLDER)).append(java.lang.String.instancehelper_charAt(userId, 0)).append("/").append(userId).append("/").append(COMMON_PREFERENCE_FILE).toString(), userId);
                if (prefNode.exists())
                {
                    return prefNode;
                }
                // The two-character level is only tried for IDs longer than 2, and the
                // three-character level only for IDs longer than 3. This keeps charAt within
                // range.
                if (java.lang.String.instancehelper_length(userId) > 2)
                {
                    prefNode = new CQNode(repositoryId, null, new StringBuilder(java.lang.String.valueOf(USER_AREA_FOLDER)).append(java.lang.String.instancehelper_charAt(userId, 0)).append("/").append(java.lang.String.instancehelper_charAt(userId, 0)).append(java.lang.String.instancehelper_charAt(userId, 1)).append("/").append(userId).append("/").append(COMMON_PREFERENCE_FILE).toString(), userId);
                    if (prefNode.exists())
                    {
                        return prefNode;
                    }
                }
                if (java.lang.String.instancehelper_length(userId) > 3)
                {
                    prefNode = new CQNode(repositoryId, null, new StringBuilder(java.lang.String.valueOf(USER_AREA_FOLDER)).append(java.lang.String.instancehelper_charAt(userId, 0)).append("/").append(java.lang.String.instancehelper_charAt(userId, 0)).append(java.lang.String.instancehelper_charAt(userId, 1)).append("/").append(java.lang.String.instancehelper_charAt(userId, 0)).append(java.lang.String.instancehelper_charAt(userId, 1)).append(java.lang.String.instancehelper_charAt(userId, 2)).append("/").append(userId).append("/").append(COMMON_PREFERENCE_FILE).toString(), userId);
                    if (prefNode.exists())
                    {
                        return prefNode;
                    }
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                CQConnectorUtil.WriteStackToLog(exception);
            }
            return null;
        }

        /// <summary>
        /// Stores the lock-token list in the user's preferences node when one is found. Otherwise
        /// it writes to the everyone group's preferences node, using the overload that also takes
        /// the user ID. Failures are logged only.
        /// </summary>
        private static void setLockTockenInfo(String repositoryId, String userId, List interStrList)
        {
            try
            {
                CQNode prefNode = (userPrefNode(repositoryId, userId));
                CQConnectorUtil.WriteStringToLog("Set Lock TOKEN preference");
                if (prefNode != null && prefNode.exists())
                {
                    MyHttpClient.SetUserFMPreferneceInfo(repositoryId, prefNode.getPath(), interStrList);
                }
                else
                {
                    CQNode uidPrefNode = new CQNode(repositoryId, null, new StringBuilder(java.lang.String.valueOf(COMMON_EVERYONE_FOLDER)).append("/").append(COMMON_PREFERENCE_FILE).toString(), userId);
                    MyHttpClient.SetUserFMPreferneceInfo(repositoryId, uidPrefNode.getPath(), userId, interStrList);
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }
                CQConnectorUtil.WriteStackToLog(exception);
            }
        }

        /// <summary>
        /// Delegates to getLockTokenInfo.
        /// </summary>
        private static List readTokenInfo(String repositoryId, String userId)
        {
            return getLockTokenInfo(repositoryId, userId);
        }

        /// <summary>
        /// Requests a lock and returns the token. An empty token is treated the same as no token
        /// and returned as null, so callers need to check only for null.
        /// </summary>
        private static String lockNode(String repositoryId, String nodePath, String typeName)
        {
            String Tocken;
            CQConnectorUtil.WriteStringToLog("Trying to lock node", nodePath);
            if ((Tocken = MyHttpClient.LockNode(repositoryId, nodePath, typeName)) != null && !java.lang.String.instancehelper_isEmpty(Tocken))
            {
                CQConnectorUtil.WriteStringToLog(new StringBuilder("Lock Succeded with token: ").append(Tocken).toString(), nodePath);
            }
            else
            {
                CQConnectorUtil.WriteStringToLog("Lock Failed", nodePath);
                Tocken = null;
            }
            return Tocken;
        }
    }

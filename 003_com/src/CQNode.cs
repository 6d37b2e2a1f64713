/*
 * Wraps one repository node and loads its metadata lazily over HTTP as Sling JSON, one level deep,
 * the first time a state getter runs. getNodeInfo fetches the text, parseJson fills the lock,
 * checkout, version, DAM, mixin, dependents, preference and child-name fields, and ensureInit
 * makes that happen once; forceInit clears and reloads. A node counts as checked out when it has a
 * lock owner, and as checked out by the current user when that owner equals the userId given at
 * construction. The JCR Node object serves here only as a fallback for the DAM type test when the
 * JSON gave no primary type.
 */
using System;
using javax.jcr;
using java.util;
using java.text;
using java.io;
using org.json.simple;
using org.json.simple.parser;

public class CQNode
{

    /// <summary>
    /// JCR node from the caller; within this class it is consulted only by isDamAsset.
    /// </summary>
    private Node node;
    /// <summary>
    /// Set by parseJson from the presence of a lock owner; setCheckOut can change it until the node
    /// is loaded or reloaded.
    /// </summary>
    private bool checkedOut;
    private bool checkedOutByCurrentUser;
    /// <summary>
    /// Set by ensureInit after the first fetch attempt, whether or not it succeeded, so later
    /// getters reuse what was loaded instead of asking the server again.
    /// </summary>
    private bool init;
    private bool lockable;
    private bool versionable;
    /// <summary>
    /// Entries from jcr:content/fmDependents; parseJson appends to it, so forceInit must clear it
    /// before reloading.
    /// </summary>
    private List fmDependents;
    /// <summary>
    /// Names of keys in the node's JSON whose values are objects, excluding jcr:content.
    /// </summary>
    private List children;
    private String lockOwner;

    public virtual String getUserID()
    {
        return this.userId;
    }

    /// <summary>
    /// Only stores the inputs and defaults; nothing is fetched until a getter calls ensureInit. The
    /// path is made canonical first, so the JSON request and getName see a slash-separated path.
    /// </summary>
    public CQNode(String cmsSession, Node node, String nodePath, String userId)
    {
        this.cmsSession = cmsSession;
        this.node = node;
        this.nodePath = nodePath;
        this.userId = userId;
        this.checkedOutByCurrentUser = false;
        this.checkedOut = false;
        this.lockOwner = null;
        this.fmDependents = new ArrayList();
        this.init = false;
        this.setLockable(false);
        this.setNodeType(null);
        this.children = new ArrayList();
        this.versionable = false;
        this.setCreated(null);
        this.exist = false;
        this.fmPreference = new ArrayList();
        this.isDam = false;
        this.baseVersion = null;
        this.versionHistory = null;
        this.uuid = null;
        this.updatePathToAbsolutePath();
    }

    public virtual String getPath()
    {
        return this.nodePath;
    }

    public virtual bool exists()
    {
        this.ensureInit();
        return this.exist;
    }

    public virtual bool isVersionable()
    {
        this.ensureInit();
        return this.versionable;
    }

    public virtual String getCreated()
    {
        this.ensureInit();
        return this.created;
    }

    public virtual bool isCheckedOut()
    {
        this.ensureInit();
        return this.checkedOut;
    }

    public virtual bool isCheckedOutByCurrentUser()
    {
        this.ensureInit();
        return this.checkedOutByCurrentUser;
    }

    /// <summary>
    /// Uses the primary type from the JSON when present. Without it, asks the JCR node and then its
    /// parent; a null node, a missing parent or a repository error gives false.
    /// </summary>
    public virtual bool isDamAsset()
    {
        this.ensureInit();
        if (this.nodeType == null)
        {
            if (this.node == null)
            {
                CQConnectorUtil.WriteStringToLog("!!! Node is NULL !!!", this.nodePath);
                return false;
            }
            try
            {
                if (this.isNodeDamType(this.node))
                {
                    return true;
                }
            }
            catch (RepositoryException)
            {
                CQConnectorUtil.WriteStringToLog("!!! COULD NOT DETERMINE NODE TYPE !!!", this.nodePath);
                return false;
            }
            Node parentNode;
            try
            {
                parentNode = this.node.getParent();
                if (parentNode == null)
                {
                    return false;
                }
            }
            catch (RepositoryException)
            {
                CQConnectorUtil.WriteStringToLog("!!! COULD NOT DETERMINE NODE TYPE !!!", this.nodePath);
                return false;
            }
            try
            {
                if (this.isNodeDamType(parentNode))
                {
                    return true;
                }
            }
            catch (RepositoryException)
            {
                CQConnectorUtil.WriteStringToLog("!!! COULD NOT DETERMINE NODE TYPE !!!", this.nodePath);
                return false;
            }
            return false;
        }
        return this.isStringDamType(this.nodeType);
    }

    public virtual void setCheckedOutByCurrentUser(bool value)
    {
        this.checkedOutByCurrentUser = value;
    }

    public virtual java.util.List getFmDependents()
    {
        this.ensureInit();
        return this.fmDependents;
    }

    public virtual String getVersionHistory()
    {
        this.ensureInit();
        return this.versionHistory;
    }

    public virtual java.util.List getChildren()
    {
        this.ensureInit();
        return this.children;
    }

    /// <summary>
    /// Text after the last slash: /content/dam/a.txt gives a.txt, while a path whose only slash is
    /// at index 0, such as /content, is returned whole.
    /// </summary>
    public virtual String getName()
    {
        if (this.nodePath.LastIndexOf('/') > 0)
        {
            return this.nodePath.Substring(this.nodePath.LastIndexOf('/') + 1);
        }
        return this.nodePath;
    }

    public virtual String getBaseVersion()
    {
        this.ensureInit();
        return this.baseVersion;
    }

    public virtual String getUUID()
    {
        this.ensureInit();
        return this.uuid;
    }

    public virtual String getNodeType()
    {
        this.ensureInit();
        return this.nodeType;
    }

    public virtual void setCheckOut(bool value)
    {
        this.checkedOut = value;
    }

    public virtual bool isLockable()
    {
        this.ensureInit();
        return this.lockable;
    }

    public virtual String getLockOwner()
    {
        this.ensureInit();
        return this.lockOwner;
    }

    public virtual Date getLastModified()
    {
        this.ensureInit();
        SimpleDateFormat dateFormat = new SimpleDateFormat("EEE MMM dd yyyy HH:mm:ss 'GMT'z", java.util.Locale.ENGLISH);  // Ex: Mon Jun 23 2014 14:52:44 GMT-0700 (PDT)
        try
        {
            Date dateLastModified = dateFormat.parse(this.lastModified);
            if (dateLastModified != null)
            {
                return dateLastModified;
            }
        }
        catch (Exception)
        {
        }
        // A missing, null or unparsable value is logged and replaced by the current time, so
        // callers always receive a date.
        CQConnectorUtil.WriteStringToLog(new java.lang.StringBuilder("!!! DATE NOT IN STANDARD FORMAT ")
                   .append(this.lastModified).append("!!!").toString(), this.nodePath);
        return new Date();
    }

    public virtual bool supportDam()
    {
        this.ensureInit();
        return this.isDam;
    }

    /// <summary>
    /// Unlike the other state getters this does not call ensureInit, so the list stays empty until
    /// another getter or forceInit has loaded the node.
    /// </summary>
    public virtual java.util.List getFmPreference()
    {
        return this.fmPreference;
    }

    private void setLockable(bool newValue)
    {
        this.lockable = newValue;
    }

    public virtual void setNodeType(String nodeType)
    {
        this.nodeType = nodeType;
    }

    public virtual void setCreated(String created)
    {
        this.created = created;
    }

    /// <summary>
    /// Canonicalizes through java.io.File, which also resolves . and .. segments, then turns
    /// backslashes into slashes and drops a Windows drive prefix: C:/content/dam becomes
    /// /content/dam. On error the path stays as given and the exception is logged.
    /// </summary>
    private void updatePathToAbsolutePath()
    {
        File file;
        try
        {
            file = new File(this.nodePath);
            this.nodePath = file.getCanonicalPath().Replace("\\", "/");
            if (this.nodePath.Length != 0 && this.nodePath.Length > 2 && this.nodePath[1] == ':')
            {
                this.nodePath = this.nodePath.Substring(this.nodePath.IndexOf('/'));
            }
        }
        catch (Exception e)
        {
            CQConnectorUtil.WriteStackToLog(e);
        }
    }

    private void ensureInit()
    {
        if (!this.init)
        {
            this.getNodeInfo();
        }
        this.init = true;
    }

    /// <summary>
    /// lockable, versionable and checkedOutByCurrentUser are only ever set to true here and the
    /// lists are only appended to, which is why forceInit resets them first.
    /// </summary>
    private void parseJson(JSONObject json, String nodePathForDebug)
    {
        this.lockOwner = this.getStringProperty(json, "jcr:lockOwner");
        string jcrPrimaryType = this.getStringProperty(json, "jcr:primaryType");
        String checkOutValue = this.getStringProperty(json, "jcr:isCheckedOut");
        this.checkedOut = ((checkOutValue != null) ? checkOutValue.Equals("true", StringComparison.OrdinalIgnoreCase) : false);
        this.nodeType = this.getStringProperty(json, CQConnectorInterface.JCR_PRIMARY_TYPE);
        this.setCreated(this.getStringProperty(json, CQConnectorInterface.JCR_CREATED));
        string sResourceType = this.getStringProperty(json, CQConnectorInterface.SLING_REOURCE_TYPE);
        // Exact, case-sensitive match on the resource type.
        this.isDam = (sResourceType != null && sResourceType.Length != 0 && sResourceType.Equals("sling:redirect"));
        this.versionHistory = this.getStringProperty(json, CQConnectorInterface.JCR_VERSION_HISTORY);
        this.baseVersion = this.getStringProperty(json, CQConnectorInterface.JCR_BASE_VERSION);
        this.uuid = this.getStringProperty(json, CQConnectorInterface.JCR_UUID);
        // An array contributes each element, cast to string; any other value is added as its text
        // unless it is a lone newline.
        if (json.containsKey("fmPreference"))
        {
            object fmPreferenceObject = json.get("fmPreference");
            if (fmPreferenceObject is JSONArray)
            {
                JSONArray fmPreferenceJSONArray = (JSONArray)fmPreferenceObject;
                Iterator eIp = fmPreferenceJSONArray.iterator();
                while (eIp.hasNext())
                {
                    object oIp = eIp.next();
                    this.fmPreference.add((string)oIp);
                }
            }
            else if (!(fmPreferenceObject.Equals("\n")))
            {
                this.fmPreference.add(fmPreferenceObject.ToString());
            }
        }
        if (json.containsKey("jcr:mixinTypes"))
        {
            CQConnectorUtil.WriteStringToLog("Found MIXIN", nodePathForDebug);
            // The value is cast to an array; a scalar here throws, and getNodeInfo then logs it
            // and sets exist to false.
            JSONArray mixinObj = (JSONArray)json.get("jcr:mixinTypes");
            if (mixinObj.contains(CQConnectorInterface.MIX_LOCKABLE))
            {
                CQConnectorUtil.WriteStringToLog("Node is lockable", nodePathForDebug);
                this.setLockable(true);
            }
            else
            {
                CQConnectorUtil.WriteStringToLog("Node is NOT lockable", nodePathForDebug);
            }
            if (mixinObj.contains(CQConnectorInterface.MIX_VERSIONABLE))
            {
                CQConnectorUtil.WriteStringToLog("Node is versionable", nodePathForDebug);
                this.versionable = true;
            }
            else
            {
                CQConnectorUtil.WriteStringToLog("Node is NOT versionable", nodePathForDebug);
            }
        }
        else
        {
            CQConnectorUtil.WriteStringToLog("Did NOT find MIXIN", nodePathForDebug);
        }
        if (json.containsKey("jcr:content"))
        {
            // Dependents and the modification time come from the jcr:content child, not from the
            // node itself.
            JSONObject content = (JSONObject)json.get("jcr:content");
            if (content.containsKey("fmDependents"))
            {
                object fmDependentsObject = content.get("fmDependents");
                if (fmDependentsObject is JSONArray)
                {
                    JSONArray fmDependentsJSONArray = (JSONArray)fmDependentsObject;
                    Iterator eFmDependents = fmDependentsJSONArray.iterator();
                    while (eFmDependents.hasNext())
                    {
                        object oFmDependents = eFmDependents.next();
                        this.fmDependents.add((string)oFmDependents);
                    }
                }
                else
                {
                    this.fmDependents.add(fmDependentsObject.ToString());
                }
            }
            this.lastModified = this.getStringProperty(content, CQConnectorInterface.JCR_LASTMODIFIED);
        }
        // Both branches make checkedOut true exactly when a lock owner is present;
        // checkedOutByCurrentUser also needs the owner to equal userId, e.g. owner admin with
        // userId admin.
        if (this.isStringDamType(jcrPrimaryType))
        {
            if (this.lockOwner != null)
            {
                if (this.lockOwner.Equals(this.userId))
                {
                    this.checkedOutByCurrentUser = true;
                }
                this.checkedOut = true;
            }
            else
            {
                this.checkedOut = false;
            }
        }
        else
        {
            // A versionable node is checked out in JCR terms from its creation on: here, as for DAM nodes, its lock checks it out.
            this.checkedOut = this.lockOwner != null;
            if (this.checkedOut && this.lockOwner == this.userId)
            {
                this.checkedOutByCurrentUser = true;
            }
        }
        // The depth-one rendering nests direct children as objects, so object-valued keys are
        // taken as child names, while scalar and array properties are skipped.
        Set children = json.keySet();
        Iterator kIt = children.iterator();
        while (kIt.hasNext())
        {
            object childKPName = kIt.next();
            if ((json.get(childKPName) is JSONObject) && (!"jcr:content".Equals(childKPName.ToString())))
            {
                this.children.add(childKPName.ToString());
            }
        }
    }

    /// <summary>
    /// An empty or null reply marks the node as not existing. Any exception, from the request, the
    /// cast or parseJson, is logged and also sets exist to false, though fields parseJson already
    /// filled keep their values.
    /// </summary>
    private void getNodeInfo()
    {
        string jsonRawString;
        JSONParser parser;
        JSONObject json;
        try
        {
            jsonRawString = MyHttpClient.GetMetaDataInfoAsString(this.cmsSession, this.nodePath + ".1.json");
            if (jsonRawString == null || jsonRawString.Length == 0)
            {
                this.exist = false;
                return;
            }
            this.exist = true;
            parser = new JSONParser();
            json = (JSONObject)parser.parse(jsonRawString);
            this.parseJson(json, this.nodePath);
        }
        catch (Exception e)
        {
            CQConnectorUtil.WriteStackToLog(e, this.nodePath);
            this.exist = false;
        }
    }

    /// <summary>
    /// Returns the value's text, so numbers and booleans come back as strings; null when the key is
    /// absent or reading it fails.
    /// </summary>
    private String getStringProperty(JSONObject jsonObj, String propertyName)
    {
        try
        {
            if (jsonObj.containsKey(propertyName))
            {
                return jsonObj.get(propertyName).ToString();
            }
        }
        catch (Exception ex)
        {
            CQConnectorUtil.WriteStringToLog(ex.Message);
        }
        return null;
    }

    /// <summary>
    /// Case-insensitive test against the DAM asset and ordered-folder type names; nodeType must not
    /// be null.
    /// </summary>
    private bool isStringDamType(String nodeType)
    {
        if (!nodeType.Equals(CQConnectorInterface.DAM_ASSET, StringComparison.OrdinalIgnoreCase) && !nodeType.Equals(CQConnectorInterface.SLING_ORDERED_FOLDER, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same test against the live JCR node; isNodeType also accepts subtypes and can throw
    /// RepositoryException to the caller.
    /// </summary>
    private bool isNodeDamType(Node node)
    {
        if (!node.isNodeType(CQConnectorInterface.DAM_ASSET) && !node.isNodeType(CQConnectorInterface.SLING_ORDERED_FOLDER))
        {
            return false;
        }
        return true;
    }

    public virtual String getSession()
    {
        return this.cmsSession;
    }

    /// <summary>
    /// Reloads whether or not the node was loaded before. Flags and lists are reset first; without
    /// that, a reload would duplicate child names and keep a stale lock state.
    /// </summary>
    public virtual void forceInit()
    {
        this.checkedOut = this.checkedOutByCurrentUser = this.lockable = this.versionable = false;
        this.lockOwner = null;
        this.fmDependents.clear();
        this.children.clear();
        this.fmPreference.clear();
        this.getNodeInfo();
        this.init = true;
    }

    public virtual Node getNode()
    {
        return this.node;
    }

    public virtual void setNode(Node newNode)
    {
        this.node = newNode;
    }

    /// <summary>
    /// Exact, case-sensitive match against child names from the last load, triggering the first
    /// load if needed.
    /// </summary>
    public virtual bool hasNode(String folderName)
    {
        this.ensureInit();
        Iterator iterator = this.getChildren().iterator();
        while (iterator.hasNext())
        {
            if ((string)iterator.next() == folderName)
            {
                return true;
            }
        }
        return false;
    }

    private List fmPreference;
    private bool isDam;
    private String baseVersion;
    private String versionHistory;
    private String uuid;
    private String created;
    private bool exist;
    /// <summary>
    /// Session string forwarded to MyHttpClient with each metadata request.
    /// </summary>
    private String cmsSession;
    private String nodeType;
    private String nodePath;
    private String userId;
    /// <summary>
    /// Raw last-modified text read from jcr:content, parsed only when getLastModified is called.
    /// </summary>
    private String lastModified;
}

/*
 * Sends one local file to the repository by mapping its path below curDirPath to a repository
 * path, uploading the file if no node exists there, and otherwise checking it in with its
 * dependents when the current user holds the checkout or the lock menus are disabled. Unresolvable
 * paths, failed check-ins and nodes checked out without that condition are recorded as missing
 * files, and other failures are logged and set as the error message.
 */
using System;
using java.net;
using java.util;

public class CheckinOrUploadTask : CQTask
{
    private String cmsSession;
    
    private String versionLabel;
    
    private CQFileNode fileNode;
    
    private String userId;
    
    private String curDirPath;
    
    private bool isDAM;
    
    private List lockTokenInfos;
    
    public CheckinOrUploadTask(String cmsSession, CQFileNode file, String versionLabel, String userId, String curDirPath, bool isDAM, List lockTokenInfos) : base("CheckinOrUploadTask")
    {
        this.cmsSession = cmsSession;
        fileNode = file;
        this.versionLabel = versionLabel;
        this.userId = userId;
        this.curDirPath = curDirPath;
        this.isDAM = isDAM;
        this.lockTokenInfos = lockTokenInfos;
    }
    
    public override void RunInternal()
    {
		String filePath = null;

		try
		{
		
		    // Escaping % and + first lets the later URL decode keep them literal, so a file name
		    // containing + is not turned into a space.
		    filePath = fileNode.getFile().Replace("%", "%25");
		    filePath = filePath.Replace("+", "%2b");
		   	String jcrPath = CQConnectorUtil.getRelativePath(filePath, curDirPath, "\\");
		    // A path that cannot be made relative, or that climbs out of curDirPath, is reported
		    // as missing and skipped.
		    if(jcrPath == null || jcrPath.Length == 0 || jcrPath.StartsWith("..", StringComparison.Ordinal))
		    {
		        CQConnectorInterface.AddToMissingFile("Checkin failed (Cannot resolve node): " + filePath);
		        return;
		    }
		    // Example: a relative path content\a%2bb.txt becomes /content/a+b.txt.
		    jcrPath = URLDecoder.decode ("/" + jcrPath.Replace('\\', '/'), "UTF-8");
		    
		    CQNode nodeToCheckin = new CQNode(cmsSession, null, jcrPath, userId);
		    //if not exist upload it
		    if(!nodeToCheckin.exists())
		    {
		        //Ensure parent exist
		        String parentJCRPath = CQConnectorInterface.EnsureExist(
		            cmsSession, isDAM, jcrPath.Substring(0, jcrPath.LastIndexOf('/')));
		        // If the parent cannot be ensured, nothing is uploaded and the task ends without a
		        // report.
		        if(parentJCRPath != null)
		        {
		            CQNode parentNode = new CQNode(cmsSession, null, parentJCRPath, userId);
		            // The node name is the last segment, so /content/a+b.txt uploads a+b.txt under
		            // /content.
		            String nodeName = jcrPath.Substring(jcrPath.LastIndexOf('/') + 1);
		            CQConnectorUtil.WriteStringToLog("  {uploadAllNodesContent} upload single file", filePath);
		            CQConnectorInterface.uploadSingleNode(cmsSession, parentNode, URLDecoder.decode (filePath, "UTF-8"), nodeName, null, userId, false, null);
		            CQConnectorUtil.WriteStringToLog("  {uploadAllNodesContent} upload single file", filePath, true);
		        }
		        return;
		    }
		    
		    if(nodeToCheckin.isCheckedOutByCurrentUser() || 
		        CQConnectorUtil.IsLockUnLockMenuDisabled())
		    {
		        String[] dependents = (String[])fileNode.getDependents().toArray(new String[fileNode.getDependents().size()]);
			    filePath = URLDecoder.decode (filePath, "UTF-8");
		        CQConnectorUtil.WriteStringToLog("  {uploadAllNodesContent} Upload Content", jcrPath);
		        try
		        {
		            // A false result from the check-in marks the file missing; exceptions here are
		            // only logged, so the closing log line still runs.
		            if (!CQConnectorInterface.ExecuteCheckin(cmsSession, nodeToCheckin, filePath, 
		                nodeToCheckin.getPath(), versionLabel, dependents, lockTokenInfos))
		                CQConnectorInterface.AddToMissingFile(filePath);
		        }
		        catch(Exception e)
		        {
		            CQConnectorUtil.WriteStackToLog(e);
		        }
		        CQConnectorUtil.WriteStringToLog("  {uploadAllNodesContent} Upload Content", jcrPath, true);
		    }
		    else
		    {
		        // A node that is not checked out at all is left untouched with no report.
		        if (nodeToCheckin.isCheckedOut())
		            CQConnectorInterface.AddToMissingFile(filePath);
		    }
		}
		catch(ArgumentOutOfRangeException)
		{
	        CQConnectorInterface.SetErrorMessage(
	            filePath + " cannot be resolved." );
		}
		catch(java.lang.StringIndexOutOfBoundsException)
		{
	        CQConnectorInterface.SetErrorMessage(
	            filePath + " cannot be resolved." );
		}
		catch(Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
	        CQConnectorInterface.SetErrorMessage(ex.Message);
		}
    }
}

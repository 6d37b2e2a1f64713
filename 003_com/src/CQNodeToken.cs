/*
 * Holds a node path, lock token and user id with either a file modification time or a file path,
 * and owns one static set shared by all callers.
 */
using System;

/**
 * Stores locked nodes and their tokens.
 */
public class CQNodeToken : java.lang.Object {

    private String nodePath;
    private String lockToken;
    private String userId;
    private long fileModTime;
    private String filePath;

    /**
     * A list containing locked nodes and their access tokens
     */
    private static ConcurrentHashSet m_lockTokenList = new ConcurrentHashSet();

    /// <summary>
    /// Time-based form: filePath is left null.
    /// </summary>
    internal CQNodeToken(String nodePath, String lockToken, String userId,
        long fileModTime) {
        this.nodePath = nodePath;
        this.lockToken = lockToken;
        this.userId = userId;
        this.setFileModTime(fileModTime);
        this.filePath = null;
    }

    /// <summary>
    /// Path-based form: fileModTime is set to 0 instead of a time.
    /// </summary>
    internal CQNodeToken(String nodePath, String lockToken, String userId,
        String filePath) {
        this.nodePath = nodePath;
        this.lockToken = lockToken;
        this.userId = userId;
        this.filePath = filePath;
        this.setFileModTime(0);
    }

    public virtual String getLockToken() {
        return lockToken;
    }

    public virtual String getNodePath() {
        return nodePath;
    }

    public virtual String getFilePath() {
        return filePath;
    }

    public virtual long getFileModTime() {
        return fileModTime;
    }

    /// <summary>
    /// Lets the time change after construction.
    /// </summary>
    public virtual void setFileModTime(long fileModTime) {
        this.fileModTime = fileModTime;
    }

    /**
     * Empty the static list containing all locked nodes.
     */
    public static void ClearNodeTokenList() {
        // Affects every caller, since the set is static.
        m_lockTokenList.clear();
    }

    /**
     * @return the list
     */
    public static ConcurrentHashSet GetNodeTokenList() {
        // Hands out the shared live set itself, so changes made through it are seen by every
        // caller.
        return m_lockTokenList;
    }

    public virtual String getUserId() {
        return userId;
    }
}

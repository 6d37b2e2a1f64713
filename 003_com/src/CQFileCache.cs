/*
 * Holds one cached file's path, session, read-only flag, dependency flag and a visited mark; only
 * the read-only flag and the visited mark can change after construction.
 */
using System;

public class CQFileCache
{
	private String cmsSession;
	private String filePath;
	private bool readOnly = true;
	private bool visited = false;
	private bool deps;

	public bool isVisited() {
		return visited;
	}

	public CQFileCache(String cmsSession, String filePath, bool readOnly, bool deps) {
		this.cmsSession = cmsSession;
		this.filePath = filePath;
		this.readOnly = readOnly;
		this.deps = deps;
		// A new entry always starts unvisited, whatever its other settings.
		setVisited(false);
	}

	public String getFilePath() {
		return filePath;
	}

	public bool isReadOnly() {
		return readOnly;
	}

	public void setVisited(bool visited) {
		this.visited = visited;
	}

	public bool withDeps() {
		return deps;
	}

	public String getCmsSession() {
		return cmsSession;
	}
	
	public void setReadOnly(bool value) {
		readOnly = value;
	}
}

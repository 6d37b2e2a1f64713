/*
 * Static helpers for a connector: a timestamped log file under the user's APPDATA folder,
 * per-session working folders on disk, relative-path computation and small file operations. Log
 * calls pass through the three-argument WriteStringToLog, which pairs start and end entries
 * through a per-thread stack of times. It then hands each line to writeStringToFile, which appends
 * to one shared file under a lock. createCRXApplicationDir registers per-session folders in two
 * static maps keyed by session. getWorkingApplicationDir, getViewOnlyApplicationDir and cleanUp
 * read those maps, so registration must come first. Many of the file and log helpers swallow
 * Java-style exceptions and either log them or return null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;

public class CQConnectorUtil : java.lang.Object
{
	/// <summary>
	/// Unchecked exception that carries only a message; the protected constructor lets .NET
	/// serialization rebuild it.
	/// </summary>
	[Serializable]
	internal sealed class NoCommonPathFoundException : java.lang.RuntimeException
	{
		[LineNumberTable(new byte[]
		{
			160, 188, 105
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal NoCommonPathFoundException(string message) : base(message)
		{
		}

		[HideFromJava]
		protected NoCommonPathFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>
	/// Default root for per-session folders, set in the static constructor under the APPDATA folder
	/// and replaced by SetUserArea.
	/// </summary>
	private static string userAreaDir;

	/// <summary>
	/// One stack per thread because of ThreadStatic: the static constructor fills it only on the
	/// thread that runs it, so other threads see null until WriteStringToLog creates theirs. Each
	/// start entry pushes its time and each end entry pops one, so start and end calls on one
	/// thread must nest in LIFO order.
	/// </summary>
	[Signature("Ljava/util/Stack<Ljava/util/Date;>;"), ThreadStatic]
	public static java.util.Stack dateStack;

	/// <summary>
	/// When false, WriteStringToLog returns at once; WriteStackToLog(string) writes without
	/// checking it.
	/// </summary>
	public static bool m_enableLogging;

	/// <summary>
	/// Returned as is by IsLockUnLockMenuDisabled; false by default.
	/// </summary>
	public static bool m_enableExplicitLockUnlockMenus;

	/// <summary>
	/// Session key to connection name, filled by createCRXApplicationDir; together with the next
	/// map it gives the folder areaDir\Name for a session.
	/// </summary>
	[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
	internal static java.util.HashMap m_sessionConnNameMap;

	/// <summary>
	/// Session key to the user-area folder chosen for that session in createCRXApplicationDir.
	/// </summary>
	[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
	internal static java.util.HashMap m_sessionUserAreaList;

	/// <summary>
	/// Message texts held for callers; null until the matching setter runs.
	/// </summary>
	private static string m_msgNodeIsLocked;

	private static string m_msgNodeNameHasInvalidChars;

	private static string fileName;

	/// <summary>
	/// Shared log file object; writeStringToFile also locks on it.
	/// </summary>
	private static java.io.File logFile;

	[LineNumberTable(new byte[]
	{
		159, 191, 127, 9, 106, 102, 102, 106,
		170, 127, 9, 244, 53
	})]
	static CQConnectorUtil()
	{
		userAreaDir = new java.lang.StringBuilder().append(java.lang.System.getenv("APPDATA")).append("\\Adobe\\FrameMaker\\CQ").toString();
		dateStack = new java.util.Stack();
		m_enableLogging = true;
		m_enableExplicitLockUnlockMenus = false;
		m_sessionConnNameMap = new java.util.HashMap();
		m_sessionUserAreaList = new java.util.HashMap();
		// The log file lies inside the default user-area folder, so both follow the same APPDATA
		// root.
		fileName = new java.lang.StringBuilder().append(java.lang.System.getenv("APPDATA")).append("\\Adobe\\FrameMaker\\CQ\\cqconnectorj.log").toString();
		logFile = new java.io.File(fileName);
	}
	
	[LineNumberTable(new byte[]
	{
		161, 80, 110
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteStringToLog(string message)
	{
		// Writes a start entry with no node tag, so it also pushes the current time onto this
		// thread's stack.
		CQConnectorUtil.WriteStringToLog(message, "", false);
	}
	
	[LineNumberTable(new byte[]
	{
		161, 58, 103, 105
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteStackToLog(Exception t, string nodePath)
	{
		// The stack trace is logged as a start entry, so a time is pushed here too.
		string stackTrace = CQConnectorUtil.getStackTrace(t);
		CQConnectorUtil.WriteStringToLog(stackTrace, nodePath);
	}
	
	[LineNumberTable(new byte[]
	{
		161, 75, 106
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteStringToLog(string message, string nodePath)
	{
		CQConnectorUtil.WriteStringToLog(message, nodePath, false);
	}
	
	[LineNumberTable(new byte[]
	{
		161, 64, 109
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteStackToLog(string message)
	{
		// Appends the text straight to the log file, with no prefix, timestamp or newline, and
		// without checking m_enableLogging.
		CQConnectorUtil.writeStringToFile(CQConnectorUtil.fileName, message);
	}

	[LineNumberTable(new byte[]
	{
		159, 119, 66, 107, 103, 104, 136, 99,
		103, 166
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetUserArea(string folder, bool createFolder)
	{
		// A null or empty folder leaves the current user area unchanged.
		if (folder != null && !java.lang.String.instancehelper_isEmpty(folder))
		{
			java.io.File file = new java.io.File(folder);
			if (file.exists())
			{
				CQConnectorUtil.userAreaDir = folder;
			}
			else if (createFolder)
			{
				// mkdir makes only the last level, so the parent must already exist.
				file.mkdir();
				CQConnectorUtil.userAreaDir = folder;
			}
		}
	}
	
	[LineNumberTable(new byte[]
	{
		159, 56, 66, 103, 161, 171, 102, 141, 
		159, 23, 104, 191, 1, 99, 127, 50, 
		177, 113, 191, 116, 161
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteStringToLog(string message, string nodePath, bool end)
	{
		// Writes a line of the form [AEM] [Thread = id] [nodePath]message start = (HH:mm:ss), or
		// end = (...) with a duration. The message follows the tag with no space, so callers
		// supply their own leading spaces. Java-style exceptions from any step are swallowed.
		try
		{
			if (!CQConnectorUtil.m_enableLogging)
			{
				return;
			}
			// Needed on every thread except the one that ran the static constructor, since the
			// field is ThreadStatic.
			if (CQConnectorUtil.dateStack == null)
			{
				CQConnectorUtil.dateStack = new java.util.Stack();
			}
			java.text.SimpleDateFormat simpleDateFormat = new java.text.SimpleDateFormat("HH:mm:ss");
			java.util.Date localTime = CQConnectorUtil.GetLocalTime();
			string nodeTag = "";
			string prefix = "[AEM]";
			prefix = new java.lang.StringBuilder().append(prefix).append(" [Thread = ").append(java.lang.Thread.currentThread().getId()).append("]").toString();
			// An empty nodePath gives no tag.
			if (!java.lang.String.instancehelper_isEmpty(nodePath))
			{
				nodeTag = new java.lang.StringBuilder().append(" [").append(nodePath).append("]").toString();
			}
			if (!end)
			{
				CQConnectorUtil.writeStringToFile(CQConnectorUtil.fileName, new java.lang.StringBuilder().append(prefix).append(nodeTag).append(message).append(" start = (").append(simpleDateFormat.format(localTime)).append(") ").append("\n").toString());
				// Pushed after the write so the matching end call can compute the elapsed time.
				CQConnectorUtil.dateStack.push(localTime);
			}
			else
			{
				// Pops the latest start time; on an empty stack pop throws EmptyStackException,
				// which the catch swallows, so no end line is written. Example: start at
				// 10:00:00.000 and end at 10:00:02.500 give duration = (2500 ms).
				java.util.Date date = (java.util.Date)CQConnectorUtil.dateStack.pop();
				CQConnectorUtil.writeStringToFile(CQConnectorUtil.fileName, new java.lang.StringBuilder().append(prefix).append(nodeTag).append(message).append(" end = (").append(simpleDateFormat.format(localTime)).append("), duration = (").append(localTime.getTime() - date.getTime()).append(" ms)").append(") ").append("\n").toString());
			}
		}
		catch (System.Exception ex)
		{
			// MapException gives the caught exception its Java form; if that is not a
			// java.lang.Exception it is rethrown, otherwise ignored.
			if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
			{
				throw;
			}
		}
	}
	
	[LineNumberTable(new byte[]
	{
		160, 107, 103, 167, 141, 103, 137, 141, 
		103, byte.MaxValue, 4, 69, 162, 109, 173, 135, 
		99, 130, 104, 142, 127, 2, 230, 58, 
		254, 73, 223, 1, 162, 99, 136, 137, 139, 137, 
		163, 135, 134, 148, 133, 29, 236, 69, 149, 159, 
		4, 161
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static string getRelativePath(string targetPath, string basePath, string pathSeparator)
	{
		// Returns targetPath relative to basePath using pathSeparator, or null in three cases: the
		// separator is neither / nor \, the paths share no leading part, or a Java-style exception
		// occurs. Example with \: target C:\a\b\c.txt and base C:\a\d\ give common C:\a\, one step
		// up, and ..\b\c.txt.
		string result = null;
		string normalizedTarget;
		string normalizedBase;
		try
		{
			// Both paths are normalized without a trailing separator and then given the chosen
			// separator, so the split below sees uniform parts.
			normalizedTarget = org.apache.commons.io.FilenameUtils.normalizeNoEndSeparator(targetPath);
			normalizedBase = org.apache.commons.io.FilenameUtils.normalizeNoEndSeparator(basePath);
			if (java.lang.String.instancehelper_equals(pathSeparator, "/"))
			{
				normalizedTarget = org.apache.commons.io.FilenameUtils.separatorsToUnix(normalizedTarget);
				normalizedBase = org.apache.commons.io.FilenameUtils.separatorsToUnix(normalizedBase);
			}
			else
			{
				if (!java.lang.String.instancehelper_equals(pathSeparator, "\\"))
				{
					return result;
				}
				normalizedTarget = org.apache.commons.io.FilenameUtils.separatorsToWindows(normalizedTarget);
				normalizedBase = org.apache.commons.io.FilenameUtils.separatorsToWindows(normalizedBase);
			}
		}
		catch (System.Exception ex)
		{
			if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
			{
				throw;
			}
			return result;
		}
		string[] baseParts;
		java.lang.StringBuffer common;
		int commonCount;
		try
		{
			// Pattern.quote is needed because split takes a regex, and \ alone is not a valid
			// pattern.
			baseParts = java.lang.String.instancehelper_split(normalizedBase, java.util.regex.Pattern.quote(pathSeparator));
			string[] targetParts = java.lang.String.instancehelper_split(normalizedTarget, java.util.regex.Pattern.quote(pathSeparator));
			common = new java.lang.StringBuffer();
			commonCount = 0;
			// Collects the equal leading parts; common joins them with separators and adds none
			// after the target's last part, so its length marks where the rest of the target
			// starts.
			while (commonCount < targetParts.Length && commonCount < baseParts.Length && java.lang.String.instancehelper_equals(targetParts[commonCount], baseParts[commonCount]))
			{
				if (commonCount == targetParts.Length - 1)
				{
					common.append(targetParts[commonCount]);
				}
				else
				{
					common.append(new java.lang.StringBuilder().append(targetParts[commonCount]).append(pathSeparator).toString());
				}
				commonCount++;
			}
			// Paths with nothing in common, such as different drives, yield null.
			if (commonCount == 0)
			{
				return result;
			}
		}
		catch (System.Exception ex)
		{
			if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
			{
				throw;
			}
			return result;
		}
		string relativePath;
		try
		{
			// Decides whether the base's last part is a file, which is not climbed out of. An
			// existing path is asked directly; otherwise a trailing separator on the original
			// basePath marks a folder, and anything else counts as a file.
			bool baseIsFile = true;
			java.io.File file = new java.io.File(normalizedBase);
			if (file.exists())
			{
				baseIsFile = file.isFile();
			}
			else if (java.lang.String.instancehelper_endsWith(basePath, pathSeparator))
			{
				baseIsFile = false;
			}
			java.lang.StringBuffer relative = new java.lang.StringBuffer();
			if (baseParts.Length != commonCount)
			{
				// Example: base parts C:, a, d, f.txt with two in common give 4-2-1 = 1 step up
				// for a file, 2 for a folder.
				int upCount = !baseIsFile ? (baseParts.Length - commonCount) : (baseParts.Length - commonCount - 1);
				for (int i = 0; i < upCount; i++)
				{
					relative.append(new java.lang.StringBuilder().append("..").append(pathSeparator).toString());
				}
			}
			// Appends the target after the common prefix: target C:\a\b\c.txt with common C:\a\
			// leaves b\c.txt.
			relative.append(java.lang.String.instancehelper_substring(normalizedTarget, common.length()));
			relativePath = relative.toString();
		}
		catch (System.Exception ex)
		{
			if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
			{
				throw;
			}
			return result;
		}
		return relativePath;
	}
	public static string GetNodeIsLockedMessage()
	{
		return CQConnectorUtil.m_msgNodeIsLocked;
	}
	
	[LineNumberTable(new byte[]
	{
		59, 127, 32
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static java.io.File getWorkingApplicationDir(string cmsSession)
	{
		// Builds userArea\connectionName from the two session maps; createCRXApplicationDir must
		// have registered the session first.
		string pathname = new java.lang.StringBuilder().append((string)CQConnectorUtil.m_sessionUserAreaList.get(cmsSession)).append("\\").append((string)CQConnectorUtil.m_sessionConnNameMap.get(cmsSession)).toString();
		return new java.io.File(pathname);
	}
	
	[LineNumberTable(new byte[]
	{
		68, 127, 42
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static java.io.File getViewOnlyApplicationDir(string cmsSession)
	{
		// The same folder as getWorkingApplicationDir with _viewOnly appended; only the File
		// object is made, no folder is created.
		string pathname = new java.lang.StringBuilder().append((string)CQConnectorUtil.m_sessionUserAreaList.get(cmsSession)).append("\\").append((string)CQConnectorUtil.m_sessionConnNameMap.get(cmsSession)).append("_viewOnly").toString();
		return new java.io.File(pathname);
	}
	
	[LineNumberTable(new byte[]
	{
		159, 29, 162, 110
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteStringToLog(string message, bool end)
	{
		// Passing end true writes an end entry and pops the matching start time.
		CQConnectorUtil.WriteStringToLog(message, "", end);
	}
	[Throws(new string[]
	{
		"javax.jcr.RepositoryException"
	}), LineNumberTable(new byte[]
	{
		90, 145, 159, 2, 167, 109, 141, 104, 
		167
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void createCRXApplicationDir(string cmsSession, string userArea, string Name)
	{
		// An empty userArea falls back to the default user area; the folder and Name are stored
		// for the session before the folder is made.
		string areaDir = (!java.lang.String.instancehelper_isEmpty(userArea)) ? userArea : CQConnectorUtil.userAreaDir;
		string pathname = new java.lang.StringBuilder().append(areaDir).append("\\").append(Name).toString();
		java.io.File file = new java.io.File(pathname);
		CQConnectorUtil.m_sessionConnNameMap.put(cmsSession, Name);
		CQConnectorUtil.m_sessionUserAreaList.put(cmsSession, areaDir);
		if (!file.exists())
		{
			// mkdirs also creates any missing parents.
			file.mkdirs();
		}
	}
	
	[LineNumberTable(new byte[]
	{
		161, 53, 109
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteStackToLog(Exception t)
	{
		CQConnectorUtil.WriteStackToLog(t, "");
	}
	
	[LineNumberTable(new byte[]
	{
		77, 127, 42, 135, 104, 103
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void cleanUp(string cmsSession)
	{
		// Removes only the session's _viewOnly folder; forceDelete deletes a folder with its
		// contents, and its exceptions are not caught here, so they reach the caller.
		string pathname = new java.lang.StringBuilder().append((string)CQConnectorUtil.m_sessionUserAreaList.get(cmsSession)).append("\\").append((string)CQConnectorUtil.m_sessionConnNameMap.get(cmsSession)).append("_viewOnly").toString();
		java.io.File file = new java.io.File(pathname);
		if (file.exists())
		{
			org.apache.commons.io.FileUtils.forceDelete(file);
		}
	}
	
	[LineNumberTable(new byte[]
	{
		160, 219, 108
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void ClearLogStack()
	{
		// The null check covers threads whose stack was never created.
		CQConnectorUtil.dateStack?.clear();
	}
	public static string GetNodeNameHasInvalidCharsMsg()
	{
		return CQConnectorUtil.m_msgNodeNameHasInvalidChars;
	}
	public static bool IsLockUnLockMenuDisabled()
	{
		return CQConnectorUtil.m_enableExplicitLockUnlockMenus;
	}
	[LineNumberTable(new byte[]
	{
		114, 135, 168, 191, 4, 97, 107, 134
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void deleteLocalFile(string fileName)
	{
		try
		{
			java.io.File file = new java.io.File(fileName);
			if (file.exists())
			{
				// forceDelete also removes a folder with its contents; a failure is logged with
				// the file name and stack trace instead of being thrown.
				org.apache.commons.io.FileUtils.forceDelete(file);
			}
		}
		catch (System.Exception ex)
		{
			java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
			if (e == null)
			{
				throw;
			}
			CQConnectorUtil.WriteStringToLog("  {deleteLocalFile} failed", fileName);
			CQConnectorUtil.WriteStackToLog(e);
		}
	}
	
	[LineNumberTable(new byte[]
	{
		160, 70, 135, 136, 191, 3, 97, 139
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void makeLocalFileReadOnly(string fileName)
	{
		try
		{
			java.io.File file = new java.io.File(fileName);
			if (file.exists())
			{
				// A failure is only logged, with no stack trace.
				file.setReadOnly();
			}
		}
		catch (Exception ex)
		{
			if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
			{
				throw;
			}
			CQConnectorUtil.WriteStringToLog("  {makeLocalFileReadOnly} failed", fileName);
		}
	}

	[LineNumberTable(new byte[]
	{
		160, 85, 135, 104, 191, 2, 161
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void deleteTempFile(string fileName)
	{
		try
		{
			java.io.File file = new java.io.File(fileName);
			if (file.exists())
			{
				// Only schedules deletion for when the process exits, and only if the file exists
				// now.
				file.deleteOnExit();
			}
		}
		catch (Exception ex)
		{
			if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
			{
				throw;
			}
		}
	}

	[LineNumberTable(new byte[]
	{
		160, 200, 113, 103, 148, 145, 134, 157, 
		193
	}), MethodImpl(MethodImplOptions.NoInlining)]
	internal static string ReadFile(string path)
	{
		try
		{
			// Maps the whole file read-only and decodes it with the platform default charset;
			// returns null on Java-style exceptions.
			java.io.FileInputStream stream = new java.io.FileInputStream(new java.io.File(path));
			java.nio.channels.FileChannel channel = stream.getChannel();
			java.nio.MappedByteBuffer buffer = channel.map(java.nio.channels.FileChannel.MapMode.READ_ONLY, 0L, channel.size());
			string content = java.nio.charset.Charset.defaultCharset().decode(buffer).toString();
			stream.close();
			return content;
		}
		catch (Exception ex)
		{
			if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
			{
				throw;
			}
		}
		return null;
	}
	public static void SetNodeIsLockedMessage(string message)
	{
		CQConnectorUtil.m_msgNodeIsLocked = message;
	}
	
	[LineNumberTable(new byte[]
	{
		161, 7, 103, 104, 167, 109, 135, 103, 
		102, 157, 161
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteStringToFile(string fName, string data)
	{
		try
		{
			java.io.File file = new java.io.File(fName);
			if (!file.exists())
			{
				file.createNewFile();
			}
			// Opened in append mode, so data goes after any existing content; unlike
			// writeStringToFile, this public form takes no lock.
			java.io.FileWriter writer = new java.io.FileWriter(file.getAbsoluteFile(), true);
			java.io.BufferedWriter bufferedWriter = new java.io.BufferedWriter(writer);
			bufferedWriter.write(data);
			bufferedWriter.close();
			writer.close();
		}
		catch (Exception ex)
		{
			if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
			{
				throw;
			}
		}
	}
	public static void SetNodeNameHasInvalidCharsMsg(string message)
	{
		CQConnectorUtil.m_msgNodeNameHasInvalidChars = message;
	}
	
	[LineNumberTable(new byte[]
	{
		32, 144, 104, 135
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetDefaultUserArea()
	{
		// Creates the default folder with any parents on first use before returning its path.
		java.io.File file = new java.io.File(CQConnectorUtil.userAreaDir);
		if (!file.exists())
		{
			file.mkdirs();
		}
		return CQConnectorUtil.userAreaDir;
	}
	
	[LineNumberTable(new byte[]
	{
		161, 95, 102, 103
	}), MethodImpl(MethodImplOptions.NoInlining)]
	private static java.util.Date GetLocalTime()
	{
		java.util.Calendar calendar = java.util.Calendar.getInstance();
		calendar.getTime();
		return calendar.getTime();
	}
	
	[LineNumberTable(new byte[]
	{
		161, 27, 108, 108, 171, 113, 135, 103, 
		102, 230, 54, byte.MaxValue, 45, 77, 129
	}), MethodImpl(MethodImplOptions.NoInlining)]
	private static void writeStringToFile(string fileName, string data)
	{
		try
		{
			// Always appends to logFile, locking on it so appends from different threads do not
			// interleave; the writers are closed inside the lock.
			lock (CQConnectorUtil.logFile)
			{
				if (!CQConnectorUtil.logFile.exists())
				{
					CQConnectorUtil.logFile.createNewFile();
				}
				java.io.FileWriter writer = new java.io.FileWriter(CQConnectorUtil.logFile.getAbsoluteFile(), true);
				java.io.BufferedWriter bufferedWriter = new java.io.BufferedWriter(writer);
				bufferedWriter.write(data);
				bufferedWriter.close();
				writer.close();
			}
		}
		catch (Exception ex)
		{
			if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
			{
				throw;
			}
		}
	}
	
	[LineNumberTable(new byte[]
	{
		161, 45, 102, 108
	}), MethodImpl(MethodImplOptions.NoInlining)]
	private static string getStackTrace(Exception t)
	{
		java.io.StringWriter stringWriter = new java.io.StringWriter();
		// printStackTrace fills the StringWriter, giving the trace as text.
		java.lang.Throwable.instancehelper_printStackTrace(t, new java.io.PrintWriter(stringWriter));
		return stringWriter.toString();
	}
	
	[LineNumberTable((ushort)47), MethodImpl(MethodImplOptions.NoInlining)]
	public CQConnectorUtil()
	{
	}
}

/*
 * Keeps the outcome of an operation in two parallel forms, one overall and one keyed by path, and
 * every public method takes the single sync lock. Messages are joined with newlines as they
 * arrive, while missing-file entries are concatenated as given. Lookups of an unknown path create
 * no entry and return an empty string, true for emptiness, or zero.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The state of the last operation for CQExecutorService: status, error messages, missing files and error counts,
/// each overall and per local main-file path. Thread-safe.
/// </summary>
public class CQErrorHandling
{
	/// <summary>
	/// One lock guards all fields below, so a reader never sees a half-updated builder or
	/// dictionary.
	/// </summary>
	private readonly object sync = new object();
	private bool status;
	private readonly StringBuilder messages = new StringBuilder();
	private readonly StringBuilder missingFiles = new StringBuilder();
	private int count;
	private readonly Dictionary<String, StringBuilder> messageMap = new Dictionary<String, StringBuilder>();
	private readonly Dictionary<String, StringBuilder> missingFileMap = new Dictionary<String, StringBuilder>();
	private readonly Dictionary<String, int> countMap = new Dictionary<String, int>();

	/// <summary>
	/// Only sets status to true; messages, missing files and counts keep their values until cleared
	/// separately.
	/// </summary>
	public virtual void Initialize() { lock (sync) status = true; }

	public virtual bool GetStatus() { lock (sync) return status; }

	public virtual void SetStatus(bool value) { lock (sync) status = value; }

	public virtual void AddErrorMessage(String message)
	{
		lock (sync) Append(messages, message);
	}

	public virtual void AddErrorMessage(String message, String path)
	{
		lock (sync) Append(Entry(messageMap, path), message);
	}

	public virtual String GetErrorMessage() { lock (sync) return messages.ToString(); }

	public virtual String GetErrorMessage(String path) { lock (sync) return messageMap.TryGetValue(path, out StringBuilder sb) ? sb.ToString() : ""; }

	/// <summary>
	/// Clears overall and per-path messages together and leaves missing files and counts alone.
	/// </summary>
	public virtual void ClearErrorMessage()
	{
		lock (sync)
		{
			messages.Clear();
			messageMap.Clear();
		}
	}

	// Missing-file entries carry their own line ends.
	public virtual void AddToStringList(String file) { lock (sync) missingFiles.Append(file); }

	public virtual void AddToStringList(String file, String path) { lock (sync) Entry(missingFileMap, path).Append(file); }

	public virtual String GetStringListAsString() { lock (sync) return missingFiles.ToString(); }

	public virtual String GetStringListAsString(String path) { lock (sync) return missingFileMap.TryGetValue(path, out StringBuilder sb) ? sb.ToString() : ""; }

	public virtual bool IsStringListEmpty() { lock (sync) return missingFiles.Length == 0; }

	public virtual bool IsStringListEmpty(String path) { lock (sync) return !missingFileMap.TryGetValue(path, out StringBuilder sb) || sb.Length == 0; }

	public virtual void ClearStringList()
	{
		lock (sync)
		{
			missingFiles.Clear();
			missingFileMap.Clear();
		}
	}

	public virtual void IncrementCount() { lock (sync) count++; }

	public virtual void IncrementCount(String path)
	{
		// An unknown path starts at zero, so its first increment stores 1.
		lock (sync) countMap[path] = (countMap.TryGetValue(path, out int n) ? n : 0) + 1;
	}

	public virtual int GetCount() { lock (sync) return count; }

	public virtual int GetCount(String path) { lock (sync) return countMap.TryGetValue(path, out int n) ? n : 0; }

	public virtual void SetCount(int value) { lock (sync) count = value; }

	/// <summary>
	/// Clears only the per-path counts; the overall count is reset through SetCount.
	/// </summary>
	public virtual void ClearCountMap() { lock (sync) countMap.Clear(); }

	/// <summary>
	/// Adds a newline between messages but none before the first, so "a" then "b" gives "a\nb".
	/// </summary>
	private static void Append(StringBuilder sb, String message)
	{
		if (sb.Length != 0)
		{
			sb.Append('\n');
		}
		sb.Append(message);
	}

	/// <summary>
	/// Creates and stores an empty builder the first time a path is used, so the add methods need
	/// no separate existence check.
	/// </summary>
	private static StringBuilder Entry(Dictionary<String, StringBuilder> map, String path)
	{
		if (!map.TryGetValue(path, out StringBuilder sb))
		{
			map[path] = sb = new StringBuilder();
		}
		return sb;
	}
}

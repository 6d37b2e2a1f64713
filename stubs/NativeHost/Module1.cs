// Stand-in for the native host's side of part 012 (a plain host, not the real one): host strings (NUL-terminated UTF-8 in
// host-allocated memory, freed by F_Free), the host's string list _masterListT, the host context mr, entity resolution mt
// (the system id resolved against the base URI to a local file path), mw after each transform, and the host's message
// window, which here is standard error.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

// The host's list of strings: count entries at strings.
public unsafe struct _masterListT
{
	public int count;
	public byte** strings;
}

public static unsafe class Module1
{
	private static void* context;

	// A managed string as a host string; null stays null. The caller frees it with F_Free.
	public static byte* ManagedStringToFmString(string text)
	{
		if (text == null)
		{
			return null;
		}
		byte[] bytes = Encoding.UTF8.GetBytes(text);
		byte* fm = (byte*)Marshal.AllocHGlobal(bytes.Length + 1);
		Marshal.Copy(bytes, 0, (IntPtr)fm, bytes.Length);
		fm[bytes.Length] = 0;
		return fm;
	}

	public static string FmStringToManagedString(byte* fm)
	{
		if (fm == null)
		{
			return null;
		}
		int length = 0;
		while (fm[length] != 0)
		{
			length++;
		}
		return Encoding.UTF8.GetString(fm, length);
	}

	public static string[] FmStringListToManagedStringArray(_masterListT* list)
	{
		if (list == null)
		{
			return null;
		}
		string[] strings = new string[list->count];
		for (int i = 0; i < strings.Length; i++)
		{
			strings[i] = FmStringToManagedString(list->strings[i]);
		}
		return strings;
	}

	public static void F_Free(byte* fm)
	{
		if (fm != null)
		{
			Marshal.FreeHGlobal((IntPtr)fm);
		}
	}

	// The host's list of host strings, made as the host makes it for TransformXMLFile; freed with FreeStringList.
	public static _masterListT* NewStringList(string[] strings)
	{
		_masterListT* list = (_masterListT*)Marshal.AllocHGlobal(sizeof(_masterListT));
		list->count = strings.Length;
		list->strings = (byte**)Marshal.AllocHGlobal(IntPtr.Size * Math.Max(1, strings.Length));
		for (int i = 0; i < strings.Length; i++)
		{
			list->strings[i] = ManagedStringToFmString(strings[i]);
		}
		return list;
	}

	public static void FreeStringList(_masterListT* list)
	{
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list->count; i++)
		{
			F_Free(list->strings[i]);
		}
		Marshal.FreeHGlobal((IntPtr)list->strings);
		Marshal.FreeHGlobal((IntPtr)list);
	}

	// The host's context, made once.
	public static void* mr()
	{
		if (context == null)
		{
			context = (void*)Marshal.AllocHGlobal(IntPtr.Size);
		}
		return context;
	}

	// The local path of the system id resolved against the base URI (the current folder when there is none), as a new
	// host string; null when there is no system id or it names no local file.
	public static byte* mt(void* host, byte* publicId, byte* baseURI, byte* systemId)
	{
		string system = FmStringToManagedString(systemId);
		if (string.IsNullOrEmpty(system))
		{
			return null;
		}
		string baseText = FmStringToManagedString(baseURI);
		Uri baseUri = string.IsNullOrEmpty(baseText) ? new Uri(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar) : ToUri(baseText);
		Uri resolved = new Uri(baseUri, system.StartsWith("file:/") ? ToUri(system).AbsoluteUri : system);
		return resolved.IsFile ? ManagedStringToFmString(resolved.LocalPath) : null;
	}

	// After each transform: the host's messages are shown.
	public static void mw(void* host)
	{
		Console.Error.Flush();
	}

	// The host's message window.
	public static void ShowMessage(byte* text)
	{
		Console.Error.WriteLine(FmStringToManagedString(text));
	}

	// A file URI in Java's form ("file:/a") or .NET's, or a local path.
	private static Uri ToUri(string text)
	{
		if (text.StartsWith("file:/") && !text.StartsWith("file://"))
		{
			text = "file://" + text.Substring(5);
		}
		return Uri.TryCreate(text, UriKind.Absolute, out Uri uri) && uri.Scheme.Length > 1 ? uri : new Uri(Path.GetFullPath(text));
	}
}

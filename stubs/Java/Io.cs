// Stand-in for java.io of IKVM's Java class library: File, byte streams and character writers over System.IO.
using System.Text;

namespace java.io
{
	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}

	public class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException(string message) : base(message) { }
	}

	public partial class File : java.lang.Object
	{
		private readonly string path;

		public File(string pathname)
		{
			path = pathname ?? throw new java.lang.NullPointerException();
		}

		public virtual string getPath()
		{
			return path;
		}

		public override string ToString()
		{
			return path;
		}

		public virtual bool exists()
		{
			return global::System.IO.File.Exists(path) || global::System.IO.Directory.Exists(path);
		}

		public virtual bool isDirectory()
		{
			return global::System.IO.Directory.Exists(path);
		}

		public virtual string getAbsolutePath()
		{
			return global::System.IO.Path.GetFullPath(path.Length == 0 ? "." : path);
		}

		// Java's form: "file:" + the absolute path with '/' separators, quoted, with a trailing '/' for a directory.
		public virtual java.net.URI toURI()
		{
			string abs = getAbsolutePath().Replace(global::System.IO.Path.DirectorySeparatorChar, '/');
			if (!abs.StartsWith("/"))
			{
				abs = "/" + abs;
			}
			if (!abs.EndsWith("/") && isDirectory())
			{
				abs += "/";
			}
			return new java.net.URI("file:" + java.net.URI.quotePath(abs));
		}

		public virtual bool delete()
		{
			try
			{
				if (global::System.IO.File.Exists(path))
				{
					global::System.IO.File.Delete(path);
					return true;
				}
				if (global::System.IO.Directory.Exists(path))
				{
					global::System.IO.Directory.Delete(path);
					return true;
				}
			}
			catch (global::System.Exception)
			{
			}
			return false;
		}
	}

	public abstract class OutputStream : java.lang.Object
	{
		public abstract void write(byte[] b, int off, int len);

		public virtual void flush()
		{
		}

		public virtual void close()
		{
		}
	}

	public partial class FileOutputStream : OutputStream
	{
		private readonly global::System.IO.FileStream stream;

		public FileOutputStream(string name)
		{
			try
			{
				stream = new global::System.IO.FileStream(name ?? throw new java.lang.NullPointerException(), global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write);
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.ArgumentException)
			{
				throw new FileNotFoundException(name + " (" + e.Message + ")");
			}
		}

		public override void write(byte[] b, int off, int len)
		{
			try
			{
				stream.Write(b, off, len);
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override void flush()
		{
			stream.Flush();
		}

		public override void close()
		{
			stream.Dispose();
		}
	}

	public abstract class Writer : java.lang.Object
	{
		public abstract void write(char[] cbuf, int off, int len);

		public virtual void write(string str)
		{
			write(str.ToCharArray(), 0, str.Length);
		}

		public abstract void flush();

		public abstract void close();
	}

	public class OutputStreamWriter : Writer
	{
		private readonly OutputStream @out;
		private readonly Encoder encoder;
		internal readonly Encoding charset;
		private bool closed;

		public OutputStreamWriter(OutputStream @out, string charsetName)
		{
			this.@out = @out ?? throw new java.lang.NullPointerException();
			try
			{
				// A null charset name ends here as UnsupportedEncodingException, since
				// Encoding.GetEncoding rejects null with an ArgumentException, whereas Java's
				// OutputStreamWriter throws NullPointerException for it.
				charset = string.Equals(charsetName, "UTF-8", global::System.StringComparison.OrdinalIgnoreCase) ? new UTF8Encoding(false) : Encoding.GetEncoding(charsetName);
			}
			catch (global::System.ArgumentException)
			{
				throw new UnsupportedEncodingException(charsetName);
			}
			encoder = charset.GetEncoder();
		}

		public override void write(char[] cbuf, int off, int len)
		{
			encode(cbuf, off, len, false);
		}

		public override void flush()
		{
			encode(new char[0], 0, 0, true);
			@out.flush();
		}

		public override void close()
		{
			if (!closed)
			{
				flush();
				closed = true;
				@out.close();
			}
		}

		private void encode(char[] cbuf, int off, int len, bool flush)
		{
			if (closed)
			{
				throw new IOException("Stream closed");
			}
			byte[] bytes = new byte[encoder.GetByteCount(cbuf, off, len, flush)];
			int n = encoder.GetBytes(cbuf, off, len, bytes, 0, flush);
			@out.write(bytes, 0, n);
		}
	}
}

// java.io for part 003: the rest of File, input streams, readers, and the file, string and print writers.
namespace java.io
{
	using global::System.IO;

	public partial class File
	{
		public File(java.net.URI uri) : this(FromUri(uri)) { }

		// Only an absolute "file:" URI names a file.
		private static string FromUri(java.net.URI uri)
		{
			string s = uri.ToString();
			if (!s.StartsWith("file:"))
			{
				throw new java.lang.IllegalArgumentException(s.Contains(":") ? "URI scheme is not \"file\"" : "URI is not absolute");
			}
			return global::System.Uri.UnescapeDataString(s.Substring(5).StartsWith("//") ? s.Substring(7) : s.Substring(5));
		}

		public virtual string toString() => getPath();

		public virtual bool isFile() => global::System.IO.File.Exists(path);

		/// <summary>
		/// Any path starting with a slash or backslash, or with a drive letter and separator,
		/// counts as absolute here on every platform, unlike Java, which judges by the host
		/// system's rules.
		/// </summary>
		public virtual bool isAbsolute() => path.StartsWith("/") || path.StartsWith("\\") || path.Length > 2 && path[1] == ':' && (path[2] == '\\' || path[2] == '/');

		// The absolute path, "." and ".." resolved, no trailing separator.
		public virtual string getCanonicalPath()
		{
			try
			{
				// Path.GetFullPath does not resolve symbolic links, so a linked path stays as
				// written, unlike Java's canonical path, which resolves them.
				string full = Path.GetFullPath(path.Length == 0 ? "." : path);
				while (full.Length > 1 && (full.EndsWith("/") || full.EndsWith("\\")) && !full.EndsWith(":\\")) full = full.Substring(0, full.Length - 1);
				return full;
			}
			catch (global::System.Exception e) when (!(e is java.lang.Throwable))
			{
				throw new IOException(e.Message);
			}
		}

		public virtual File getAbsoluteFile() => new File(getAbsolutePath());

		public virtual File getParentFile()
		{
			string trimmed = path.TrimEnd('/', '\\');
			int cut = global::System.Math.Max(trimmed.LastIndexOf('/'), trimmed.LastIndexOf('\\'));
			return cut < 0 ? null : new File(cut == 0 ? trimmed.Substring(0, 1) : trimmed.Substring(0, cut));
		}

		public virtual bool mkdir()
		{
			File parent = getParentFile();
			if (exists() || parent != null && !parent.isDirectory()) return false;
			return mkdirs();
		}

		public virtual bool mkdirs()
		{
			if (exists()) return false;
			try
			{
				Directory.CreateDirectory(path);
				return true;
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.ArgumentException)
			{
				return false;
			}
		}

		public virtual bool createNewFile()
		{
			if (exists()) return false;
			try
			{
				new FileStream(path, FileMode.CreateNew).Dispose();
				return true;
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
			{
				throw new IOException(e.Message);
			}
		}

		public virtual bool setReadOnly()
		{
			if (!isFile()) return false;
			global::System.IO.File.SetAttributes(path, global::System.IO.File.GetAttributes(path) | FileAttributes.ReadOnly);
			return true;
		}

		// Renaming a file onto itself fails while another holds it open.
		public virtual bool renameTo(File dest)
		{
			try
			{
				if (dest.getAbsolutePath() == getAbsolutePath())
				{
					new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
					return true;
				}
				global::System.IO.File.Move(path, dest.getPath());
				return true;
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
			{
				return false;
			}
		}

		/// <summary>
		/// A directory gives 0 here, unlike Java, which gives a directory's modification time as it
		/// does a file's.
		/// </summary>
		public virtual long lastModified() => isFile() ? new global::System.DateTimeOffset(global::System.IO.File.GetLastWriteTimeUtc(path)).ToUnixTimeMilliseconds() : 0L;

		/// <summary>
		/// Handlers run in the order they were added, so files are deleted in registration order,
		/// unlike Java, which deletes them in reverse order.
		/// </summary>
		public virtual void deleteOnExit() => global::System.AppDomain.CurrentDomain.ProcessExit += (s, e) => delete();
	}

	public abstract class InputStream : java.lang.Object
	{
		// -1 at the end.
		public abstract int read(byte[] b, int off, int len);

		public virtual void close()
		{
		}
	}

	public class ByteArrayInputStream : InputStream
	{
		private readonly byte[] bytes;
		private int pos;

		public ByteArrayInputStream(byte[] bytes) { this.bytes = bytes; }

		public override int read(byte[] b, int off, int len)
		{
			if (pos >= bytes.Length) return -1;
			int n = global::System.Math.Min(len, bytes.Length - pos);
			global::System.Array.Copy(bytes, pos, b, off, n);
			pos += n;
			return n;
		}
	}

	public class FileInputStream : InputStream
	{
		private readonly string path;
		private readonly FileStream stream;

		public FileInputStream(File file) : this(file.getPath()) { }

		public FileInputStream(string name)
		{
			path = name;
			try
			{
				stream = new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.ArgumentException)
			{
				throw new FileNotFoundException(name + " (" + e.Message + ")");
			}
		}

		public override int read(byte[] b, int off, int len)
		{
			int n = stream.Read(b, off, len);
			return n == 0 && len > 0 ? -1 : n;
		}

		public override void close() => stream.Dispose();

		public virtual java.nio.channels.FileChannel getChannel() => new java.nio.channels.FileChannel(path);
	}

	// A java InputStream seen as a .NET stream (for the readers' decoding).
	internal sealed class InputStreamAdapter : Stream
	{
		private readonly InputStream input;

		internal InputStreamAdapter(InputStream input) { this.input = input; }

		public override int Read(byte[] buffer, int offset, int count)
		{
			int n = input.read(buffer, offset, count);
			return n < 0 ? 0 : n;
		}

		public override bool CanRead => true;
		public override bool CanSeek => false;
		public override bool CanWrite => false;
		public override long Length => throw new global::System.NotSupportedException();
		public override long Position { get => throw new global::System.NotSupportedException(); set => throw new global::System.NotSupportedException(); }
		public override void Flush() { }
		public override long Seek(long offset, SeekOrigin origin) => throw new global::System.NotSupportedException();
		public override void SetLength(long value) => throw new global::System.NotSupportedException();
		public override void Write(byte[] buffer, int offset, int count) => throw new global::System.NotSupportedException();
		protected override void Dispose(bool disposing) => input.close();
	}

	public abstract class Reader : java.lang.Object
	{
		internal TextReader Text;

		// -1 at the end.
		public virtual int read(char[] cbuf, int off, int len)
		{
			int n = Text.Read(cbuf, off, len);
			return n == 0 && len > 0 ? -1 : n;
		}

		public virtual void close() => Text.Dispose();
	}

	public class InputStreamReader : Reader
	{
		public InputStreamReader(InputStream input) : this(input, null) { }

		public InputStreamReader(InputStream input, string charsetName)
		{
			Encoding enc;
			try
			{
				// A null charset name selects the default charset here, unlike Java's
				// InputStreamReader(InputStream, String), which throws NullPointerException for
				// null.
				enc = charsetName == null ? java.lang.String.DefaultCharset : Encoding.GetEncoding(charsetName);
			}
			catch (global::System.ArgumentException)
			{
				throw new UnsupportedEncodingException(charsetName);
			}
			Text = new StreamReader(new InputStreamAdapter(input), enc, false);
		}
	}

	public class BufferedReader : Reader
	{
		public BufferedReader(Reader input) { Text = input.Text; }

		public virtual string readLine() => Text.ReadLine();
	}

	public class StringWriter : Writer
	{
		private readonly global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();

		public override void write(char[] cbuf, int off, int len) => sb.Append(cbuf, off, len);

		public override void flush()
		{
		}

		public override void close()
		{
		}

		public virtual string toString() => sb.ToString();

		public override string ToString() => sb.ToString();
	}

	// Writes straight through to another writer.
	public class BufferedWriter : Writer
	{
		private readonly Writer target;

		public BufferedWriter(Writer target) { this.target = target; }

		public override void write(char[] cbuf, int off, int len) => target.write(cbuf, off, len);

		public override void flush() => target.flush();

		public override void close() => target.close();
	}

	public class PrintWriter : BufferedWriter
	{
		/// <summary>
		/// I/O exceptions from the target reach the caller here, unlike Java's PrintWriter, which
		/// catches them and only records an error flag for checkError.
		/// </summary>
		public PrintWriter(Writer target) : base(target) { }
	}

	public class FileWriter : OutputStreamWriter
	{
		public FileWriter(File file, bool append) : base(new FileOutputStream(file.getPath(), append), java.lang.String.DefaultCharset.WebName) { }
	}

	public partial class FileOutputStream
	{
		internal FileOutputStream(string name, bool append)
		{
			try
			{
				stream = new FileStream(name, append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.ArgumentException)
			{
				throw new FileNotFoundException(name + " (" + e.Message + ")");
			}
		}

		public FileOutputStream(File file) : this(file.getPath(), false) { }
	}

	public class PrintStream : java.lang.Object
	{
		private readonly Stream stream;

		public PrintStream(Stream stream) { this.stream = stream; }

		public virtual void println(string s)
		{
			byte[] bytes = java.lang.String.DefaultCharset.GetBytes((s ?? "null") + global::System.Environment.NewLine);
			lock (stream)
			{
				stream.Write(bytes, 0, bytes.Length);
				stream.Flush();
			}
		}

		public virtual void println(object o) => println(java.lang.String.valueOf(o));
	}
}

namespace java.io
{
	// IKVM's ghost interface shape: classes implement Serializable.__Interface.
	public static class Serializable
	{
		public interface __Interface
		{
		}
	}
}

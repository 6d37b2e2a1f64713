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

	public class File : java.lang.Object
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

	public class FileOutputStream : OutputStream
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

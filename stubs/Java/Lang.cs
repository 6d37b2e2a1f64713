// Stand-in for java.lang of IKVM's Java class library: Object, the String helpers and the exception hierarchy.
using System.Text;

namespace java.lang
{
	public class Object
	{
	}

	// IKVM maps java.lang.String to System.String: its methods are these static helpers.
	public static partial class String
	{
		// The platform's default charset.
		internal static readonly Encoding DefaultCharset = new UTF8Encoding(false);

		public static string newhelper(byte[] bytes)
		{
			return DefaultCharset.GetString(bytes);
		}

		public static byte[] instancehelper_getBytes(string self)
		{
			if (self == null)
			{
				throw new NullPointerException();
			}
			return DefaultCharset.GetBytes(self);
		}
	}

	public partial class Throwable : global::System.Exception
	{
		private readonly string message;

		public Throwable() : this(null, null) { }

		public Throwable(string message) : this(message, null) { }

		public Throwable(string message, global::System.Exception cause) : base(message, cause)
		{
			this.message = message;
		}

		public virtual string getMessage()
		{
			return message;
		}

		public override string Message => getMessage() ?? base.Message;
	}

	public class Exception : Throwable
	{
		public Exception() { }

		public Exception(string message) : base(message) { }

		public Exception(string message, global::System.Exception cause) : base(message, cause) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException() { }

		public RuntimeException(string message) : base(message) { }
	}

	public class NullPointerException : RuntimeException { }

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message) { }
	}

	public class ClassCastException : RuntimeException
	{
		public ClassCastException(string message) : base(message) { }
	}

	public class ArithmeticException : RuntimeException
	{
		public ArithmeticException(string message) : base(message) { }
	}

	public class ArrayStoreException : RuntimeException
	{
		public ArrayStoreException(string message) : base(message) { }
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException(string message) : base(message) { }
	}

	public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public ArrayIndexOutOfBoundsException(string message) : base(message) { }
	}

	public class InterruptedException : Exception
	{
		public InterruptedException(string message) : base(message) { }
	}

	public class Error : Throwable
	{
		public Error() { }

		public Error(string message) : base(message) { }
	}

	public class LinkageError : Error { }

	public class IncompatibleClassChangeError : LinkageError { }

	public class AbstractMethodError : IncompatibleClassChangeError { }

	public class NoClassDefFoundError : LinkageError { }

	// The process-wide property table (seeded as a JVM starts) and the environment.
	public static class System
	{
		private static readonly global::System.Collections.Generic.Dictionary<string, string> properties = new global::System.Collections.Generic.Dictionary<string, string>
		{
			{ "path.separator", global::System.IO.Path.PathSeparator.ToString() },
			{ "file.separator", global::System.IO.Path.DirectorySeparatorChar.ToString() },
			{ "line.separator", global::System.Environment.NewLine },
			{ "java.class.path", "" },
		};

		public static string getProperty(string key)
		{
			lock (properties)
			{
				return properties.TryGetValue(key ?? throw new NullPointerException(), out string value) ? value : null;
			}
		}

		public static string setProperty(string key, string value)
		{
			lock (properties)
			{
				string old = getProperty(key);
				properties[key] = value ?? throw new NullPointerException();
				return old;
			}
		}

		public static string getenv(string name)
		{
			return global::System.Environment.GetEnvironmentVariable(name);
		}
	}

	public static partial class String
	{
		public static bool instancehelper_isEmpty(string self)
		{
			return (self ?? throw new NullPointerException()).Length == 0;
		}

		public static string instancehelper_concat(string self, string str)
		{
			return (self ?? throw new NullPointerException()) + (str ?? throw new NullPointerException());
		}

		// Java regex replacement: "\\x" is a literal x, "$n" a group; .NET spells these "x" ("$$" for $) and "${n}".
		public static string instancehelper_replaceAll(string self, string regex, string replacement)
		{
			StringBuilder net = new StringBuilder();
			for (int i = 0; i < replacement.Length; i++)
			{
				char c = replacement[i];
				if (c == '\\' && i + 1 < replacement.Length)
				{
					c = replacement[++i];
					net.Append(c == '$' ? "$$" : c.ToString());
				}
				else if (c == '$')
				{
					int j = i + 1;
					while (j < replacement.Length && char.IsDigit(replacement[j])) j++;
					if (j == i + 1) throw new IllegalArgumentException("Illegal group reference");
					net.Append("${").Append(replacement, i + 1, j - i - 1).Append('}');
					i = j - 1;
				}
				else
				{
					net.Append(c);
				}
			}
			return global::System.Text.RegularExpressions.Regex.Replace(self ?? throw new NullPointerException(), regex, net.ToString());
		}
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message) : base(message) { }
	}

	public partial class Throwable
	{
		public virtual global::System.Exception getCause()
		{
			return InnerException;
		}

		// The message of any exception: Java's own, or the .NET one.
		public static string instancehelper_getMessage(global::System.Exception self)
		{
			return self is Throwable t ? t.getMessage() : self.Message;
		}
	}
}

namespace java.io
{
	public class IOException : java.lang.Exception
	{
		public IOException(string message) : base(message) { }
	}
}

namespace java.time
{
	// Only imported (by 006); nothing of it is called.
	internal static class Placeholder
	{
	}
}

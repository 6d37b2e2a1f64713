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

		public static string newhelper(byte[] bytes, string charsetName)
		{
			return Encoding.GetEncoding(charsetName).GetString(bytes);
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

	public partial class Exception : Throwable
	{
		public Exception() { }

		public Exception(string message) : base(message) { }

		public Exception(string message, global::System.Exception cause) : base(message, cause) { }
	}

	public partial class RuntimeException : Exception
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
	public static partial class System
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
			global::System.Text.StringBuilder net = new global::System.Text.StringBuilder();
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

// java.lang for part 003: the String helpers it calls, StringBuilder/StringBuffer, the boxed numbers, Thread, Runnable, System.out.
namespace java.lang
{
	using global::System.Globalization;
	using global::System.Runtime.Serialization;
	using global::System.Text.RegularExpressions;

	public static partial class String
	{
		private static string NotNull(string s)
		{
			if (s == null)
			{
				throw new NullPointerException();
			}
			return s;
		}

		public static string valueOf(object o) => o == null ? "null" : o.ToString();

		public static string valueOf(int i) => i.ToString(CultureInfo.InvariantCulture);

		public static bool instancehelper_equals(string s, object o) => NotNull(s).Equals(o as string);

		public static bool instancehelper_equalsIgnoreCase(string s, string o) => o != null && string.Equals(NotNull(s), o, global::System.StringComparison.OrdinalIgnoreCase);

		public static bool instancehelper_endsWith(string s, string suffix) => NotNull(s).EndsWith(suffix, global::System.StringComparison.Ordinal);

		public static int instancehelper_indexOf(string s, string t) => NotNull(s).IndexOf(t, global::System.StringComparison.Ordinal);

		public static int instancehelper_lastIndexOf(string s, string t) => NotNull(s).LastIndexOf(t, global::System.StringComparison.Ordinal);

		public static int instancehelper_lastIndexOf(string s, int ch) => NotNull(s).LastIndexOf((char)ch);

		public static int instancehelper_length(string s) => NotNull(s).Length;

		public static string instancehelper_replace(string s, char from, char to) => NotNull(s).Replace(from, to);

		// Java trims every char <= ' '.
		public static string instancehelper_trim(string s)
		{
			int a = 0, b = NotNull(s).Length;
			while (a < b && s[a] <= ' ') a++;
			while (b > a && s[b - 1] <= ' ') b--;
			return s.Substring(a, b - a);
		}

		public static char instancehelper_charAt(string s, int i)
		{
			if (i < 0 || i >= NotNull(s).Length)
			{
				throw new StringIndexOutOfBoundsException("String index out of range: " + i);
			}
			return s[i];
		}

		public static string instancehelper_substring(string s, int begin) => instancehelper_substring(s, begin, NotNull(s).Length);

		public static string instancehelper_substring(string s, int begin, int end)
		{
			if (begin < 0 || end > NotNull(s).Length || begin > end)
			{
				throw new StringIndexOutOfBoundsException("String index out of range: " + (begin < 0 ? begin : end));
			}
			return s.Substring(begin, end - begin);
		}

		// Java split: trailing empty strings are removed, a leading one is kept.
		public static string[] instancehelper_split(string s, string regex)
		{
			string[] parts = Regex.Split(NotNull(s), regex);
			int n = parts.Length;
			while (n > 0 && parts[n - 1].Length == 0) n--;
			if (parts.Length == 1) return parts;
			string[] result = new string[n];
			global::System.Array.Copy(parts, result, n);
			return result;
		}

	}

	public partial class Throwable
	{
		protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public static void instancehelper_printStackTrace(global::System.Exception e, java.io.PrintWriter writer)
		{
			writer.write(e.GetType().FullName + ": " + instancehelper_getMessage(e) + global::System.Environment.NewLine + e.StackTrace + global::System.Environment.NewLine);
			writer.flush();
		}
	}

	public partial class Exception
	{
		protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public partial class RuntimeException
	{
		protected RuntimeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public StringIndexOutOfBoundsException(string message) : base(message) { }
	}

	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException(string message) : base(message) { }
	}

	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }
	}

	public sealed class StringBuilder
	{
		private readonly global::System.Text.StringBuilder sb;

		public StringBuilder() { sb = new global::System.Text.StringBuilder(); }

		public StringBuilder(string s) { sb = new global::System.Text.StringBuilder(s ?? throw new NullPointerException()); }

		public StringBuilder append(string s) { sb.Append(s ?? "null"); return this; }

		public StringBuilder append(object o) { sb.Append(String.valueOf(o)); return this; }

		public StringBuilder append(char c) { sb.Append(c); return this; }

		public StringBuilder append(int i) { sb.Append(i.ToString(CultureInfo.InvariantCulture)); return this; }

		public StringBuilder append(long l) { sb.Append(l.ToString(CultureInfo.InvariantCulture)); return this; }

		public int length() => sb.Length;

		public int lastIndexOf(string s) => sb.ToString().LastIndexOf(s, global::System.StringComparison.Ordinal);

		public StringBuilder deleteCharAt(int i)
		{
			if (i < 0 || i >= sb.Length) throw new StringIndexOutOfBoundsException("index " + i);
			sb.Remove(i, 1);
			return this;
		}

		public string toString() => sb.ToString();

		public override string ToString() => sb.ToString();
	}

	public sealed class StringBuffer
	{
		private readonly global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();

		public StringBuffer append(string s) { lock (sb) sb.Append(s ?? "null"); return this; }

		public int length() { lock (sb) return sb.Length; }

		public string toString() { lock (sb) return sb.ToString(); }

		public override string ToString() => toString();
	}

	public sealed class Long
	{
		private readonly long value;

		public Long(long value) { this.value = value; }

		public static long parseLong(string s, int radix)
		{
			try
			{
				return global::System.Convert.ToInt64(s, radix);
			}
			catch (global::System.Exception)
			{
				throw new NumberFormatException("For input string: \"" + s + "\"");
			}
		}

		public long longValue() => value;

		public int intValue() => (int)value;

		public override bool Equals(object o) => o is Long l && l.value == value;

		public override int GetHashCode() => value.GetHashCode();

		public override string ToString() => value.ToString(CultureInfo.InvariantCulture);
	}

	public sealed class Double
	{
		private readonly double value;

		public Double(double value) { this.value = value; }

		public double doubleValue() => value;

		public override bool Equals(object o) => o is Double d && d.value.Equals(value);

		public override int GetHashCode() => value.GetHashCode();

		public override string ToString()
		{
			string s = value.ToString("R", CultureInfo.InvariantCulture);
			return s.IndexOf('.') < 0 && s.IndexOf('E') < 0 && s.IndexOf('N') < 0 && s.IndexOf('I') < 0 ? s + ".0" : s;
		}
	}

	public sealed class Boolean
	{
		public static readonly Boolean TRUE = new Boolean(true);
		public static readonly Boolean FALSE = new Boolean(false);
		private readonly bool value;

		public Boolean(bool value) { this.value = value; }

		public override bool Equals(object o) => o is Boolean b && b.value == value;

		public override int GetHashCode() => value.GetHashCode();

		public override string ToString() => value ? "true" : "false";
	}

	public static class Integer
	{
		public static string toString(int i) => i.ToString(CultureInfo.InvariantCulture);
	}

	public interface Runnable
	{
		void run();
	}

	public sealed class Thread
	{
		private readonly long id;

		private Thread(long id) { this.id = id; }

		public static Thread currentThread() => new Thread(global::System.Threading.Thread.CurrentThread.ManagedThreadId);

		public long getId() => id;
	}

	public static partial class System
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.OpenStandardOutput());
	}
}

namespace java.lang.reflect
{
	public interface Type
	{
	}
}

// Stand-in for java.lang of IKVM's Java class library: Object, the String helpers and the exception hierarchy.
using System.Text;

namespace java.lang
{
	public class Object
	{
	}

	// IKVM maps java.lang.String to System.String: its methods are these static helpers.
	public static class String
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

	public class Throwable : global::System.Exception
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

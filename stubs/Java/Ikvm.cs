// Stand-in for IKVM's runtime helpers and attributes (IKVM.Runtime, IKVM.Attributes), as the converted code calls them.
using System;
using System.Runtime.CompilerServices;

namespace IKVM.Attributes
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(byte[] table) { }

		public LineNumberTableAttribute(ushort line) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(string[] classes) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideFromJavaAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SignatureAttribute : Attribute
	{
		public SignatureAttribute(string signature) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces) { }
	}
}

namespace ikvm.@internal
{
	// Java serialization of IKVM-converted classes: their fields are not carried over to .NET serialization here.
	public static class Serialization
	{
		public static void writeObject(object obj, global::System.Runtime.Serialization.SerializationInfo info) { }

		public static void readObject(object obj, global::System.Runtime.Serialization.SerializationInfo info) { }
	}
}

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		public enum MapFlags { None, Unused }

		private static readonly ConditionalWeakTable<Exception, java.lang.Throwable> mapped = new ConditionalWeakTable<Exception, java.lang.Throwable>();

		// As IKVM: a Java exception is returned as it is, a .NET runtime exception as its Java counterpart,
		// any other .NET exception as a java.lang.Exception; an Error (or what maps to one) gives null.
		public static T MapException<T>(Exception x, MapFlags flags) where T : Exception
		{
			java.lang.Throwable t = x as java.lang.Throwable ?? mapped.GetValue(x, Map);
			return t as T;
		}

		private static java.lang.Throwable Map(Exception x)
		{
			string msg = x.Message;
			switch (x)
			{
				case NullReferenceException _: return new java.lang.NullPointerException();
				case InvalidCastException _: return new java.lang.ClassCastException(msg);
				case IndexOutOfRangeException _: return new java.lang.ArrayIndexOutOfBoundsException(msg);
				case ArithmeticException _: return new java.lang.ArithmeticException(msg);
				case ArrayTypeMismatchException _: return new java.lang.ArrayStoreException(msg);
				case System.Threading.ThreadInterruptedException _: return new java.lang.InterruptedException(msg);
				case OutOfMemoryException _: return new java.lang.Error(msg);
				default: return new java.lang.Exception(msg, x);
			}
		}
	}
}

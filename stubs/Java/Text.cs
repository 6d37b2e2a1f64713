// Stand-in for java.text (SimpleDateFormat), the dates of java.util (Date, Calendar) and the java.nio pieces part 003
// calls (FileChannel.map, Charset.decode), over System.DateTime and System.IO.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace java.util
{
	public class Date : java.lang.Object
	{
		private readonly long time;

		public Date() : this(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) { }

		public Date(long time) { this.time = time; }

		public virtual long getTime() => time;

		internal DateTime Local => DateTimeOffset.FromUnixTimeMilliseconds(time).LocalDateTime;
	}

	public class Calendar : java.lang.Object
	{
		private readonly Date time = new Date();

		public static Calendar getInstance() => new Calendar();

		public Date getTime() => time;
	}
}

namespace java.text
{
	public class ParseException : java.lang.Exception
	{
		public ParseException(string message) : base(message) { }
	}

	// Java patterns turned into .NET custom formats, names in the locale's language (the default locale's when none is
	// given); a zone letter (z, Z) is written and read as GMT offset +hhmm.
	public class SimpleDateFormat : java.lang.Object
	{
		private readonly string pattern;
		private readonly bool zone;
		private readonly CultureInfo culture;

		public SimpleDateFormat(string pattern) : this(pattern, null) { }

		public SimpleDateFormat(string javaPattern, java.util.Locale locale)
		{
			string pattern = javaPattern;
			culture = (locale ?? java.util.Locale.getDefault()).culture;
			var sb = new StringBuilder();
			for (int i = 0; i < pattern.Length;)
			{
				char c = pattern[i];
				int j = i;
				while (j < pattern.Length && pattern[j] == c) j++;
				int n = j - i;
				if (c == '\'')
				{
					// A doubled quote '' is an empty .NET literal and writes nothing, where Java
					// writes one quote mark.
					int end = pattern.IndexOf('\'', i + 1);
					if (end < 0) end = pattern.Length;
					sb.Append(pattern, i, Math.Min(end + 1, pattern.Length) - i);
					i = end + 1;
					continue;
				}
				switch (c)
				{
					case 'y': sb.Append(n == 2 ? "yy" : "yyyy"); break;
					case 'M': case 'd': case 'H': case 'h': case 'm': case 's': sb.Append(c, n); break;
					// One S writes tenths of a second here, where Java's S writes the whole
					// millisecond count (123, not 1).
					case 'S': sb.Append('f', n); break;
					case 'E': sb.Append(n >= 4 ? "dddd" : "ddd"); break;
					case 'a': sb.Append("tt"); break;
					case 'z': case 'Z': zone = true; sb.Append('\u0001'); break;
					default:
						// Java's other pattern letters (G, w, D, k, K, u, X and more) throw here
						// as illegal.
						if (char.IsLetter(c)) throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'");
						foreach (char x in pattern.Substring(i, n)) sb.Append('\\').Append(x);
						break;
				}
				i = j;
			}
			this.pattern = sb.ToString();
		}

		public virtual string format(java.util.Date date)
		{
			DateTime t = date.Local;
			string offset = t.ToString("zzz", CultureInfo.InvariantCulture).Replace(":", "");
			return t.ToString(pattern.Replace("\u0001", "'" + offset + "'"), culture);
		}

		// Text after the date (and after the zone offset) is ignored, as Java does.
		public virtual java.util.Date parse(string text)
		{
			string f = pattern;
			string s = text ?? throw new java.lang.NullPointerException();
			TimeSpan? offset = null;
			if (zone)
			{
				Match m = Regex.Match(s, "([+-])(\\d{2}):?(\\d{2})");
				if (!m.Success) throw new ParseException("Unparseable date: \"" + text + "\"");
				offset = new TimeSpan(int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), 0);
				if (m.Groups[1].Value == "-") offset = -offset;
				s = s.Substring(0, m.Index);
				f = f.Substring(0, f.IndexOf('\u0001'));
			}
			for (int len = s.Length; len > 0; len--)
			{
				// Exact parsing is strict, so month 13 fails, where Java's SimpleDateFormat is
				// lenient by default and rolls it over.
				if (DateTime.TryParseExact(s.Substring(0, len).TrimEnd(), f.TrimEnd(), culture, DateTimeStyles.None, out DateTime t))
				{
					DateTimeOffset at = offset == null ? new DateTimeOffset(t) : new DateTimeOffset(t, offset.Value);
					return new java.util.Date(at.ToUnixTimeMilliseconds());
				}
			}
			throw new ParseException("Unparseable date: \"" + text + "\"");
		}
	}
}

namespace java.nio
{
	public class ByteBuffer : java.lang.Object
	{
		internal readonly byte[] bytes;

		internal ByteBuffer(byte[] bytes) { this.bytes = bytes; }
	}

	public class MappedByteBuffer : ByteBuffer
	{
		internal MappedByteBuffer(byte[] bytes) : base(bytes) { }
	}

	public class CharBuffer : java.lang.Object
	{
		private readonly string text;

		internal CharBuffer(string text) { this.text = text; }

		public override string ToString() => text;

		public string toString() => text;
	}
}

namespace java.nio.channels
{
	public class FileChannel : java.lang.Object
	{
		private readonly string path;

		internal FileChannel(string path) { this.path = path; }

		public sealed class MapMode
		{
			public static readonly MapMode READ_ONLY = new MapMode();
		}

		public virtual long size() => new System.IO.FileInfo(path).Length;

		/// <summary>
		/// The mode is ignored and the bytes are copied once, unlike Java, which maps the file into
		/// memory.
		/// </summary>
		public virtual java.nio.MappedByteBuffer map(MapMode mode, long position, long size)
		{
			using (var fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
			{
				var bytes = new byte[size];
				fs.Position = position;
				int read = 0;
				while (read < size)
				{
					int n = fs.Read(bytes, read, (int)size - read);
					if (n <= 0) break;
					read += n;
				}
				return new java.nio.MappedByteBuffer(bytes);
			}
		}
	}
}

namespace java.nio.charset
{
	public class Charset : java.lang.Object
	{
		private readonly Encoding encoding;

		private Charset(Encoding encoding) { this.encoding = encoding; }

		public static Charset defaultCharset() => new Charset(java.lang.String.DefaultCharset);

		public java.nio.CharBuffer decode(java.nio.ByteBuffer buffer) => new java.nio.CharBuffer(encoding.GetString(buffer.bytes));
	}
}

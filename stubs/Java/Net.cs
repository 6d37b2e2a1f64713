// Stand-in for java.net of IKVM's Java class library: URI and URL in Java's text forms (a file is "file:/abs/path").
using System.Text;
using System.Text.RegularExpressions;

namespace java.net
{
	public class MalformedURLException : java.io.IOException
	{
		public MalformedURLException(string message) : base(message) { }
	}

	public sealed class URI : java.lang.Object
	{
		private readonly string text;

		public URI(string str)
		{
			text = str ?? throw new java.lang.NullPointerException();
		}

		public URL toURL()
		{
			return new URL(text);
		}

		public override string ToString()
		{
			return text;
		}

		// Quotes what a URI path may not hold as it is (space, '#', '%', '?', ...), as UTF-8 %XX; other non-ASCII stays.
		internal static string quotePath(string path)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in path)
			{
				if (c > 127 && !char.IsControl(c) && !char.IsWhiteSpace(c) || char.IsLetterOrDigit(c) || "-_.!~*'();:@&=+$,/".IndexOf(c) >= 0)
				{
					sb.Append(c);
				}
				else
				{
					foreach (byte b in Encoding.UTF8.GetBytes(c.ToString()))
					{
						sb.Append('%').Append(b.ToString("X2"));
					}
				}
			}
			return sb.ToString();
		}

		// Java's "file:/a/b" as the .NET Uri "file:///a/b"; other forms as they are.
		internal static global::System.Uri toDotNet(string uri)
		{
			if (uri.StartsWith("file:/") && !uri.StartsWith("file://"))
			{
				uri = "file://" + uri.Substring(5);
			}
			return new global::System.Uri(uri, global::System.UriKind.RelativeOrAbsolute);
		}

		// The .NET Uri of a file as Java writes it ("file:/a/b").
		internal static string fromDotNet(global::System.Uri uri)
		{
			return uri == null ? null : uri.IsAbsoluteUri && uri.IsFile ? "file:" + uri.AbsolutePath : uri.OriginalString;
		}
	}

	public sealed class URL : java.lang.Object
	{
		private static readonly string[] protocols = { "file", "http", "https", "ftp", "jar", "mailto" };
		private readonly string spec;

		public URL(string spec)
		{
			Match m = Regex.Match(spec ?? throw new MalformedURLException(null), "^([A-Za-z][A-Za-z0-9+.-]*):");
			if (!m.Success)
			{
				throw new MalformedURLException("no protocol: " + spec);
			}
			if (global::System.Array.IndexOf(protocols, m.Groups[1].Value.ToLowerInvariant()) < 0)
			{
				throw new MalformedURLException("unknown protocol: " + m.Groups[1].Value.ToLowerInvariant());
			}
			this.spec = spec;
		}

		public string toExternalForm()
		{
			return spec;
		}

		public override string ToString()
		{
			return spec;
		}
	}
}

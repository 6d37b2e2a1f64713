// Stand-in for java.net of IKVM's Java class library: URI and URL in Java's text forms (a file is "file:/abs/path").
using System.Text;
using System.Text.RegularExpressions;

namespace java.net
{
	public class MalformedURLException : java.io.IOException
	{
		public MalformedURLException(string message) : base(message) { }
	}

	public sealed partial class URI : java.lang.Object
	{
		private readonly string text;

		/// <summary>
		/// The text is kept unchecked, unlike Java's URI, which throws URISyntaxException on bad
		/// syntax such as a space, so create never fails on syntax here.
		/// </summary>
		public URI(string str)
		{
			text = str ?? throw new java.lang.NullPointerException();
		}

		/// <summary>
		/// A relative URI fails in the URL constructor with MalformedURLException "no protocol",
		/// where Java's toURL throws IllegalArgumentException for a URI that is not absolute.
		/// </summary>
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

	public sealed partial class URL : java.lang.Object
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

// java.net for part 003: URI.create, URL's parts and relative resolution (Java's rules, not System.Uri's), URLDecoder.
namespace java.net
{
	public sealed partial class URI
	{
		public static URI create(string str) => new URI(str);
	}

	// Java parses "scheme://host[:port]/path?query#ref" as it is written: port -1 when absent, the path raw,
	// and resolving against a base keeps ".." that climbs above the root ("/../x").
	public sealed partial class URL
	{
		public URL(URL context, string spec) : this(Resolve(context, spec)) { }

		private static string Resolve(URL context, string spec)
		{
			if (spec == null) throw new MalformedURLException(null);
			if (context == null || Regex.IsMatch(spec, "^[A-Za-z][A-Za-z0-9+.-]*:")) return spec;
			string root = context.getProtocol() + ":" + (context.Authority() != null ? "//" + context.Authority() : "");
			if (spec.StartsWith("//")) return context.getProtocol() + ":" + spec;
			if (spec.StartsWith("/")) return root + Normalize(spec);
			string basePath = context.getPath();
			return root + Normalize(basePath.Substring(0, basePath.LastIndexOf('/') + 1) + spec);
		}

		private static string Normalize(string path)
		{
			int i;
			while ((i = path.IndexOf("/./", global::System.StringComparison.Ordinal)) >= 0) path = path.Substring(0, i) + path.Substring(i + 2);
			i = 0;
			while ((i = path.IndexOf("/../", i, global::System.StringComparison.Ordinal)) >= 0)
			{
				int limit = i > 0 ? path.LastIndexOf('/', i - 1) : -1;
				if (limit >= 0 && path.IndexOf("/../", limit, global::System.StringComparison.Ordinal) != limit)
				{
					path = path.Substring(0, limit) + path.Substring(i + 3);
					i = 0;
				}
				else
				{
					i += 3;
				}
			}
			while (path.EndsWith("/..") && path.Length > 3)
			{
				int limit = path.LastIndexOf('/', path.Length - 4);
				if (limit < 0) break;
				path = path.Substring(0, limit + 1);
			}
			if (path.EndsWith("/.")) path = path.Substring(0, path.Length - 1);
			return path;
		}

		private string AfterScheme() => spec.Substring(spec.IndexOf(':') + 1);

		private string Authority()
		{
			string rest = AfterScheme();
			if (!rest.StartsWith("//")) return null;
			int end = rest.IndexOfAny(new[] { '/', '?', '#' }, 2);
			return end < 0 ? rest.Substring(2) : rest.Substring(2, end - 2);
		}

		public string getProtocol() => spec.Substring(0, spec.IndexOf(':')).ToLowerInvariant();

		public string getHost()
		{
			string authority = Authority() ?? "";
			authority = authority.Substring(authority.LastIndexOf('@') + 1);
			int colon = authority.StartsWith("[") ? authority.IndexOf(':', authority.IndexOf(']')) : authority.LastIndexOf(':');
			return colon < 0 ? authority : authority.Substring(0, colon);
		}

		public int getPort()
		{
			string authority = Authority() ?? "";
			authority = authority.Substring(authority.LastIndexOf('@') + 1);
			int colon = authority.StartsWith("[") ? authority.IndexOf(':', authority.IndexOf(']')) : authority.LastIndexOf(':');
			if (colon < 0 || colon == authority.Length - 1) return -1;
			// A bad port fails only here, when getPort is called, where Java's URL constructor
			// already throws MalformedURLException for it.
			if (!int.TryParse(authority.Substring(colon + 1), out int port) || port < -1) throw new MalformedURLException("Invalid port number :" + authority.Substring(colon + 1));
			return port;
		}

		public string getPath()
		{
			string rest = AfterScheme();
			string authority = Authority();
			if (authority != null) rest = rest.Substring(2 + authority.Length);
			int end = rest.IndexOfAny(new[] { '?', '#' });
			return end < 0 ? rest : rest.Substring(0, end);
		}
	}

	public static class URLDecoder
	{
		// Form decoding: '+' is a space, %XX are bytes of the charset; a broken escape is an IllegalArgumentException.
		public static string decode(string s, string enc)
		{
			// An unknown charset name makes Encoding.GetEncoding throw ArgumentException, where
			// Java throws UnsupportedEncodingException.
			Encoding encoding = Encoding.GetEncoding(enc);
			var sb = new StringBuilder();
			var bytes = new global::System.Collections.Generic.List<byte>();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '%')
				{
					if (i + 2 >= s.Length || !global::System.Uri.IsHexDigit(s[i + 1]) || !global::System.Uri.IsHexDigit(s[i + 2]))
					{
						throw new java.lang.IllegalArgumentException("URLDecoder: Illegal hex characters in escape (%) pattern");
					}
					bytes.Add(global::System.Convert.ToByte(s.Substring(i + 1, 2), 16));
					i += 2;
					continue;
				}
				if (bytes.Count > 0)
				{
					sb.Append(encoding.GetString(bytes.ToArray()));
					bytes.Clear();
				}
				sb.Append(c == '+' ? ' ' : c);
			}
			if (bytes.Count > 0) sb.Append(encoding.GetString(bytes.ToArray()));
			return sb.ToString();
		}
	}
}

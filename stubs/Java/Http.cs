// Stand-in for Apache HttpClient 4 (org.apache.http) as part 003 calls it, over System.Net.Http: one HttpClient per
// CloseableHttpClient, preemptive Basic auth from the context's credentials, gzip/deflate, GET redirects followed,
// failures as java.io.IOException. Also commons-httpclient 3's URIUtil.encodeQuery and the commons-io helpers.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using java.util;

namespace org.apache.http
{
	public interface NameValuePair
	{
		string getName();

		string getValue();
	}

	public interface Header
	{
		string getName();

		string getValue();
	}

	public interface HttpEntity
	{
		java.io.InputStream getContent();
	}

	public interface StatusLine
	{
		int getStatusCode();
	}

	public interface HttpRequest
	{
	}

	public interface HttpResponse
	{
		StatusLine getStatusLine();

		HttpEntity getEntity();

		Header getFirstHeader(string name);
	}

	public sealed class HttpHost : java.lang.Object
	{
		private readonly string host;
		private readonly int port;
		private readonly string scheme;

		public HttpHost(string host, int port, string scheme)
		{
			this.host = host;
			this.port = port;
			this.scheme = (scheme ?? "http").ToLowerInvariant();
		}

		public string getHostName() => host;

		public int getPort() => port;

		public string toURI() => scheme + "://" + host + (port == -1 ? "" : ":" + port);

		public override string ToString() => toURI();
	}
}

namespace org.apache.http.protocol
{
	public interface HttpContext
	{
	}
}

namespace org.apache.http.conn
{
	public interface HttpClientConnectionManager
	{
	}
}

namespace org.apache.http.client
{
	using org.apache.http.auth;

	public interface CredentialsProvider
	{
		void setCredentials(AuthScope scope, Credentials credentials);

		Credentials getCredentials(AuthScope scope);
	}

	public interface AuthCache
	{
		void put(HttpHost host, AuthScheme scheme);

		AuthScheme get(HttpHost host);
	}
}

namespace org.apache.http.auth
{
	public interface Credentials
	{
	}

	public interface AuthScheme
	{
	}

	public sealed class UsernamePasswordCredentials : java.lang.Object, Credentials
	{
		private readonly string user;
		private readonly string password;

		public UsernamePasswordCredentials(string user, string password)
		{
			this.user = user;
			this.password = password;
		}

		public string getUserName() => user;

		public string getPassword() => password;
	}

	public sealed class AuthScope : java.lang.Object
	{
		internal readonly string Host;
		internal readonly int Port;

		public AuthScope(string host, int port)
		{
			Host = host;
			Port = port;
		}

		/// <summary>
		/// A null host here matches only another null host, while HttpClient's AuthScope treats a
		/// null host as any host.
		/// </summary>
		internal bool Matches(AuthScope other) => string.Equals(Host, other.Host, StringComparison.OrdinalIgnoreCase) && (Port < 0 || other.Port < 0 || Port == other.Port);
	}
}

namespace org.apache.http.impl.auth
{
	public class BasicScheme : java.lang.Object, org.apache.http.auth.AuthScheme
	{
	}
}

namespace org.apache.http.impl.conn
{
	public class PoolingHttpClientConnectionManager : java.lang.Object, org.apache.http.conn.HttpClientConnectionManager
	{
		internal int MaxPerRoute = 2;

		/// <summary>
		/// Ignored: no cap on the total number of connections is applied, unlike the pooling
		/// manager, which limits connections across all routes.
		/// </summary>
		public virtual void setMaxTotal(int max) { }

		public virtual void setDefaultMaxPerRoute(int max) => MaxPerRoute = max;
	}
}

namespace org.apache.http.client.protocol
{
	using org.apache.http.client;

	public class HttpClientContext : java.lang.Object, org.apache.http.protocol.HttpContext
	{
		internal CredentialsProvider Credentials;
		internal AuthCache Cache;

		public static HttpClientContext create() => new HttpClientContext();

		public virtual void setCredentialsProvider(CredentialsProvider provider) => Credentials = provider;

		public virtual void setAuthCache(AuthCache cache) => Cache = cache;
	}
}

namespace org.apache.http.message
{
	public class BasicNameValuePair : java.lang.Object, NameValuePair
	{
		private readonly string name;
		private readonly string value;

		public BasicNameValuePair(string name, string value)
		{
			this.name = name ?? throw new java.lang.IllegalArgumentException("Name may not be null");
			this.value = value;
		}

		public virtual string getName() => name;

		public virtual string getValue() => value;
	}

	public class BufferedHeader : java.lang.Object, Header
	{
		private readonly string name;
		private readonly string value;

		internal BufferedHeader(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		public virtual string getName() => name;

		public virtual string getValue() => value;

		public override string ToString() => name + ": " + value;
	}

	internal sealed class BasicStatusLine : java.lang.Object, StatusLine
	{
		private readonly int code;
		private readonly string reason;

		internal BasicStatusLine(int code, string reason)
		{
			this.code = code;
			this.reason = reason;
		}

		public int getStatusCode() => code;

		public override string ToString() => "HTTP/1.1 " + code + " " + reason;
	}
}

namespace org.apache.http.entity
{
	public abstract class AbstractHttpEntity : java.lang.Object, HttpEntity
	{
		internal string ContentType;

		public virtual void setContentType(string contentType) => ContentType = contentType;

		internal abstract byte[] Bytes();

		public virtual java.io.InputStream getContent() => new java.io.ByteArrayInputStream(Bytes());
	}

	public class StringEntity : AbstractHttpEntity
	{
		private readonly byte[] bytes;

		public StringEntity(string text, string charset)
		{
			Encoding enc = Encoding.GetEncoding(charset ?? "ISO-8859-1");
			bytes = enc.GetBytes(text);
			ContentType = "text/plain; charset=" + (charset ?? "ISO-8859-1");
		}

		internal override byte[] Bytes() => bytes;
	}

	public class FileEntity : AbstractHttpEntity
	{
		private readonly java.io.File file;

		public FileEntity(java.io.File file) { this.file = file; }

		internal override byte[] Bytes()
		{
			try
			{
				return System.IO.File.ReadAllBytes(file.getPath());
			}
			catch (System.IO.IOException e)
			{
				throw new java.io.IOException(e.Message);
			}
		}
	}

	// A response body.
	internal sealed class ResponseEntity : AbstractHttpEntity
	{
		private readonly byte[] bytes;
		internal readonly string Charset;

		internal ResponseEntity(byte[] bytes, string charset)
		{
			this.bytes = bytes;
			Charset = charset;
		}

		internal override byte[] Bytes() => bytes;
	}
}

namespace org.apache.http.client.utils
{
	public static class URLEncodedUtils
	{
		// Form encoding: space as '+', A-Z a-z 0-9 - _ . * kept, the rest %XX of the charset's bytes; a null value gives the bare name.
		public static string format(List parameters, string charset)
		{
			Encoding enc = Encoding.GetEncoding(charset ?? "ISO-8859-1");
			var sb = new StringBuilder();
			for (Iterator it = parameters.iterator(); it.hasNext();)
			{
				var pair = (NameValuePair)it.next();
				if (sb.Length > 0) sb.Append('&');
				sb.Append(Encode(pair.getName(), enc));
				if (pair.getValue() != null) sb.Append('=').Append(Encode(pair.getValue(), enc));
			}
			return sb.ToString();
		}

		private static string Encode(string s, Encoding enc)
		{
			var sb = new StringBuilder();
			foreach (byte b in enc.GetBytes(s))
			{
				char c = (char)b;
				if (c < 128 && (char.IsLetterOrDigit(c) || "-_.*".IndexOf(c) >= 0)) sb.Append(c);
				else if (c == ' ') sb.Append('+');
				else sb.Append('%').Append(b.ToString("X2"));
			}
			return sb.ToString();
		}
	}
}

namespace org.apache.http.client.entity
{
	public class UrlEncodedFormEntity : org.apache.http.entity.AbstractHttpEntity
	{
		private readonly byte[] bytes;

		public UrlEncodedFormEntity(List parameters) : this(parameters, null) { }

		public UrlEncodedFormEntity(List parameters, string charset)
		{
			string cs = charset ?? "ISO-8859-1";
			bytes = Encoding.ASCII.GetBytes(org.apache.http.client.utils.URLEncodedUtils.format(parameters, cs));
			ContentType = "application/x-www-form-urlencoded; charset=" + cs;
		}

		internal override byte[] Bytes() => bytes;
	}
}

namespace org.apache.http.client.methods
{
	public interface CloseableHttpResponse : HttpResponse
	{
	}

	public abstract class HttpRequestBase : java.lang.Object, HttpRequest
	{
		internal string Uri;
		internal readonly System.Collections.Generic.List<(string, string)> Headers = new System.Collections.Generic.List<(string, string)>();

		public abstract string getMethod();

		public virtual void setURI(java.net.URI uri) => Uri = uri.ToString();

		public virtual void addHeader(string name, string value) => Headers.Add((name, value));
	}

	public abstract class HttpEntityEnclosingRequestBase : HttpRequestBase
	{
		internal HttpEntity Entity;

		public virtual void setEntity(HttpEntity entity) => Entity = entity;

		public virtual HttpEntity getEntity() => Entity;

		public virtual bool expectContinue() => Headers.Any(h => string.Equals(h.Item1, "Expect", StringComparison.OrdinalIgnoreCase) && h.Item2.Equals("100-continue", StringComparison.OrdinalIgnoreCase));
	}

	public class HttpGet : HttpRequestBase
	{
		public HttpGet(string uri) { Uri = uri; }

		public override string getMethod() => "GET";
	}

	public class HttpDelete : HttpRequestBase
	{
		public HttpDelete(string uri) { Uri = uri; }

		public override string getMethod() => "DELETE";
	}

	public class HttpPost : HttpEntityEnclosingRequestBase
	{
		public HttpPost(string uri) { Uri = uri; }

		public override string getMethod() => "POST";
	}

	public class HttpPut : HttpEntityEnclosingRequestBase
	{
		public HttpPut(string uri) { Uri = uri; }

		public override string getMethod() => "PUT";
	}
}

namespace org.apache.http.impl.client
{
	using org.apache.http.auth;
	using org.apache.http.client;
	using org.apache.http.client.methods;
	using org.apache.http.client.protocol;
	using org.apache.http.entity;
	using org.apache.http.message;

	public class BasicCredentialsProvider : java.lang.Object, CredentialsProvider
	{
		private readonly System.Collections.Generic.List<(AuthScope, Credentials)> entries = new System.Collections.Generic.List<(AuthScope, Credentials)>();

		public virtual void setCredentials(AuthScope scope, Credentials credentials) => entries.Add((scope, credentials));

		/// <summary>
		/// When several stored scopes match, the entry added last wins, while HttpClient first
		/// looks for an exact scope and then takes the best-scoring match.
		/// </summary>
		public virtual Credentials getCredentials(AuthScope scope) => entries.Where(e => e.Item1.Matches(scope)).Select(e => e.Item2).LastOrDefault();
	}

	public class BasicAuthCache : java.lang.Object, AuthCache
	{
		private readonly System.Collections.Generic.Dictionary<string, AuthScheme> schemes = new System.Collections.Generic.Dictionary<string, AuthScheme>();

		/// <summary>
		/// The key is the full toURI text, so a host with port -1 and the same host with its
		/// default port spelled out are two entries; HttpClient's cache resolves the default port,
		/// so both share one key.
		/// </summary>
		public virtual void put(HttpHost host, AuthScheme scheme) => schemes[host.toURI()] = scheme;

		public virtual AuthScheme get(HttpHost host) => schemes.TryGetValue(host.toURI(), out AuthScheme s) ? s : null;
	}

	public static class HttpClients
	{
		public static HttpClientBuilder custom() => new HttpClientBuilder();
	}

	public class HttpClientBuilder : java.lang.Object
	{
		private org.apache.http.conn.HttpClientConnectionManager manager;

		public virtual HttpClientBuilder setConnectionManager(org.apache.http.conn.HttpClientConnectionManager manager)
		{
			this.manager = manager;
			return this;
		}

		public virtual CloseableHttpClient build() => new CloseableHttpClient((manager as org.apache.http.impl.conn.PoolingHttpClientConnectionManager)?.MaxPerRoute ?? 2);
	}

	internal sealed class Response : java.lang.Object, CloseableHttpResponse
	{
		private readonly StatusLine status;
		private readonly HttpEntity entity;
		private readonly System.Collections.Generic.List<(string, string)> headers;

		internal Response(StatusLine status, HttpEntity entity, System.Collections.Generic.List<(string, string)> headers)
		{
			this.status = status;
			this.entity = entity;
			this.headers = headers;
		}

		public StatusLine getStatusLine() => status;

		public HttpEntity getEntity() => entity;

		public Header getFirstHeader(string name) => headers.Where(h => string.Equals(h.Item1, name, StringComparison.OrdinalIgnoreCase)).Select(h => new BufferedHeader(h.Item1, h.Item2)).FirstOrDefault();

		public override string ToString() => status + " [" + string.Join(", ", headers.Select(h => h.Item1 + ": " + h.Item2)) + "]";
	}

	public class CloseableHttpClient : java.lang.Object
	{
		private readonly HttpClient client;

		internal CloseableHttpClient(int maxPerRoute)
		{
			var handler = new HttpClientHandler
			{
				AllowAutoRedirect = false,
				AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate,
				CookieContainer = new CookieContainer(),
				MaxConnectionsPerServer = maxPerRoute,
			};
			client = new HttpClient(handler) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
		}

		// Basic credentials are sent with the first request when the context caches a scheme for the host (preemptive).
		public virtual CloseableHttpResponse execute(HttpHost target, HttpRequest request, org.apache.http.protocol.HttpContext context)
		{
			var req = (HttpRequestBase)request;
			string method = req.getMethod();
			string uri = req.Uri;
			for (int hop = 0; ; hop++)
			{
				var message = new HttpRequestMessage(new HttpMethod(method), ToUri(target, uri));
				string contentType = null;
				foreach (var (name, value) in req.Headers)
				{
					if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = value;
					else message.Headers.TryAddWithoutValidation(name, value);
				}
				var ctx = context as HttpClientContext;
				// Credentials go out only preemptively: with no cached scheme for the host, a 401
				// challenge is returned to the caller, where HttpClient would answer it and retry
				// with matching credentials.
				if (ctx?.Cache?.get(target) != null && ctx.Credentials?.getCredentials(new AuthScope(target.getHostName(), target.getPort())) is UsernamePasswordCredentials creds)
				{
					string token = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(creds.getUserName() + ":" + creds.getPassword()));
					message.Headers.TryAddWithoutValidation("Authorization", "Basic " + token);
				}
				if ((req as HttpEntityEnclosingRequestBase)?.Entity is AbstractHttpEntity entity)
				{
					message.Content = new ByteArrayContent(entity.Bytes());
					// A Content-Type given with addHeader is used only when the entity has none,
					// and is dropped when there is no entity; HttpClient sends the request's own
					// header and adds the entity's type only when that header is missing.
					string type = entity.ContentType ?? contentType;
					if (type != null) message.Content.Headers.TryAddWithoutValidation("Content-Type", type);
				}
				HttpResponseMessage response;
				byte[] body;
				try
				{
					response = client.SendAsync(message).GetAwaiter().GetResult();
					body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				}
				catch (Exception e) when (!(e is java.lang.Throwable))
				{
					throw new java.io.IOException((e.InnerException ?? e).Message);
				}
				int code = (int)response.StatusCode;
				var headers = response.Headers.Concat(response.Content.Headers).SelectMany(h => h.Value.Select(v => (h.Key, v))).ToList();
				string location = response.Headers.Location?.ToString();
				bool redirect = code == 301 || code == 302 || code == 307 || code == 303;
				// Once 50 redirects have been followed, the next redirect response is returned as
				// it is; HttpClient by default fails with a redirect error when its limit of 50 is
				// exceeded.
				if (redirect && location != null && hop < 50 && (method == "GET" || method == "HEAD" || code == 303))
				{
					method = code == 303 ? "GET" : method;
					uri = new Uri(new Uri(ToUri(target, uri)), location).ToString();
					continue;
				}
				HttpEntity result = body.Length == 0 && code == 204 ? null : new ResponseEntity(body, response.Content.Headers.ContentType?.CharSet);
				return new Response(new BasicStatusLine(code, response.ReasonPhrase), result, headers);
			}
		}

		private static string ToUri(HttpHost target, string uri) => uri.StartsWith("/") ? target.toURI() + uri : uri;
	}
}

namespace org.apache.http.util
{
	public static class EntityUtils
	{
		/// <summary>
		/// Does nothing, because the whole body is read into memory before execute returns;
		/// HttpClient's consume reads any rest of a streamed body and closes its stream.
		/// </summary>
		public static void consume(HttpEntity entity)
		{
		}

		// The response's charset wins over the given default.
		public static string toString(HttpEntity entity, string defaultCharset)
		{
			if (entity == null) throw new java.lang.IllegalArgumentException("HTTP entity may not be null");
			var e = (org.apache.http.entity.AbstractHttpEntity)entity;
			string cs = (e as org.apache.http.entity.ResponseEntity)?.Charset ?? defaultCharset ?? "ISO-8859-1";
			return Encoding.GetEncoding(cs.Trim('"')).GetString(e.Bytes());
		}
	}
}

namespace org.apache.commons.httpclient.util
{
	public static class URIUtil
	{
		private const string Allowed = ";/?:@&=+$,-_.!~*'()";

		public static string encodeQuery(string unescaped) => encodeQuery(unescaped, "UTF-8");

		// Escapes (as %XX of the charset's bytes) every char outside RFC 2396's reserved and unreserved sets, '%' included.
		public static string encodeQuery(string unescaped, string charset)
		{
			Encoding enc = Encoding.GetEncoding(charset);
			var sb = new StringBuilder();
			foreach (char c in unescaped)
			{
				if (c < 128 && (char.IsLetterOrDigit(c) || Allowed.IndexOf(c) >= 0)) sb.Append(c);
				else foreach (byte b in enc.GetBytes(c.ToString())) sb.Append('%').Append(b.ToString("X2"));
			}
			return sb.ToString();
		}
	}
}

namespace org.apache.commons.io
{
	public static class IOUtils
	{
		public static string toString(java.io.InputStream input, string charset)
		{
			var ms = new System.IO.MemoryStream();
			copyLarge(input, new StreamOutput(ms));
			// A null charset throws here, while commons-io falls back to the platform's default
			// charset.
			return Encoding.GetEncoding(charset).GetString(ms.ToArray());
		}

		public static long copyLarge(java.io.InputStream input, java.io.OutputStream output)
		{
			byte[] buffer = new byte[8192];
			long total = 0;
			int n;
			while ((n = input.read(buffer, 0, buffer.Length)) > 0)
			{
				output.write(buffer, 0, n);
				total += n;
			}
			return total;
		}

		public static int copy(java.io.Reader input, java.io.Writer output)
		{
			char[] buffer = new char[4096];
			// The count is an int that wraps past int.MaxValue chars, where commons-io returns -1
			// once the count exceeds Integer.MAX_VALUE.
			int total = 0;
			int n;
			while ((n = input.read(buffer, 0, buffer.Length)) > 0)
			{
				output.write(buffer, 0, n);
				total += n;
			}
			return total;
		}

		private sealed class StreamOutput : java.io.OutputStream
		{
			private readonly System.IO.Stream stream;

			internal StreamOutput(System.IO.Stream stream) { this.stream = stream; }

			public override void write(byte[] b, int off, int len) => stream.Write(b, off, len);
		}
	}

	public static class FileUtils
	{
		public static void forceDelete(java.io.File file)
		{
			try
			{
				string path = file.getPath();
				if (System.IO.Directory.Exists(path)) System.IO.Directory.Delete(path, true);
				else if (System.IO.File.Exists(path))
				{
					System.IO.File.SetAttributes(path, System.IO.FileAttributes.Normal);
					System.IO.File.Delete(path);
				}
				else throw new java.io.FileNotFoundException("File does not exist: " + path);
			}
			catch (Exception e) when (!(e is java.lang.Throwable))
			{
				throw new java.io.IOException("Unable to delete file: " + file.getPath());
			}
		}
	}

	public static class FilenameUtils
	{
		// Collapses "." and ".." (null when ".." climbs above the start) and drops a trailing separator; keeps the separators given.
		public static string normalizeNoEndSeparator(string name)
		{
			if (name == null) return null;
			// Mixed input comes out with '/', and input with only '\\' keeps '\\', while
			// commons-io writes the running system's separator whatever the input.
			char sep = name.IndexOf('\\') >= 0 && name.IndexOf('/') < 0 ? '\\' : '/';
			string unified = name.Replace('\\', '/');
			int prefix = unified.StartsWith("//") ? 2 : unified.StartsWith("/") ? 1 : unified.Length > 2 && unified[1] == ':' && unified[2] == '/' ? 3 : 0;
			var parts = new System.Collections.Generic.List<string>();
			foreach (string part in unified.Substring(prefix).Split('/'))
			{
				if (part.Length == 0 || part == ".") continue;
				if (part == "..")
				{
					if (parts.Count == 0) return null;
					parts.RemoveAt(parts.Count - 1);
				}
				else parts.Add(part);
			}
			return (unified.Substring(0, prefix) + string.Join("/", parts)).Replace('/', sep);
		}

		public static string separatorsToUnix(string path) => path?.Replace('\\', '/');

		public static string separatorsToWindows(string path) => path?.Replace('/', '\\');
	}
}

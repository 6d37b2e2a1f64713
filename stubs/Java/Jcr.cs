// Stand-in for javax.jcr and Jackrabbit's jcr2dav repository factory as part 003 calls them. Creating a jcr2dav
// repository reads the server's descriptors, so it fails when nothing answers at the URI: here one OPTIONS request.
using System.Net.Http;

namespace javax.jcr
{
	public class RepositoryException : java.lang.Exception
	{
		public RepositoryException(string message) : base(message) { }
	}

	public interface Repository
	{
	}

	public interface Item
	{
		Node getParent();
	}

	public interface Node : Item
	{
		bool isNodeType(string nodeTypeName);
	}
}

namespace org.apache.jackrabbit.jcr2dav
{
	public class Jcr2davRepositoryFactory : java.lang.Object
	{
		public const string REPOSITORY_URI = "org.apache.jackrabbit.repository.uri";

		private sealed class DavRepository : java.lang.Object, javax.jcr.Repository
		{
		}

		// null when the parameters name no repository URI, as the factory does.
		public virtual javax.jcr.Repository getRepository(java.util.Map parameters)
		{
			string uri = parameters?.get(REPOSITORY_URI) as string;
			if (uri == null) return null;
			try
			{
				using (var client = new HttpClient())
				{
					HttpResponseMessage response = client.SendAsync(new HttpRequestMessage(HttpMethod.Options, uri)).GetAwaiter().GetResult();
					if ((int)response.StatusCode < 400) return new DavRepository();
					throw new javax.jcr.RepositoryException("Unexpected response " + (int)response.StatusCode + " from " + uri);
				}
			}
			catch (System.Exception e) when (!(e is java.lang.Throwable))
			{
				throw new javax.jcr.RepositoryException((e.InnerException ?? e).Message);
			}
		}
	}
}

/*
 * Builds the HTTP binding the service client factories pass to their clients, picking the security
 * mode from the endpoint's scheme.
 */
namespace Adobe.FM.SharePoint.Connector.Service
{
    using System;
    using System.ServiceModel;

    public static class SharePointServiceBindingFactory
    {
        public static BasicHttpBinding CreateInstance(EndpointAddress endpointAddress)
        {
            // The scheme test ignores case, so HTTPS selects Transport; any other scheme selects
            // TransportCredentialOnly, which sends NTLM credentials without TLS.
            bool https = string.Equals(endpointAddress.Uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase);
            var binding = new BasicHttpBinding(https ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.TransportCredentialOnly);
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
            // Message, buffer, string and array limits are raised to int.MaxValue so large
            // responses are not rejected by the much smaller defaults.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = 256;
            return binding;
        }
    }
}

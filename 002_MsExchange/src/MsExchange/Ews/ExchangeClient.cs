/*
 * Opens Exchange connections in three ways: with the process's own credentials, with given user
 * credentials, or as an application through an OAuth token provider. Each entry point sets the out
 * connection to null first and turns any exception into an IError through Utils.HandleException,
 * so failures are returned and never thrown to the caller. The application path keeps a
 * per-instance cache of token providers, so repeated connections for the same application and
 * server reuse one provider.
 */
namespace MsExchange.Ews
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9AAC4EFE-79D0-4426-B554-443B554818F9")]
    [ComVisible(true)]
    public sealed class ExchangeClient : IExchangeClient
    {
        public IError ConnectTo(string url, RootObject root, ConnectionOptions options, out IExchangeConnection connection)
        {
            connection = null;

            try
            {
                connection = new ExchangeConnection(url, root, options);
                return ErrorException.Success();
            }
            catch (Exception e)
            {
                return Utils.HandleException(e);
            }
        }

        public IError ConnectToAsUser(string url, Credentials user, RootObject root, ConnectionOptions options, out IExchangeConnection connection)
        {
            connection = null;

            try
            {
                connection = new ExchangeConnection(url, user, root, options);
                return ErrorException.Success();
            }
            catch (Exception e)
            {
                return Utils.HandleException(e);
            }
        }

        public IError ConnectToAsApp(string url, ApplicationIdentity app, RootObject root, ConnectionOptions options, out IExchangeConnection connection)
        {
            connection = null;

            try
            {
                var serverUri = new Uri(url);
                var targetResource = string.Format("{0}%3A%2F%2F{1}%2F.default", serverUri.Scheme, serverUri.Host);

                if (OAuthTokenProviderCache == null)
                {
                    OAuthTokenProviderCache = new Dictionary<string, OAuthTokenProvider>();
                }

                // The key leaves out the client secret. A cached provider whose secret differs
                // from the new one is replaced under the same key, so a changed secret takes
                // effect without creating a second entry.
                var key = string.Format("{0}.{1}.{2}.{3}", targetResource, app.DcId, app.TenantId, app.ClientId);

                OAuthTokenProvider provider;
                if (OAuthTokenProviderCache.TryGetValue(key, out provider))
                {
                    if (provider.GetApplicationIdentity().ClientSecret != app.ClientSecret)
                    {
                        provider = new OAuthTokenProvider(app, targetResource);
                        OAuthTokenProviderCache.Remove(key);
                        OAuthTokenProviderCache.Add(key, provider);
                    }
                }
                else
                {
                    provider = new OAuthTokenProvider(app, targetResource);
                    OAuthTokenProviderCache.Add(key, provider);
                }

                connection = new ExchangeConnection(url, provider, root, options);

                return ErrorException.Success();
            }
            catch (Exception e)
            {
                return Utils.HandleException(e);
            }
        }

        /// <summary>
        /// Created lazily on the first ConnectToAsApp call and kept for the life of this
        /// ExchangeClient instance.
        /// </summary>
        private Dictionary<string, OAuthTokenProvider> OAuthTokenProviderCache;
    }
}

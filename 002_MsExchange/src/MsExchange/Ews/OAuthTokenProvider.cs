/*
 * Gets an app-only OAuth access token by posting a client-credentials grant to the tenant's v2.0
 * token endpoint, and keeps it with a validity flag. UpdateToken sets the flag only when an
 * access_token field is found. InvalidateToken clears the flag but keeps the old string, so
 * callers check IsTokenValid before GetToken. The sign-in host comes from an environment variable
 * when set, otherwise from the application's datacenter.
 */
using System;
using System.Net;
using System.Diagnostics;
using System.Net.Security;

namespace MsExchange.Ews
{
    public class OAuthTokenProvider
    {
        private bool TokenIsValid;
        private string Token;
        private ApplicationIdentity App;
        private string Scope;

        public OAuthTokenProvider(ApplicationIdentity app, string scope)
        {
            App = app;
            Scope = scope;
            TokenIsValid = false;
        }

        public void UpdateToken()
        {
            WebClient client = null;
            try
            {
                // Applies process-wide, so later connections from anywhere in the process may also
                // use TLS 1.2.
                EnableTls12();
                Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss tt ") + "Trying to retrieve OAuth token for scope: " + Scope);
                client = new WebClient();
                client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                // The URL is the login host, the tenant id and the fixed token path. Form values
                // are escaped, and null client id, secret or scope are sent as empty strings.
                string result = client.UploadString(string.Format("{0}/{1}/oauth2/v2.0/token", GetLoginUrl(), App.TenantId),
                String.Format("client_id={0}&scope={2}&client_secret={1}&grant_type=client_credentials",
                Uri.EscapeDataString(App.ClientId ?? ""), Uri.EscapeDataString(App.ClientSecret ?? ""), Uri.EscapeDataString(Scope ?? "")));
                // The JSON reply is read by stripping whitespace and braces, splitting on commas,
                // then removing quotes and splitting each pair on colons. Only a pair that splits
                // into exactly two parts with the key access_token is taken, so a value containing
                // a colon is not picked up.
                string[] lines = result.Replace("\n", "").Replace("\r", "").Replace("\t", "").Replace(" ", "").Replace("{", "").Replace("}", "").Split(',');
                foreach (string line in lines)
                {
                    string[] parts = line.Replace("\"", "").Split(':');
                    if (parts.Length == 2 && parts[0] == "access_token")
                    {
                        Token = parts[1];
                        // Without a matching pair, Token and the flag keep whatever values they
                        // had before.
                        TokenIsValid = true;
                        Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss tt ") + "OAuth access token is retrieved");
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss tt ") + "OAuth access token retrieving failed due to error: " + e.ToString());
                // After logging, the exception is rethrown, leaving Token and the flag unchanged.
                throw;
            }
            finally
            {
                if (client != null)
                {
                    client.Dispose();
                }
            }
        }

        public void InvalidateToken()
        {
            TokenIsValid = false;
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss tt ") + "OAuth access token is invalidated for scope: " + Scope);
        }

        public bool IsTokenValid()
        {
            return TokenIsValid;
        }

        public string GetToken()
        {
            return Token;
        }

        public ApplicationIdentity GetApplicationIdentity()
        {
            return App;
        }

        private string GetLoginUrl()
        {
            // COM_EWS_ADAPTER_LOGIN_URL, when set, points the sign-in at another host.
            string loginUrl = Environment.GetEnvironmentVariable("COM_EWS_ADAPTER_LOGIN_URL");
            if (!String.IsNullOrEmpty(loginUrl))
            {
                return loginUrl;
            }

            // Unlisted datacenter values use the worldwide host.
            switch (App.DcId)
            {
                case DatacenterId.DC_GERMANY:
                    return "https://login.microsoftonline.de";
                case DatacenterId.DC_CHINA:
                    return "https://login.chinacloudapi.cn";
                case DatacenterId.DC_WORLDWIDE:
                default:
                    return "https://login.microsoftonline.com";
            }
        }

        private void EnableTls12()
        {
            // The OR keeps protocols already enabled and only adds TLS 1.2.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
    }
}

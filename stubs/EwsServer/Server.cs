// Stand-in for the mail server's Exchange Web Services endpoint (SOAP 1.1 at /EWS/Exchange.asmx)
// and for the sign-in service's token endpoint (/{tenant}/oauth2/v2.0/token), on 127.0.0.1. It does
// the real work of each operation the library sends, on the mailboxes of a MailStore, and reads and
// writes the messages with the library's own ComEwsAdapter.ExchangeWebService classes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using ComEwsAdapter.ExchangeWebService;

namespace EwsServer
{
    public sealed class Server
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Types = "http://schemas.microsoft.com/exchange/services/2006/types";
        const string Messages = "http://schemas.microsoft.com/exchange/services/2006/messages";

        public readonly MailStore Store;
        // User name to password; with none, every caller is let in as the first mailbox's owner.
        public readonly Dictionary<string, string> Accounts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // "tenant:client id" to client secret, for the client-credentials grant.
        public readonly Dictionary<string, string> Applications = new Dictionary<string, string>();
        public readonly Dictionary<string, string> Photos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // Held before each answer, so that a caller can act on a call still pending.
        public int LatencyMilliseconds;

        readonly HashSet<string> IssuedTokens = new HashSet<string>();
        readonly Dictionary<string, XmlSerializer> Serializers = new Dictionary<string, XmlSerializer>();
        readonly HttpListener Listener = new HttpListener();

        public Server(MailStore store)
        {
            Store = store;
        }

        public void Start(int port)
        {
            Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            Listener.Start();
            new Thread(() =>
            {
                while (Listener.IsListening)
                {
                    try
                    {
                        var context = Listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Serve(context));
                    }
                    catch (Exception)
                    {
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            Listener.Close();
        }

        void Serve(HttpListenerContext context)
        {
            try
            {
                Thread.Sleep(LatencyMilliseconds);
                var path = context.Request.Url.AbsolutePath;
                if (path.EndsWith("/oauth2/v2.0/token"))
                {
                    IssueToken(context, path.Split('/')[1]);
                }
                else if (path.Equals("/EWS/Exchange.asmx", StringComparison.OrdinalIgnoreCase))
                {
                    string account;
                    if (!SignIn(context.Request, out account))
                    {
                        context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"EWS\"");
                        Reply(context, 401, "text/plain", "Unauthorized");
                        return;
                    }
                    ServeSoap(context, account);
                }
                else
                {
                    Reply(context, 404, "text/plain", "Not found");
                }
            }
            catch (PhotoNotFoundException)
            {
                Reply(context, 404, "text/plain", "No photo");
            }
            catch (Exception e)
            {
                Reply(context, 500, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"" + Soap +
                    "\"><s:Body><s:Fault><faultcode>s:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(e.Message) +
                    "</faultstring></s:Fault></s:Body></s:Envelope>");
            }
        }

        static void Reply(HttpListenerContext context, int status, string contentType, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        // The signed-in account: a Basic user and password, a bearer token this server issued, or,
        // with no accounts given, whoever calls.
        bool SignIn(HttpListenerRequest request, out string account)
        {
            account = null;
            var authorization = request.Headers["Authorization"] ?? "";
            if (authorization.StartsWith("Bearer "))
            {
                lock (IssuedTokens)
                {
                    return IssuedTokens.Contains(authorization.Substring(7));
                }
            }
            if (Accounts.Count == 0)
            {
                account = Store.Mailboxes.Keys.FirstOrDefault();
                return true;
            }
            if (!authorization.StartsWith("Basic "))
            {
                return false;
            }
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2);
            string password;
            account = pair[0].Contains("\\") ? pair[0].Substring(pair[0].IndexOf('\\') + 1) : pair[0];
            return pair.Length == 2 && Accounts.TryGetValue(account, out password) && password == pair[1];
        }

        void IssueToken(HttpListenerContext context, string tenant)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                body = reader.ReadToEnd();
            }
            var form = body.Split('&').Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(pair => pair[0], pair => pair.Length > 1 ? Uri.UnescapeDataString(pair[1].Replace('+', ' ')) : "");
            string secret, clientId, grantType, clientSecret;
            form.TryGetValue("client_id", out clientId);
            form.TryGetValue("grant_type", out grantType);
            form.TryGetValue("client_secret", out clientSecret);
            // Only the grant type, client id and client secret are checked here; any scope field
            // is ignored in this stub, whereas the sign-in service's v2.0 endpoint requires a
            // scope for the client-credentials grant.
            if (grantType != "client_credentials" || !Applications.TryGetValue(tenant + ":" + clientId, out secret) || secret != clientSecret)
            {
                Reply(context, 401, "application/json", "{\"error\":\"invalid_client\"}");
                return;
            }
            var token = Guid.NewGuid().ToString("N");
            lock (IssuedTokens)
            {
                // A token stays valid for as long as this process runs, however long the
                // expires_in it reports, unlike the sign-in service, whose access tokens expire.
                IssuedTokens.Add(token);
            }
            Reply(context, 200, "application/json", "{\"token_type\":\"Bearer\",\"expires_in\":3599,\"access_token\":\"" + token + "\"}");
        }

        XmlSerializer SerializerFor(Type type, string element)
        {
            lock (Serializers)
            {
                XmlSerializer serializer;
                if (!Serializers.TryGetValue(element, out serializer))
                {
                    serializer = new XmlSerializer(type, new XmlRootAttribute(element) { Namespace = Messages });
                    Serializers.Add(element, serializer);
                }
                return serializer;
            }
        }

        void ServeSoap(HttpListenerContext context, string account)
        {
            var document = new XmlDocument();
            using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding))
            {
                document.Load(reader);
            }
            var header = document.DocumentElement[ "Header", Soap];
            var operation = document.DocumentElement["Body", Soap].ChildNodes.OfType<XmlElement>().First();

            // The impersonated mailbox, else the signed-in account's own.
            var impersonation = header == null ? null : header["ExchangeImpersonation", Types];
            string address = account;
            if (impersonation != null)
            {
                var sid = ((ExchangeImpersonationType)new XmlSerializer(typeof(ExchangeImpersonationType)).Deserialize(new XmlNodeReader(impersonation))).ConnectingSID.Item;
                address = sid is PrimarySmtpAddressType ? ((PrimarySmtpAddressType)sid).Value : ((PrincipalNameType)sid).Value;
            }
            Mailbox mailbox = null;
            if (address != null)
            {
                Store.Mailboxes.TryGetValue(address, out mailbox);
            }

            var name = operation.LocalName;
            var requestType = typeof(BaseRequestType).Assembly.GetType("ComEwsAdapter.ExchangeWebService." + name + "Type");
            var request = SerializerFor(requestType, name).Deserialize(new XmlNodeReader(operation));
            object response;
            lock (Store)
            {
                response = new Operations(Store, mailbox, this).Run(name, request);
            }

            var buffer = new MemoryStream();
            using (var writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("s", "Envelope", Soap);
                writer.WriteStartElement("s", "Body", Soap);
                SerializerFor(response.GetType(), name + "Response").Serialize(writer, response);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            Reply(context, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetString(buffer.ToArray()));
        }

        public byte[] Photo(string address, UserPhotoSizeType size)
        {
            string file;
            if (!Photos.TryGetValue(address ?? "", out file))
            {
                throw new PhotoNotFoundException();
            }
            int side = int.Parse(size.ToString().Substring(2).Split('x')[0]);
            using (var image = Image.FromFile(file))
            using (var scaled = new Bitmap(image, side, side))
            using (var output = new MemoryStream())
            {
                scaled.Save(output, ImageFormat.Png);
                return output.ToArray();
            }
        }
    }

    public sealed class PhotoNotFoundException : Exception
    {
    }
}

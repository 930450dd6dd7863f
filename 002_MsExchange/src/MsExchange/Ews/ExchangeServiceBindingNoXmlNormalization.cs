namespace MsExchange.Ews
{
    using System;
    using System.Net;
    using System.Web.Services.Protocols;
    using System.Xml;
    using ComEwsAdapter.ExchangeWebService;

    /// <summary>
    /// The binding every connection uses. It reads responses with XML normalization off, so text
    /// the server sends keeps its line ends, sends the bearer token of its OAuthTokenProvider when
    /// it has one, and names the anchor mailbox when there is one.
    /// </summary>
    internal class ExchangeServiceBindingNoXmlNormalization : ExchangeServiceBinding
    {
        public OAuthTokenProvider TokenProvider;

        public string AnchorMailbox;

        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest request = base.GetWebRequest(uri);

            if (this.TokenProvider != null)
            {
                // A token invalidated after a refused request, or never fetched, is fetched anew.
                if (!this.TokenProvider.IsTokenValid())
                {
                    this.TokenProvider.UpdateToken();
                }

                request.Headers.Add("Authorization", "Bearer " + this.TokenProvider.GetToken());
            }

            if (!String.IsNullOrEmpty(this.AnchorMailbox))
            {
                request.Headers.Add("X-AnchorMailbox", this.AnchorMailbox);
            }

            return request;
        }

        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
        {
            XmlReader reader = base.GetReaderForMessage(message, bufferSize);
            XmlTextReader textReader = reader as XmlTextReader;
            if (textReader != null)
            {
                textReader.Normalization = false;
            }

            return reader;
        }
    }
}

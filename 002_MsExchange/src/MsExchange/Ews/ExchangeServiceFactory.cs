using System;
using System.Net;
using System.Text;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
   /// <summary>
   /// Holds its own copy of the struct, so callers must read the configured state back through
   /// GetState. GetService checks the connection before it hands the service out; Dispose frees
   /// the binding when no service was handed out.
   /// </summary>
   internal class ExchangeServiceFactory : IDisposable
   {
      private ExchangeConnectionState State;

      private bool ServiceHandedOut;

      public ExchangeServiceFactory()
      {
         InitExchangeService();
      }

      /// <summary>
      /// Returns a copy of the state with every change made here so far.
      /// </summary>
      public ExchangeConnectionState GetState()
      {
         return State;
      }

      /// <summary>
      /// Must run before the other setters, which all dereference State.Service.
      /// </summary>
      public void InitExchangeService()
      {
         State.Service = new ExchangeServiceBindingNoXmlNormalization();
         State.Service.RequestEncoding = Encoding.Unicode;

         State.Service.UploadItemsCompleted +=
            new ComEwsAdapter.ExchangeWebService.UploadItemsCompletedEventHandler(
               MailsUploadJob.OnUploadItemsCompleted);
      }

      public void SpecifyRequestVersion(ExchangeVersionType version)
      {
         State.Service.RequestServerVersionValue = new ComEwsAdapter.ExchangeWebService.RequestServerVersion();
         State.Service.RequestServerVersionValue.Version = version;
      }

      public void SetUrl(String url)
      {
         if (String.IsNullOrEmpty(url))
         {
            throw new ErrorException(ErrorCode.EWS_URL_NOT_PROVIDED);
         }

         State.Service.Url = url;
      }

      public void SetUser(NetworkCredential user)
      {
         State.Service.Credentials = user;
      }

      public void SetOAuthTokenProvider(OAuthTokenProvider tokenProvider)
      {
         State.Service.TokenProvider = tokenProvider;
      }

      public void SetRootObject(RootObject root)
      {
         State.Root = RootObjectServicesProvider.Create(root);
         // Impersonation comes from the wrapped root, so the root must be set before any request
         // that should act as that mailbox.
         State.Service.ExchangeImpersonation = State.Root.GetExchangeImpersonation();
         State.Service.AnchorMailbox = State.Root.GetAnchorSmtpAddress();
      }

      public void RetrieveDistinguishedFolderIds(IExchangeServicePoint servicePoint)
      {
         // Needs Service to be configured first, because the service point sends through it.
         State.DistinguishedFolderIds = Utils.GetSupportedDistinguishedFolderIds(servicePoint);
      }

      public ExchangeService GetService()
      {
         var servicePoint = new ExchangeServicePoint(State.Service, State.Service.TokenProvider);
         ExchangeConnectionEngine.CheckConnection(servicePoint, State.Root);
         RetrieveDistinguishedFolderIds(servicePoint);

         ServiceHandedOut = true;
         return new ExchangeService(servicePoint, State.Root, State.DistinguishedFolderIds);
      }

      public void Dispose()
      {
         if (!ServiceHandedOut)
         {
            State.Service.Dispose();
         }
      }
   }
}

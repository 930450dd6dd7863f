using System;
using System.Net;
using System.Text;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
   /// <summary>
   /// Holds its own copy of the struct, so callers must read the configured state back through
   /// GetState.
   /// </summary>
   internal class ExchangeConnectionStateConfigurer
   {
      private ExchangeConnectionState State;

      public ExchangeConnectionStateConfigurer(ExchangeConnectionState state)
      {
         State = state;
      }

      /// <summary>
      /// Returns the copy with every change made here. The original passed to the constructor never
      /// sees the new Service, Root or folder ids.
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

      public void SetCasHost(String casHost)
      {
         if (String.IsNullOrEmpty(casHost))
         {
            throw new ErrorException(ErrorCode.CAS_ADDRESS_NOT_PROVIDED);
         }

         State.Service.Url = "https://" + casHost + "/EWS/Exchange.asmx";
      }

      public void SetUser(NetworkCredential user)
      {
         State.Service.Credentials = user;
      }

      public void SetRootObject(RootObject root)
      {
         State.Root = RootObjectServicesProvider.Create(root);
         // Impersonation comes from the wrapped root, so the root must be set before any request
         // that should act as that mailbox.
         State.Service.ExchangeImpersonation = State.Root.GetExchangeImpersonation();
      }

      public void RetrieveDistinguishedFolderIds()
      {
         // Needs Service to be configured first, because it passes the whole state along.
         State.DistinguishedFolderIds = Utils.GetSupportedDistinguishedFolderIds(State);
      }
   }
}

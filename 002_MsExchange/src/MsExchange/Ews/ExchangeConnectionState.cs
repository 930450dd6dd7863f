/*
 * Bundles the EWS binding, the root-object services and the distinguished folder ID map into one
 * value-type connection state.
 */
using System.Collections.Generic;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
   internal struct ExchangeConnectionState
   {
      public ExchangeServiceBindingNoXmlNormalization Service;
      public RootObjectServicesProvider Root;
      public IDictionary<string, DistinguishedFolderIdNameType> DistinguishedFolderIds;
   };
}

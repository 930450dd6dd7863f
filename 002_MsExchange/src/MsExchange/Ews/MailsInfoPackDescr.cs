/*
 * Holds one page of mail items from a MailsPackEnumerator, along with their entry IDs and a
 * cursor. Because this is a struct, the cursor moves only in the copy the methods are called on.
 */
using System.Collections.Generic;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
   internal struct MailsInfoPackDescr
   {
      public MailsPackEnumerator Enumerator;
      public ItemType[] MailsInfo;
      public IDictionary<string, string> EntryIds;
      public int CurrentPosition;

      public bool IsDataAvailable()
      {
         return (MailsInfo != null) && (MailsInfo.Length != 0);
      }

      public ItemType GetCurrentMailInfo()
      {
         return MailsInfo[CurrentPosition];
      }

      public bool MoveToNextMail()
      {
         // The cursor is pre-incremented: with three items, three calls return true, true, false.
         return (++CurrentPosition) < MailsInfo.Length;
      }

      public void UpdateMailsInfo(ExchangeConnectionState connectionState)
      {
         if (Enumerator.IsValid())
         {
            MailsInfo = Enumerator.GetValue();
            EntryIds = ExchangeConnectionEngine.RetrieveEntryIds(connectionState, MailsInfo);
         }
         else
         {
            MailsInfo = null;
            EntryIds = null;
         }
         // The cursor is reset in both branches, and GetCurrentMailInfo is valid only while
         // IsDataAvailable is true.
         CurrentPosition = 0;
      }
   }
}

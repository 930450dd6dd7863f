/*
 * Looks up a mail's metadata by its entry ID inside one folder that is found by path at
 * construction. Each FindMetadata call fetches that folder ID-only, converts its EWS ID to an
 * entry ID, uses that with the mail entry ID to get the mail's EWS ID, then fetches the mail, so
 * every lookup makes four service calls.
 */
using System;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
   // It queries for EWS IDs each time when invoked. 
   sealed class MailMetadataFinder
   {
      /// <summary>
      /// Holds a copy of the struct's fields as they were when passed in, so fields set later on
      /// the caller's copy are not seen here.
      /// </summary>
      private readonly ExchangeConnectionState ConnectionState;
      private readonly BaseFolderIdType ParentFolderId;

      public MailMetadataFinder(
         string[] parentFolderPath,
         ExchangeConnectionState connectionState)
      {
         ConnectionState = connectionState;
         ParentFolderId = Utils.FindFolder(ConnectionState, parentFolderPath);
      }

      public MailMetadata FindMetadata(String mailEntryId)
      {
         String mailEwsId = String.Empty;
         if (!FindEwsId(mailEntryId, out mailEwsId))
         {
            // When no EWS ID maps to the entry ID, the result is an empty metadata object instead
            // of an exception.
            return new MailMetadata();
         }

         ItemType mail = GetMail(mailEwsId);
         return Utils.ExtractMetadata(mail, mailEntryId);
      }

      private bool FindEwsId(String mailEntryId, out String mailEwsId)
      {
         mailEwsId = String.Empty;
         var mail = new Mail();
         mail.Id = mailEntryId;
         // The ID conversion is scoped by the parent folder's entry ID, which is fetched again on
         // every call.
         mail.ParentFolderEntryId = GetParentFolderEntryId();
         var mails = ExchangeConnectionEngine.RetrieveEwsIds(
            ConnectionState,
            new Mail[] { mail });
         return mails.TryGetValue(mail.Id, out mailEwsId);
      }

      private String GetParentFolderEntryId()
      {
         String entryId = String.Empty;
         BaseFolderType parentFolder = GetParentFolder();
         var folders = ExchangeConnectionEngine.RetrieveEntryIds(
            ConnectionState,
            new BaseFolderType[] { parentFolder });
         // The returned map is keyed by the folder's EWS ID and yields its entry ID.
         if (!folders.TryGetValue(parentFolder.FolderId.Id, out entryId))
         {
            throw new IndexOutOfRangeException("No folder entryID for given ewsID");
         }
         return entryId;
      }

      private BaseFolderType GetParentFolder()
      {
         var folder = ExchangeConnectionEngine.GetFolders(
            ConnectionState,
            new BaseFolderIdType[] { ParentFolderId },
            new FolderResponseShapeType()
            {
               BaseShape = DefaultShapeNamesType.IdOnly
            });
         // Only one ID was requested, so any result other than exactly one non-null folder counts
         // as not found.
         if (folder == null || folder.Length != 1 || folder[0] == null)
         {
            throw new Exception("Can't find folder by ID.");
         }
         return folder[0];
      }

      private ItemType GetMail(String mailEwsId)
      {
         var item = ExchangeConnectionEngine.GetItems(
            ConnectionState,
            new BaseItemIdType[] { new ItemIdType() { Id = mailEwsId } },
            Utils.GetDateRequestForMailMetadata());
         if (item == null || item.Length != 1 || item[0] == null)
         {
            throw new Exception("Can't find mail by ID.");
         }
         return item[0];
      }
   }
}

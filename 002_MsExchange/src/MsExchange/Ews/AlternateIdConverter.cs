/*
 * Turns mail, item and folder references into EWS alternate-id objects for one of two target
 * stores, and turns them back into a bare id string. The abstract converter declares one From
 * overload per source shape, plus ToId. The mailbox variant tags every id with a fixed SMTP
 * mailbox. The public-folder variant needs no mailbox and pairs each item id with its parent
 * folder id. A caller uses one converter instance in both directions, so ToId expects an object
 * built by that same converter's From.
 */
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    public abstract class AlternateIdConverter
    {
        public abstract AlternateIdBaseType From(Mail source);
        public abstract AlternateIdBaseType From(ItemType source);
        public abstract AlternateIdBaseType From(ItemIdHolder source);
        public abstract AlternateIdBaseType From(BaseFolderType source);
        public abstract AlternateIdBaseType From(FolderIdType source);
        public abstract string ToId(AlternateIdBaseType source);
    }

    internal sealed class MailboxAlternateIdConverter : AlternateIdConverter
    {
        /// <summary>
        /// Stamped into the Mailbox of every id this converter builds; it is set once, in the
        /// constructor.
        /// </summary>
        private readonly string SmtpAddress;

        public MailboxAlternateIdConverter(string smtpAddress)
        {
            SmtpAddress = smtpAddress;
        }

        public override AlternateIdBaseType From(Mail source)
        {
            // Mail ids are sent as hex entry ids, while every other overload in this converter
            // uses the EWS id format.
            return new AlternateIdType() { Format = IdFormatType.HexEntryId, Mailbox = SmtpAddress, Id = source.Id };
        }

        public override AlternateIdBaseType From(ItemType source)
        {
            return new AlternateIdType() { Format = IdFormatType.EwsId, Mailbox = SmtpAddress, Id = source.ItemId.Id };
        }

        public override AlternateIdBaseType From(ItemIdHolder source)
        {
            return new AlternateIdType() { Format = IdFormatType.EwsId, Mailbox = SmtpAddress, Id = source.Id.Id };
        }

        public override AlternateIdBaseType From(BaseFolderType source)
        {
            return new AlternateIdType() { Format = IdFormatType.EwsId, Mailbox = SmtpAddress, Id = source.FolderId.Id };
        }

        public override AlternateIdBaseType From(FolderIdType source)
        {
            return new AlternateIdType() { Format = IdFormatType.EwsId, Mailbox = SmtpAddress, Id = source.Id };
        }

        /// <summary>
        /// Only the Id is read back, so the Format and Mailbox chosen in From are dropped; the
        /// source is expected to be an AlternateIdType.
        /// </summary>
        public override string ToId(AlternateIdBaseType source)
        {
            AlternateIdType alternateId = source as AlternateIdType;

            return alternateId.Id;
        }
    }

    internal sealed class PublicFolderRootAlternateIdConverter : AlternateIdConverter
    {
        public override AlternateIdBaseType From(Mail source)
        {
            // Public-folder item ids also carry the parent folder id; for Mail this is the parent
            // folder's entry id, which matches the hex format.
            return new AlternatePublicFolderItemIdType() { Format = IdFormatType.HexEntryId, FolderId = source.ParentFolderEntryId, ItemId = source.Id };
        }

        public override AlternateIdBaseType From(ItemType source)
        {
            return new AlternatePublicFolderItemIdType() { Format = IdFormatType.EwsId, FolderId = source.ParentFolderId.Id, ItemId = source.ItemId.Id };
        }

        public override AlternateIdBaseType From(ItemIdHolder source)
        {
            // This cast throws InvalidCastException if ParentFolderId holds any other id type.
            FolderIdType parentFolderId = (FolderIdType)source.ParentFolderId;

            return new AlternatePublicFolderItemIdType() { Format = IdFormatType.EwsId, FolderId = parentFolderId.Id, ItemId = source.Id.Id };
        }

        public override AlternateIdBaseType From(BaseFolderType source)
        {
            return new AlternatePublicFolderIdType() { Format = IdFormatType.EwsId, FolderId = source.FolderId.Id };
        }

        public override AlternateIdBaseType From(FolderIdType source)
        {
            return new AlternatePublicFolderIdType() { Format = IdFormatType.EwsId, FolderId = source.Id };
        }

        public override string ToId(AlternateIdBaseType source)
        {
            // Item ids are tried first and anything else is read as a folder id, so both shapes
            // built by From map back to their item or folder id string.
            AlternatePublicFolderItemIdType itemId = source as AlternatePublicFolderItemIdType;
            if (itemId != null)
            {
                return itemId.ItemId;
            }

            AlternatePublicFolderIdType folderId = source as AlternatePublicFolderIdType;

            return folderId.FolderId;
        }
    }
}

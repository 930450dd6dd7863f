/*
 * Adapters that let generic code treat Mail, BaseFolderType, ItemType, ItemIdHolder and
 * FolderIdType alike. Each From forwards to the AlternateIdConverter overload for its source type,
 * and each ToId reads that source's own id string. Overloads are resolved at compile time, so
 * these classes supply the concrete static type that a generic caller lacks.
 */
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    internal class MailIdTraits : SourceIdTraitsBase<Mail>
    {
        public AlternateIdBaseType From(AlternateIdConverter converter, Mail source)
        {
            return converter.From(source);
        }

        /// <summary>
        /// Returns the raw Mail id with no format conversion; the mailbox converter sends this same
        /// string as a hex entry id.
        /// </summary>
        public string ToId(Mail source)
        {
            return source.Id;
        }
    }

    internal class BaseFolderTypeIdTraits : SourceIdTraitsBase<BaseFolderType>
    {
        public AlternateIdBaseType From(AlternateIdConverter converter, BaseFolderType source)
        {
            return converter.From(source);
        }

        public string ToId(BaseFolderType source)
        {
            return source.FolderId.Id;
        }
    }

    internal class ItemTypeIdTraits : SourceIdTraitsBase<ItemType>
    {
        public AlternateIdBaseType From(AlternateIdConverter converter, ItemType source)
        {
            return converter.From(source);
        }

        public string ToId(ItemType source)
        {
            return source.ItemId.Id;
        }
    }

    internal class ItemIdHolderTraits : SourceIdTraitsBase<ItemIdHolder>
    {
        public AlternateIdBaseType From(AlternateIdConverter converter, ItemIdHolder source)
        {
            return converter.From(source);
        }

        public string ToId(ItemIdHolder source)
        {
            // The id sits one level deeper here: Id is an id object, and its Id is the string.
            return source.Id.Id;
        }
    }

    internal class FolderIdTraits : SourceIdTraitsBase<FolderIdType>
    {
        public AlternateIdBaseType From(AlternateIdConverter converter, FolderIdType source)
        {
            return converter.From(source);
        }

        public string ToId(FolderIdType source)
        {
            return source.Id;
        }
    }
}

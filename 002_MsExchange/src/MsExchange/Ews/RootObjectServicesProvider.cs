/*
 * Chooses, from a RootObject's type, a provider of the EWS settings for requests against one root:
 * the impersonation header, an id converter, whether statistics are supported, the distinguished
 * root folder, the response shape for item-id requests and the anchor SMTP address. Three mailbox
 * variants share MailboxBaseServicesProvider and differ only in their root folder, while the
 * public folder provider sends no impersonation, has no anchor address and reports no statistics
 * support.
 */
namespace MsExchange.Ews
{
    using System;

    using ComEwsAdapter.ExchangeWebService;

    public abstract class RootObjectServicesProvider
    {
        public abstract ExchangeImpersonationType GetExchangeImpersonation();
        public abstract AlternateIdConverter GetIdConverter();
        public abstract bool IsStatisticsSupported();
        public abstract DistinguishedFolderIdNameType GetRootFolderId();
        public abstract ItemResponseShapeType GetResponseShapeForItemIdRequest();
        public abstract string GetAnchorSmtpAddress();

        /// <summary>
        /// Mailbox roots pass IdType, Id and PrimarySmtpAddress through unchanged; any root type
        /// outside the four cases throws ArgumentException naming the type.
        /// </summary>
        public static RootObjectServicesProvider Create(
            RootObject root)
        {
            switch (root.Type)
            {
                case RootType.MAILBOX:
                    return new MailboxServicesProvider(
                        root.IdType,
                        root.Id,
                        root.PrimarySmtpAddress);

                case RootType.MAILBOX_RECOVERABLE_ITEMS:                    
                    return new MailboxRecoverableItemsServicesProvider(
                        root.IdType,
                        root.Id,
                        root.PrimarySmtpAddress);

                case RootType.MAILBOX_ARCHIVE:
                    return new MailboxArchiveServicesProvider(
                        root.IdType,
                        root.Id,
                        root.PrimarySmtpAddress);

                case RootType.PUBLIC_FOLDER_ROOT:
                    return new PublicFolderRootServicesProvider();

                default:
                    throw new ArgumentException(root.Type + " is not supported");
            }
        }
    }

    /// <summary>
    /// Holds the mailbox identity that every mailbox root variant uses for impersonation, id
    /// conversion and anchoring.
    /// </summary>
    internal abstract class MailboxBaseServicesProvider : RootObjectServicesProvider
    {
        private readonly RootIdType IdType;
        private readonly string Id;
        private readonly string PrimarySmtpAddress;

        public MailboxBaseServicesProvider(
            RootIdType idType,
            String id,
            String primarySmtpAddress)
        {
            // A null or empty id is rejected at construction. An empty primary address falls back
            // to the id, so a root given only an id uses that same value for the converter and the
            // anchor.
            if (String.IsNullOrEmpty(id))
            {
                throw new ErrorException(ErrorCode.MAILBOX_SMTP_PRIMARY_ADDRESS_NOT_PROVIDED);
            }

            this.IdType = idType;
            this.Id = id;
            this.PrimarySmtpAddress = 
                String.IsNullOrEmpty(primarySmtpAddress) ? this.Id : primarySmtpAddress;
        }

        public override ExchangeImpersonationType GetExchangeImpersonation()
        {
            // A self connection sends no impersonation header and acts as the connected account.
            if (this.IdType == RootIdType.SELF_CONNECTION)
            {
                return null;
            }

            ExchangeImpersonationType exchangeImpersonation =
                new ExchangeImpersonationType();
            exchangeImpersonation.ConnectingSID = new ConnectingSIDType();
            // An IdType other than primary SMTP address or user principal name is accepted by the
            // constructor but throws NotSupportedException here, only when impersonation is first
            // requested.
            exchangeImpersonation.ConnectingSID.Item = GetItemChoiceType(this.Id);

            return exchangeImpersonation;
        }

        public override AlternateIdConverter GetIdConverter()
        {
            return new MailboxAlternateIdConverter(this.PrimarySmtpAddress);
        }

        public override bool IsStatisticsSupported()
        {
            return true;
        }

        /// <summary>
        /// Mailbox folder listings return only item ids; the public folder variant also asks for
        /// the parent folder id.
        /// </summary>
        public override ItemResponseShapeType GetResponseShapeForItemIdRequest()
        {
            return new ItemResponseShapeType()
            {
                BaseShape = DefaultShapeNamesType.IdOnly
            };
        }

        public override String GetAnchorSmtpAddress()
        {
            // An empty anchor goes with the missing impersonation header for self connections;
            // otherwise the primary address, or the id fallback, anchors the request.
            if (this.IdType == RootIdType.SELF_CONNECTION)
            {
                return String.Empty;
            }
            
            return this.PrimarySmtpAddress;
        }
        
        /// <summary>
        /// Builds the ConnectingSID choice object matching IdType, wrapping the id as either an
        /// SMTP address or a principal name.
        /// </summary>
        private object GetItemChoiceType(String id)
        {
            switch (this.IdType)
            {
                case RootIdType.PRIMARY_SMTP_ADDRESS:
                    return new PrimarySmtpAddressType()
                    {
                        Value = id,
                    };

                case RootIdType.USER_PRINCIPAL_NAME:
                    return new PrincipalNameType()
                    {
                        Value = id
                    };

                default:
                    throw new NotSupportedException(this.IdType + " is not supported");
            }
        }
    }

    internal sealed class MailboxServicesProvider : MailboxBaseServicesProvider
    {
        public MailboxServicesProvider(
            RootIdType idType,
            String id,
            String primarySmtpAddress)
            : base(idType, id, primarySmtpAddress)
        {
        }

        /// <summary>
        /// Each mailbox variant differs only in this folder: the normal message root, the
        /// recoverable-items root or the archive root.
        /// </summary>
        public override DistinguishedFolderIdNameType GetRootFolderId()
        {
            return DistinguishedFolderIdNameType.msgfolderroot;
        }
    }

    internal sealed class MailboxRecoverableItemsServicesProvider : MailboxBaseServicesProvider
    {
        public MailboxRecoverableItemsServicesProvider(
            RootIdType idType,
            String id,
            String primarySmtpAddress)
            : base(idType, id, primarySmtpAddress)
        {
        }

        public override DistinguishedFolderIdNameType GetRootFolderId()
        {
            return DistinguishedFolderIdNameType.recoverableitemsroot;
        }
    }

    internal sealed class MailboxArchiveServicesProvider : MailboxBaseServicesProvider
    {
        public MailboxArchiveServicesProvider(
            RootIdType idType,
            String id,
            String primarySmtpAddress)
            : base(idType, id, primarySmtpAddress)
        {
        }

        public override DistinguishedFolderIdNameType GetRootFolderId()
        {
            return DistinguishedFolderIdNameType.archivemsgfolderroot;
        }
    }

    internal sealed class PublicFolderRootServicesProvider : RootObjectServicesProvider
    {
        public PublicFolderRootServicesProvider()
        {      
        }

        /// <summary>
        /// Public folders are reached without impersonating any mailbox, so no header is built.
        /// </summary>
        public override ExchangeImpersonationType GetExchangeImpersonation()
        {
            return null;
        }

        public override AlternateIdConverter GetIdConverter()
        {
            return new PublicFolderRootAlternateIdConverter();
        }

        public override bool IsStatisticsSupported()
        {
            return false;
        }

        public override DistinguishedFolderIdNameType GetRootFolderId()
        {
            return DistinguishedFolderIdNameType.publicfoldersroot;
        }

        /** 
        * The EWS responses to queries for a public folder's immediate children 
        * never include the folders' parent folder id, so we must explicitly request it or the 
        * responses will only contain ids for the child folders.
        */
        public override ItemResponseShapeType GetResponseShapeForItemIdRequest()
        {
            return new ItemResponseShapeType()
            {
                BaseShape = DefaultShapeNamesType.IdOnly,
                AdditionalProperties = new BasePathToElementType[] 
                {
                    new PathToUnindexedFieldType()
                    {
                        FieldURI = UnindexedFieldURIType.itemParentFolderId
                    }
                }
            };
        }
        
        /// <summary>
        /// Always empty, because no mailbox identity is held for this root.
        /// </summary>
        public override String GetAnchorSmtpAddress()
        {
            return String.Empty;
        }
    }
}

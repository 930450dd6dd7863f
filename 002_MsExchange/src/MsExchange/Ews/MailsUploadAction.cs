/*
 * Turns Mail objects into EWS UploadItem requests in one of two modes chosen by Create. CREATE
 * always makes new items, while CREATE_OR_UPDATE targets existing items located by entry id. Apply
 * converts every mail with the mode's ToUploadItem and starts one asynchronous MailsUploadJob
 * throttled by the given limiter. UploadItem sends a single mail synchronously. The subclasses
 * differ only in the CreateAction and ItemId they set.
 */
using System;
using System.Collections.Generic;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    internal abstract class MailsUploadAction
    {
        private readonly ExchangeService Service;
        private readonly Mail[] MailsToUpload;

        public static MailsUploadAction Create(ExchangeService service, Mail[] mailsToUpload, MailsUploadMode mode)
        {
            switch (mode)
            {
                case MailsUploadMode.CREATE:            return new MailsCreateAction(service, mailsToUpload);
                case MailsUploadMode.CREATE_OR_UPDATE:  return new MailsCreateOrUpdateAction(service, mailsToUpload);
                // Any other mode value is rejected with ArgumentException.
                default: throw new ArgumentException(mode.ToString() + " is not supported");
            }
        }

        public IMailsUploadJob Apply(RequestRateLimiter mailsUploadRateLimiter)
        {
            // All conversion happens before the job starts. In update mode, a mail with an unknown
            // entry id throws here and no job is created.
            UploadItemType[] uploadItems = Array.ConvertAll<Mail, UploadItemType>(MailsToUpload, ToUploadItem);
            MailsUploadJob uploadJob = new MailsUploadJob(Service.Service, uploadItems, mailsUploadRateLimiter);
            uploadJob.Run();
            return uploadJob;
        }

        public UploadItemsResponseType UploadItem(Mail mailToUpload)
        {
            UploadItemType uploadItemType = ToUploadItem(mailToUpload);
            // Synchronous call outside the rate limiter and the job machinery; the raw response is
            // returned to the caller.
            return Service.Service.UploadItems(new UploadItemsType() { Items = new UploadItemType[] { uploadItemType } });
        }

        protected MailsUploadAction(ExchangeService service, Mail[] mailsToUpload) { Service = service; MailsToUpload = mailsToUpload; }

        protected UploadItemType CreateUploadItem(Mail mail)
        {
            return new UploadItemType()
            {
                Data = mail.Data, IsAssociatedSpecified = false,
                ParentFolderId = Utils.ToFolderId(mail.ParentFolderEwsId)
            };
        }

        protected ExchangeService GetService() { return Service; }

        protected Mail[] GetMailsToUpload() { return MailsToUpload; }

        protected abstract UploadItemType ToUploadItem(Mail mail);
    }

    internal sealed class MailsCreateAction : MailsUploadAction
    {
        public MailsCreateAction(ExchangeService service, Mail[] mailsToUpload) : base(service, mailsToUpload) { }
        protected override UploadItemType ToUploadItem(Mail mail)
        {
            UploadItemType toUpload = CreateUploadItem(mail);
            toUpload.CreateAction = CreateActionType.CreateNew;
            return toUpload;
        }
    }

    internal sealed class MailsCreateOrUpdateAction : MailsUploadAction
    {
        private readonly IDictionary<string, string> MailsEntryIdToEwsId;

        public MailsCreateOrUpdateAction(ExchangeService service, Mail[] mailsToUpload) : base(service, mailsToUpload)
        { MailsEntryIdToEwsId = ExchangeConnectionEngine.RetrieveEwsIds(service, mailsToUpload); }

        protected override UploadItemType ToUploadItem(Mail mail)
        {
            UploadItemType toUpload = CreateUploadItem(mail);
            toUpload.CreateAction = CreateActionType.UpdateOrCreate;
            toUpload.ItemId = GetEwsId(mail);
            return toUpload;
        }

        private ItemIdType GetEwsId(Mail mail)
        {
            string ewsId;
            bool mailFound = MailsEntryIdToEwsId.TryGetValue(mail.Id, out ewsId);
            // The error carries the entry id that had no EWS id.
            if (!mailFound) { throw new ErrorException(ErrorCode.NO_MAIL_WITH_GIVEN_ENTRY_ID, mail.Id); }
            return new ItemIdType() { Id = ewsId };
        }
    }
}

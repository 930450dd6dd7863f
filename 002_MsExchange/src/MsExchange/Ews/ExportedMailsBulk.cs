/*
 * Read-only view over the results of one export request: it returns the requested EWS ids and, for
 * each id, the exported raw item data. Failures come back as IError values. GetMailDataImpl
 * throws, and GetMailData converts the exception into an IError.
 */
using System;
using System.Collections.Generic;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    internal sealed class  ExportedMailsBulk : IExportedMailsBulk
    {
        public ExportedMailsBulk(string[] mailEwsIds, Dictionary<string, ExportItemsResponseMessageType> mailsBulk)
        {
            MailEwsIds = mailEwsIds;
            this.MailsBulk = mailsBulk;
        }

        #region Implementation of IExportedMailsBulk

        public IError GetContent(out string[] mailEwsIds)
        {
            mailEwsIds = MailEwsIds;

            return ErrorException.Success();
        }

        public IError GetMailData(string mailEwsId, out byte[] mailData)
        {
            mailData = null;
            try
            {
                mailData = GetMailDataImpl(mailEwsId);

                return ErrorException.Success();
            }
            catch (Exception ex)
            {
                return Utils.HandleException(ex);
            }
        }

        private byte[] GetMailDataImpl(string mailEwsId)
        {
            // An id absent from the bulk, such as one that was never requested, gives
            // NO_MAIL_DATA_WITH_GIVEN_EWS_ID instead of a KeyNotFoundException.
            if (!MailsBulk.ContainsKey(mailEwsId))
            {
                throw new ErrorException(ErrorCode.NO_MAIL_DATA_WITH_GIVEN_EWS_ID, mailEwsId);
            }

            ExportItemsResponseMessageType response = MailsBulk[mailEwsId];

            // A stored per-item error response is raised here, so one failed item fails only its
            // own lookup.
            Utils.ThrowIfResponseError(response);

            return response.Data;
        }

        #endregion


        string[] MailEwsIds;
        Dictionary<string, ExportItemsResponseMessageType> MailsBulk;
    }
}

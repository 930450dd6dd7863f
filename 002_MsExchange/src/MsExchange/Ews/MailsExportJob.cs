/*
 * Export job that asks EWS to export a list of items and collects one response message per
 * requested id. Run builds the request from the pending ids. When the service reports back,
 * HandleResponse pairs responses with ids by position and stores each one, keeping as pending only
 * the failed ids that the filter marks retryable. GetResult waits for completion and returns the
 * dictionary. Wait, service and parsing failures are recorded in the status that GetStatus
 * reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    internal sealed class MailsExportJob: BasicAsyncJob
    {
        #region Initialize

        public MailsExportJob(IExchangeServicePoint service, string[] mailEwsIds)
            : base(service)
        {
            ItemsToExport = mailEwsIds;
        }


        /// <summary>
        /// Ids still to be exported; after each response this is replaced by the retryable subset,
        /// so any request built afterwards covers only those ids.
        /// </summary>
        string[] ItemsToExport;

        #endregion

        private ExportItemsType GetExportRequest()
        {
            ExportItemsType exportRequest = new ExportItemsType()
            {
                ItemIds = Array.ConvertAll
                (
                    ItemsToExport,
                    delegate(string ewsId)
                    {
                        return new ItemIdType() { Id = ewsId };
                    }
                )
            };

            return exportRequest;
        }

        #region IBasicAsyncJob members

        /// <summary>
        /// The request is rebuilt from ItemsToExport on each call, so it reflects the ids pending
        /// at that moment.
        /// </summary>
        public override void Run(AsyncJob job)
        {
            ExportItemsType exportRequest = GetExportRequest();

            Service.ExportItemsAsync(exportRequest, job);
        }

        public Dictionary<string, ExportItemsResponseMessageType> GetResult(int timeout)
        {
            Exception waitResult = SafeWaitForResult(timeout);
            if (waitResult != null)
            {
                // A wait failure, such as the timeout error, replaces Status; the dictionary
                // collected so far is still returned.
                Status = Utils.HandleException(waitResult);
            }
 
            return MailsBulk;
        }

        public IError GetStatus()
        {
            return Status;
        }

        #endregion

        #region Overrides of AsyncJob

        public override void HandleCanceled()
        {
            // Cancellation records nothing, leaving Status and the collected responses unchanged.
            return;
        }

        public override void HandleError(Exception exception)
        {
            Status = Utils.HandleException(exception);
        }

        public override bool HandleResponse(ComEwsAdapter.ExchangeWebService.BaseResponseMessageType message, AsyncJob.ResponseCodeFilter isPackageRetryError)
        {
            ComEwsAdapter.ExchangeWebService.ExportItemsResponseType exportResult = message as ComEwsAdapter.ExchangeWebService.ExportItemsResponseType;

            ResponseMessageType[] itemResponses = exportResult.ResponseMessages.Items;
            ItemsToExport = RetrieveResult(itemResponses, ItemsToExport, isPackageRetryError);

            // True means no id is left to retry; for example, 5 ids with 2 retryable failures
            // leave 2 ids in ItemsToExport and return false.
            return ItemsToExport.Length == 0;
        }

        private string[] RetrieveResult(ResponseMessageType[] itemResponses, string[] items, AsyncJob.ResponseCodeFilter isPackageRetryError)
        {
            List<string> serverBusyEwsIds = new List<string>();

            try
            {
                for (int index = 0; index < itemResponses.Length; index++)
                {
                    // Responses are matched to ids by index, so this relies on the messages
                    // arriving in request order.
                    string ewsId = items[index];

                    ExportItemsResponseMessageType responseMessage = itemResponses[index] as ExportItemsResponseMessageType;

                    // Every response, failed or not, is stored so that GetMailData can later
                    // report each item's own error.
                    MailsBulk[ewsId] = responseMessage;

                    if (responseMessage.ResponseClass != ResponseClassType.Success)
                    {
                        if (isPackageRetryError(responseMessage.ResponseCode))
                        {
                            serverBusyEwsIds.Add(ewsId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part way through keeps the responses stored so far and returns only
                // the retryable ids found before it.
                Status = Utils.HandleException(ex);
            }

            return serverBusyEwsIds.ToArray();
        }

        #endregion


        /// <summary>
        /// Filled in place across responses; GetResult returns this same instance, and
        /// ExportedMailsBulk reads from it.
        /// </summary>
        Dictionary<string, ExportItemsResponseMessageType> MailsBulk = new Dictionary<string, ExportItemsResponseMessageType>();

        IError Status = ErrorException.Success();
    }
}

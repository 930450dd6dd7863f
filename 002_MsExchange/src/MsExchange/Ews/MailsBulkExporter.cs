/*
 * Owns one export job for a fixed list of EWS item ids. The constructor starts the job at once,
 * WaitForData blocks once for its result, GetData wraps that result for reading, and Dispose
 * cancels and releases the job. WaitForData must be called before GetData.
 */
using System;
using System.Collections.Generic;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    internal sealed class MailsBulkExporter : IDisposable
    {
        #region Initialize

        public MailsBulkExporter(string[] mailEwsIds, ExchangeService service)
        {
            RequestedMailEwsIds = mailEwsIds;

            RequestJob = new MailsExportJob(service.Service, RequestedMailEwsIds);
            RequestJob.Run();
        }

        ~MailsBulkExporter()
        {
            Dispose(false);
        }

        #endregion

        #region IMailsBulkExporter members

        public IError WaitForData(int timeout)
        {
            if (MailsBulk == null)
            {
                // GetResult returns the job's dictionary even after a timeout, so MailsBulk
                // becomes non-null on the first call. Later calls then return Success without
                // rechecking the job status.
                MailsBulk = RequestJob.GetResult(timeout);

                return RequestJob.GetStatus();
            }

            return ErrorException.Success();
        }

        public IExportedMailsBulk GetData()
        {
            if (MailsBulk == null)
            {
                throw new InvalidOperationException("WaitForData must be called before GetData");
            }

            return new ExportedMailsBulk(RequestedMailEwsIds, MailsBulk);
        }

        #endregion


        string[] RequestedMailEwsIds;

        MailsExportJob RequestJob;
        Dictionary<string, ExportItemsResponseMessageType> MailsBulk;

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool managed)
        {
            if (managed)
            {
                // Cancelling first stops a running request, and disposing then closes the
                // completion semaphore. The finalizer path skips both steps.
                RequestJob.Cancel();
                RequestJob.Dispose();
            }
        }

        #endregion
    }
}

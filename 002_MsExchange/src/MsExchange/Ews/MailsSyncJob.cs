/*
 * Runs one asynchronous SyncFolderItems request and keeps either its first response message or the
 * error that ended it. Run starts the call. WaitForFinish blocks and returns the wait exception,
 * the cancel or service error, or null. After that, GetResult gives the response message.
 */
using System;

namespace MsExchange.Ews
{
    internal sealed class MailsSyncJob : BasicAsyncJob
    {
        public MailsSyncJob(IExchangeServicePoint service, ComEwsAdapter.ExchangeWebService.SyncFolderItemsType request)
            : base(service)
        {
            Request = request;
        }

        public override void Run(AsyncJob job)
        {
            Service.SyncFolderItemsAsync(Request, job);
        }

        public ComEwsAdapter.ExchangeWebService.SyncFolderItemsResponseMessageType GetResult()
        {
            return Result;
        }

        public Exception WaitForFinish(int timeout)
        {
            Exception waitResult = SafeWaitForResult(timeout);
            if (waitResult != null)
            {
                return waitResult;
            }

            // Error stays null after a normal response, so null here means Result holds the
            // outcome.
            return Error;
        }

        #region Implementation of AsyncJob

        public override void HandleCanceled()
        {
            // Cancellation is turned into an error so that WaitForFinish reports it like any other
            // failure.
            Error = new Exception("Mails synchronization job has been canceled");
        }

        public override void HandleError(Exception exception)
        {
            Error = exception;
        }

        public override bool HandleResponse(ComEwsAdapter.ExchangeWebService.BaseResponseMessageType message, AsyncJob.ResponseCodeFilter filter)
        {
            // Only the first response message is kept; returning true signals that nothing is left
            // to retry.
            Result = message.ResponseMessages.Items[0] as ComEwsAdapter.ExchangeWebService.SyncFolderItemsResponseMessageType;

            return true;
        }

        #endregion


        ComEwsAdapter.ExchangeWebService.SyncFolderItemsResponseMessageType Result;
        ComEwsAdapter.ExchangeWebService.SyncFolderItemsType Request;

        Exception Error;
    }
}

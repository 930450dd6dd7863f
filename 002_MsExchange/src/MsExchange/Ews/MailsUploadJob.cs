/*
 * Uploads a batch of items asynchronously and gathers per-mail errors keyed by each mail's
 * position in the original batch. Run counts the request on the rate limiter and sends every item
 * still in Items. HandleResponse hands each response to MailsUploadJobResult, which records
 * failures and returns the ones the filter selects. Items then shrinks to those, and the job
 * counts as done once none remain. GetResult waits for the job and returns the shared result
 * object.
 */
using System;
using System.Collections.Generic;
using ComEwsAdapter.ExchangeWebService;
using System.Diagnostics;

namespace MsExchange.Ews
{
    internal sealed class MailsUploadJob : BasicAsyncJob, IMailsUploadJob
    {
        private UploadItemType[] Items;
        private MailsUploadJobResult Result = new MailsUploadJobResult();
        private RequestRateLimiter MailsUploadRateLimiter;

        public MailsUploadJob(IExchangeServicePoint service, UploadItemType[] items, RequestRateLimiter mailsUploadRateLimiter) : base(service) { Items = items; MailsUploadRateLimiter = mailsUploadRateLimiter; }

        public override void Run(AsyncJob job)
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss tt ") + "Start uploading job " + Items.Length);
            // Each run counts one request, which may sleep this thread until the limiter's minute
            // is used up.
            MailsUploadRateLimiter.AddRequest();
            Service.UploadItemsAsync(new UploadItemsType() { Items = Items }, job);
        }

        /// <summary>
        /// The binding's UploadItemsCompleted handler: hands the completion to the job that was the
        /// call's user state.
        /// </summary>
        public static void OnUploadItemsCompleted(object sender, UploadItemsCompletedEventArgs e)
        {
            // The result is passed on only when the call neither failed nor was cancelled;
            // otherwise null is passed.
            ExchangeServicePoint.Complete(e, e.Error == null && !e.Cancelled ? e.Result : null);
        }

        public IMailsUploadJobResult GetResult(int timeout)
        {
            Exception e = SafeWaitForResult(timeout);
            // A failed or timed-out wait overrides the job result with that error.
            if (e != null) { Result.JobExecutionResult = Utils.HandleException(e); }
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss tt ") + "End uploading job ");
            return Result;
        }

        public override void HandleCanceled() { Result.JobExecutionResult = new ErrorException(ErrorCode.MAILS_UPLOAD_JOB_CANCELED); }

        public override void HandleError(Exception exception) { Result.JobExecutionResult = Utils.HandleException(exception); }

        public override bool HandleResponse(BaseResponseMessageType message, AsyncJob.ResponseCodeFilter filter)
        {
            // The job result is reset to success before item errors are read; a failure inside
            // RetrieveItemErrors overwrites it again.
            Result.JobExecutionResult = ErrorException.Success();
            UploadItemsResponseType uploadItemsResponse = message as UploadItemsResponseType;
            ResponseMessageType[] itemResponses = uploadItemsResponse.ResponseMessages.Items;
            Items = Result.RetrieveItemErrors(itemResponses, Items, filter);
            // Items now holds only the filtered failures, so a later Run sends just those; true
            // means nothing is left.
            return Items.Length == 0;
        }
    }

    /// <summary>
    /// Pairs a mail's position in the original batch with the error it got.
    /// </summary>
    internal sealed class MailUploadResult : IMailUploadResult
    {
        private int MailPositionInBulkValue;
        private IError ResultValue;
        public MailUploadResult(int mailPositionInBulk, IError result) { MailPositionInBulkValue = mailPositionInBulk; ResultValue = result; }

        public int MailPositionInBulk { get { return MailPositionInBulkValue; } }

        public IError Result { get { return ResultValue; } }
    }

    internal sealed class MailsUploadJobResult : IMailsUploadJobResult
    {
        private IError JobExecutionResultValue;
        private IMailUploadResult[] MailErrors;

        public MailsUploadJobResult(IError jobExecutionResult) { JobExecutionResultValue = jobExecutionResult; MailErrors = new IMailUploadResult[] { }; }

        public MailsUploadJobResult() { JobExecutionResultValue = ErrorException.Success(); MailErrors = new IMailUploadResult[] {}; }

        public IError JobExecutionResult { get { return JobExecutionResultValue; } set { JobExecutionResultValue = value; } }
        public int MailErrorsCount { get { return MailErrors.Length; } }

        public IError MailError(int index, out IMailUploadResult uploadResult)
        {
            uploadResult = null;
            // An index out of range comes back as an error, not an exception.
            try { uploadResult = MailErrors[index]; return ErrorException.Success(); }
            catch (Exception e) { return Utils.HandleException(e); }
        }

        public UploadItemType[] RetrieveItemErrors(ResponseMessageType[] itemResponses, UploadItemType[] items, AsyncJob.ResponseCodeFilter filter)
        {
            try { return RetrieveItemErrorsImpl(itemResponses, items, filter); }
            catch (Exception e)
            {
                MailErrors = new IMailUploadResult[] {};
                JobExecutionResultValue = Utils.HandleException(e);
            }
            return new UploadItemType[] { };
        }

        /// <summary>
        /// Maps each response to the original batch position of the item it answers. On the first
        /// response the mapping is the identity. On later ones, the retried items are the last
        /// entries of MailErrors, because the previous round appended them at the end. Their
        /// positions are read from there and the entries removed, to be re-added only if they fail
        /// again.
        /// </summary>
        private void CreateIndexes(ResponseMessageType[] itemResponses, out int[] indexes, out List<IMailUploadResult> mailErrors)
        {
            indexes = new int[itemResponses.Length];
            mailErrors = new List<IMailUploadResult>(MailErrors);
            if (MailErrors.Length == 0)
            {
                for(int i = 0; i < itemResponses.Length; i++) { indexes[i] = i; }
                return;
            }
            int processingStart = MailErrors.Length - itemResponses.Length;
            // Example: a batch of 5 where item 1 fails for good and item 3 is selected for retry
            // gives MailErrors [(1), (3)]. With one response next round, processingStart is 1 and
            // indexes[0] is 3, leaving [(1)].
            for (int i = processingStart; i < MailErrors.Length; i++) { indexes[i - processingStart] = MailErrors[i].MailPositionInBulk; }
            mailErrors.RemoveRange(processingStart, itemResponses.Length);
        }

        private UploadItemType[] RetrieveItemErrorsImpl(ResponseMessageType[] itemResponses, UploadItemType[] items, AsyncJob.ResponseCodeFilter filter)
        {
            List<IMailUploadResult> failedIndexes = new List<IMailUploadResult>();
            List<UploadItemType> failedItems = new List<UploadItemType>();
            List<IMailUploadResult> allMailsErrors;
            int[] indexes;
            CreateIndexes(itemResponses, out indexes, out allMailsErrors);
            for (int i = 0; i < itemResponses.Length; i++)
            {
                ResponseMessageType itemResponse = itemResponses[i];
                if (itemResponse.ResponseClass == ResponseClassType.Success) { continue; }
                ErrorException currentError = Utils.GetResponseError(itemResponse);
                MailUploadResult mailUploadResult = new MailUploadResult(indexes[i], currentError);
                // Failures the filter selects go back for another attempt and stay recorded as
                // errors. Others are final errors.
                if (filter(itemResponse.ResponseCode)) { failedIndexes.Add(mailUploadResult); failedItems.Add(items[i]); }
                else { allMailsErrors.Add(mailUploadResult); }
            }
            // Retried failures are appended last, as CreateIndexes expects on the next response.
            allMailsErrors.AddRange(failedIndexes);
            MailErrors = allMailsErrors.ToArray();
            return failedItems.ToArray();
        }
    }
}

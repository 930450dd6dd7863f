/*
 * Sends each Exchange Web Services operation through one SOAP binding. Synchronous calls pass the
 * binding's method and the request to the retry strategy's Try. Asynchronous calls give the
 * binding a wrapper of the caller's job, made by the AsyncReTryStrategy, as the user state.
 * PendingJobs maps the caller's job to that wrapper, so CancelAsync can take the caller's job and
 * still cancel the request the binding knows. The SyncFolderItems and ExportItems completion
 * events come back through Complete, which casts the user state to Job and hands it the outcome.
 */
namespace MsExchange.Ews
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using ComEwsAdapter.ExchangeWebService;

    /// <summary>
    /// Sends the connection's requests through the binding. Plain calls are retried by a
    /// BasicReTryStrategy; an async call hands its job, wrapped by an AsyncReTryStrategy, to the
    /// binding as the user state, and the binding's completion reaches that job.
    /// </summary>
    internal sealed class ExchangeServicePoint : IExchangeServicePoint
    {
        private readonly ExchangeServiceBinding Binding;
        private readonly ReTryStrategy Strategy;
        private readonly AsyncReTryStrategy AsyncStrategy;

        // The wrapper that was handed to the binding for each job, so the job can be canceled.
        private readonly ConditionalWeakTable<object, AsyncJob> PendingJobs = new ConditionalWeakTable<object, AsyncJob>();

        public ExchangeServicePoint(ExchangeServiceBinding binding, OAuthTokenProvider tokenProvider)
        {
            this.Binding = binding;
            this.Strategy = new BasicReTryStrategy(tokenProvider);
            // The async strategy is built over the same Strategy instance, and so over the same
            // token provider, as the plain calls.
            this.AsyncStrategy = new AsyncReTryStrategy(this.Strategy);

            // Result is read only when the call neither failed nor was canceled, because reading
            // Result of a failed or canceled completion throws; in those cases null goes to the
            // job together with the error or the cancel flag.
            this.Binding.SyncFolderItemsCompleted += (sender, e) => Complete(e, e.Error == null && !e.Cancelled ? e.Result : null);
            this.Binding.ExportItemsCompleted += (sender, e) => Complete(e, e.Error == null && !e.Cancelled ? e.Result : null);
        }

        /// <summary>
        /// Hands a finished async call to the job that was its user state.
        /// </summary>
        public static void Complete(AsyncCompletedEventArgs e, BaseResponseMessageType responseMessage)
        {
            ((Job)e.UserState).HandleCompleted(e.Cancelled, e.Error, responseMessage);
        }

        /// <summary>
        /// Each plain call passes the bound binding method and the request to Strategy.Try, which
        /// makes the call and returns the response.
        /// </summary>
        public CreateFolderResponseType CreateFolder(CreateFolderType createFolder) { return this.Strategy.Try(this.Binding.CreateFolder, createFolder); }

        public FindFolderResponseType FindFolder(FindFolderType findeFolder) { return this.Strategy.Try(this.Binding.FindFolder, findeFolder); }

        public FindItemResponseType FindItem(FindItemType findItem) { return this.Strategy.Try(this.Binding.FindItem, findItem); }

        public SyncFolderItemsResponseType SyncFolderItems(SyncFolderItemsType syncItems) { return this.Strategy.Try(this.Binding.SyncFolderItems, syncItems); }

        /// <summary>
        /// Async calls skip Strategy.Try; the binding gets the wrapper from Track as its user
        /// state, and the wrapper is what the completion handler later receives.
        /// </summary>
        public void SyncFolderItemsAsync(SyncFolderItemsType syncItems, AsyncJob job) { this.Binding.SyncFolderItemsAsync(syncItems, this.Track(job)); }

        public SyncFolderHierarchyResponseType SyncFolderHierarchy(SyncFolderHierarchyType syncItems) { return this.Strategy.Try(this.Binding.SyncFolderHierarchy, syncItems); }

        public GetFolderResponseType GetFolder(GetFolderType getFolder) { return this.Strategy.Try(this.Binding.GetFolder, getFolder); }

        public GetItemResponseType GetItem(GetItemType getItem) { return this.Strategy.Try(this.Binding.GetItem, getItem); }

        public ExportItemsResponseType ExportItems(ExportItemsType exportItems) { return this.Strategy.Try(this.Binding.ExportItems, exportItems); }

        public void ExportItemsAsync(ExportItemsType exportItems, AsyncJob job) { this.Binding.ExportItemsAsync(exportItems, this.Track(job)); }

        public ConvertIdResponseType ConvertId(ConvertIdType convertId) { return this.Strategy.Try(this.Binding.ConvertId, convertId); }

        public void UploadItemsAsync(UploadItemsType request, AsyncJob job) { this.Binding.UploadItemsAsync(request, this.Track(job)); }

        /// <summary>
        /// Takes the caller's own job, not the wrapper; a job that was never tracked, or whose
        /// entry has gone with the job, cancels nothing and raises no error.
        /// </summary>
        public void CancelAsync(Object job)
        {
            AsyncJob wrappedJob;
            lock (this.PendingJobs)
            {
                // The lock keeps this lookup from landing between the Remove and the Add in Track.
                if (this.PendingJobs.TryGetValue(job, out wrappedJob))
                {
                    this.Binding.CancelAsync(wrappedJob);
                }
            }
        }

        public GetUserPhotoResponseMessageType GetUserPhoto(GetUserPhotoType request) { return this.Strategy.Try(this.Binding.GetUserPhoto, request); }

        public UploadItemsResponseType UploadItems(UploadItemsType request) { return this.Strategy.Try(this.Binding.UploadItems, request); }

        public CreateItemResponseType CreateItem(CreateItemType request) { return this.Strategy.Try(this.Binding.CreateItem, request); }

        public DeleteItemResponseType DeleteItem(DeleteItemType request) { return this.Strategy.Try(this.Binding.DeleteItem, request); }

        public void Dispose()
        {
            this.Binding.Dispose();
        }

        /// <summary>
        /// Tracking the same job again replaces its entry with the new wrapper, so a later cancel
        /// reaches only the newest request. ConditionalWeakTable holds its keys weakly, so an entry
        /// goes once the caller drops its job.
        /// </summary>
        private AsyncJob Track(AsyncJob job)
        {
            AsyncJob wrappedJob = this.AsyncStrategy.Wrap(job);
            lock (this.PendingJobs)
            {
                // Add throws ArgumentException for a key that is already present, so an older
                // entry for this job is removed first.
                this.PendingJobs.Remove(job);
                this.PendingJobs.Add(job, wrappedJob);
            }

            return wrappedJob;
        }
    }
}

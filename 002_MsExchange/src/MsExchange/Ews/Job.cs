/*
 * Asynchronous job framework around the EWS service. A concrete job's Run(AsyncJob) starts a
 * service call, passing a job as the callback target. The service then calls HandleCompleted,
 * which routes to one of HandleCanceled, HandleError or HandleResponse and then calls Complete.
 * BasicAsyncJob signals completion through a one-count semaphore, and a caller blocks in
 * WaitForResult until that release or a timeout. AsyncJobDelegate forwards every call to a wrapped
 * job.
 */
using System;
using System.Threading;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    /// <summary>
    /// see http://msdn.microsoft.com/en-us/library/microsoft.exchange.webservices.data.job(v=exchg.80).aspx
    /// </summary>
    public abstract class Job
    {
        public abstract void HandleCompleted(bool canceled, Exception error, BaseResponseMessageType responseMessage);
    }

    /// <summary>
    /// see http://msdn.microsoft.com/en-us/library/microsoft.exchange.webservices.data.asyncjob(v=exchg.80).aspx
    /// </summary>
    public abstract class AsyncJob : Job
    {
        /// <summary>
        /// Decides, for a response code, whether the failed item should be retried; HandleResponse
        /// implementations use it to pick the items for another round.
        /// </summary>
        public delegate bool ResponseCodeFilter(ResponseCodeType responseCode);

        public abstract void Run(AsyncJob job);
        public abstract void HandleCanceled();
        public abstract void HandleError(Exception exception);
        public abstract bool HandleResponse(BaseResponseMessageType responseMessage, ResponseCodeFilter filter);

        public abstract void Complete();
        public abstract void WaitForResult(int timeout);
    }

    public abstract class BasicAsyncJob : AsyncJob, IDisposable
    {
        protected readonly IExchangeServicePoint Service;
        /// <summary>
        /// Starts at count 0 with a maximum of 1: Complete releases it once and WaitForResult
        /// consumes it, so a second Complete before any wait throws SemaphoreFullException.
        /// </summary>
        Semaphore JobCompleted;

        public BasicAsyncJob(IExchangeServicePoint service)
        {
            Service = service;

            JobCompleted = new Semaphore(0, 1);
        }

        ~BasicAsyncJob()
        {
            Dispose(false);
        }

        #region IDisposable members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool managed)
        {
            if (managed)
            {
                JobCompleted.Close();
            }
        }

        #endregion

        #region IJob members

        public void Run()
        {
            // Passes itself as the callback target, so completion reaches this job's own handlers.
            Run(this);
        }

        public IError Cancel()
        {
            try
            {
                Service.CancelAsync(this);

                return ErrorException.Success();
            }
            catch (Exception ex)
            {
                return Utils.HandleException(ex);
            }
        }

        #endregion

        #region IAsyncJob members

        public override void HandleCompleted(bool canceled, Exception error, ComEwsAdapter.ExchangeWebService.BaseResponseMessageType responseMessage)
        {
            if (canceled)
            {
                HandleCanceled();
            }
            else if (error != null)
            {
                HandleError(error);
            }
            else
            {
                // The filter given here accepts no response code, so no item counts as retryable
                // on this path.
                HandleResponse(responseMessage, delegate(ComEwsAdapter.ExchangeWebService.ResponseCodeType _) {return false; });
            }

            // Runs after each of the three branches, including cancel and error, so a waiter is
            // woken once the service reports back.
            Complete();
        }

        public override void WaitForResult(int timeout)
        {
            // On timeout the job is cancelled, then up to 60 seconds are allowed for the
            // cancellation to reach Complete. The result of that second wait is not checked, so
            // JOB_TIMEOUT_ERROR is thrown either way.
            if (!JobCompleted.WaitOne(timeout))
            {
                Cancel();

                JobCompleted.WaitOne(60 * 1000);

                throw new ErrorException(ErrorCode.JOB_TIMEOUT_ERROR);
            }

            return;
        }

        /// <summary>
        /// Turns the timeout exception, or any other exception thrown by WaitForResult, into a
        /// return value; null means the job completed in time.
        /// </summary>
        protected Exception SafeWaitForResult(int timeout)
        {
            try
            {
                WaitForResult(timeout);
            }
            catch (Exception ex)
            {
                return ex;
            }

            return null;
        }

        public override void Complete()
        {
            JobCompleted.Release(1);
        }

        #endregion
    }

    public abstract class AsyncJobDelegate : AsyncJob
    {
        /// <summary>
        /// The wrapped job; every AsyncJob member is forwarded to it, so subclasses override only
        /// the calls they need to change.
        /// </summary>
        AsyncJob Job;

        public AsyncJobDelegate(AsyncJob job)
        {
            Job = job;
        }

        #region Implementation of AsyncJob

        public override void Run(AsyncJob job)
        {
            Job.Run(job);
        }

        public override void HandleCanceled()
        {
            Job.HandleCanceled();
        }

        public override void HandleError(Exception exception)
        {
            Job.HandleError(exception);
        }

        public override bool HandleResponse(BaseResponseMessageType responseMessage, ResponseCodeFilter filter)
        {
            return Job.HandleResponse(responseMessage, filter);
        }

        public override void Complete()
        {
            Job.Complete();
        }

        public override void WaitForResult(int timeout)
        {
            Job.WaitForResult(timeout);
        }

        #endregion
    }
}

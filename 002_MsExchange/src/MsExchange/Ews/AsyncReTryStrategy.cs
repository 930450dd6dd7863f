/*
 * Runs an asynchronous EWS job again when a ReTryStrategy judges its failure or response
 * retryable. HandleCompleted sends a finished call down the cancel, error or response path, and
 * each path ends either in another Run of this same object or in Complete.
 */
namespace MsExchange.Ews
{
	using System;
    using ComEwsAdapter.ExchangeWebService;

    using System.Diagnostics;

	public class AsyncReTryStrategy : AsyncJobDelegate
	{
		private ReTryStrategy Strategy;

		public AsyncReTryStrategy(ReTryStrategy strategy) : base(null)
		{
			this.Strategy = strategy;
		}

		public AsyncReTryStrategy(AsyncJob job, ReTryStrategy strategy) : base(job)
		{
			this.Strategy = strategy;
        }

        /// <summary>
        /// An existing wrapper is returned unchanged, so wrapping twice does not nest. Otherwise
        /// the new wrapper gets its own strategy clone, so retry counters and back-off are not
        /// shared between jobs.
        /// </summary>
        public AsyncReTryStrategy Wrap(AsyncJob job)
		{
			if (job as AsyncReTryStrategy != null)
			{
				return job as AsyncReTryStrategy;
			}
			
            return new AsyncReTryStrategy (job, this.Strategy.Clone()); 
        }

		public override void HandleError(Exception exception)
		{	
			int? millisecondsToWait = null;

			// CanReTry runs only when NeedReTry agrees; BasicReTryStrategy's CanReTry may sleep on
			// this thread before Run is reached.
			if (this.Strategy.NeedReTry (exception, out millisecondsToWait)
                && this.Strategy.CanReTry (millisecondsToWait))
			{
				Trace.WriteLine (DateTime.Now.ToString ("HH:mm:ss tt ") + "Retry to execute async operation");
				this.Run(this);
			}
			else
			{
				// The error is final, so the job is done and its waiter is released.
				base.HandleError(exception);
				this.Complete();
			}				
		}

		public override bool HandleResponse(BaseResponseMessageType responseMessage, AsyncJob.ResponseCodeFilter filter)
		{
			bool isFiltered = base.HandleResponse(responseMessage, filter);
			
			if (!isFiltered && this.Strategy.CanReTry (null))
			{
				Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss tt ") + "Retry to execute async operation");
                this.Run(this);
			}
			else
			{
				this.Complete();
			}

			return isFiltered;
		}

		public override void HandleCompleted(bool canceled, Exception error, BaseResponseMessageType responseMessage)
		{
			if (canceled)
			{
				HandleCanceled();
				this.Complete();
			}
			else if (error != null)
			{
				HandleError(error);
			}
			else
			{
				HandleResponse(responseMessage, new AsyncJob.ResponseCodeFilter(IsRetryable));
			}
		}

		/// <summary>
		/// Filter handed to the base response handling: a code counts as retryable when the
		/// strategy's code table says so, and any suggested wait is dropped here.
		/// </summary>
		private bool IsRetryable(ResponseCodeType responseCode)
		{
			int? millisecondsToWait = null;
			return Strategy.NeedReTry (responseCode, out millisecondsToWait);			
		}

    }
}

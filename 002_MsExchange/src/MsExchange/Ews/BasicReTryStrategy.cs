namespace MsExchange.Ews
{
	using System;
    using System.Net;
    using System.Threading;
    using ComEwsAdapter.ExchangeWebService;

    /// <summary>
	///  Implments basic strategy of retry
	/// </summary>
	public class BasicReTryStrategy : ReTryStrategy
	{		
		/// <summary>
		/// Initial (and minimal as well) amount of time in milliseconds between retries
		/// </summary>
		private static int InitialSleep = 8000;

		/// <summary>
		/// The top boundary to distribute a sleeping interval between retries
		/// </summary>
		private static int MaxSleep = 512000;

		/// <summary>
		/// A random generator of sleeping interval
		/// </summary>
		private static Random Randomizer = new Random((int)DateTime.Now.Ticks);

		/// <summary>
		/// Starts at 8000 ms and doubles after each pause; once it passes MaxSleep, CanReTry
		/// refuses.
		/// </summary>
		private int SleepIterator = InitialSleep;

		/// <summary>
		/// Counts only the fixed pauses the server asks for, kept apart from the growing pauses.
		/// </summary>
		private int RetriesCountForExternalTimeout;
        
		private OAuthTokenProvider TokenProvider;

		private static int MaxRetriesCountForExternalTimeout = 3;

		public BasicReTryStrategy(OAuthTokenProvider tokenProvider)
		{
			this.TokenProvider = tokenProvider;
		}

		public override ReTryStrategy Clone()
		{
            return new BasicReTryStrategy (this.TokenProvider);
        }

		/// <summary>
		/// A 401 is retried once per token: after InvalidateToken, IsTokenValid is expected to be
		/// false, so a second 401 falls through to the base rules and is not retried.
		/// </summary>
		public override bool NeedReTry(HttpWebResponse httpResponse, out int? millisecondsToWait)
		{ 
			if (TokenProvider != null
				&& TokenProvider.IsTokenValid() 
				&& httpResponse.StatusCode == HttpStatusCode.Unauthorized)
			{
				millisecondsToWait = null;
				
				// Invalidate the token to allow the binding to request a new token.
				TokenProvider.InvalidateToken();

				return true;
			}
			
			return base.NeedReTry(httpResponse, out millisecondsToWait);
		}

		/// <summary>
		/// Tells whether an operation should be retried after a given time
		/// </summary>
		public override bool CanReTry(int? millisecondsToWait)
		{
			if (millisecondsToWait.HasValue)
			{
				// Up to three fixed pauses are allowed; the fourth request is refused without
				// sleeping.
				if (++RetriesCountForExternalTimeout > MaxRetriesCountForExternalTimeout)
				{
					return false;
				}

			    Thread.Sleep (millisecondsToWait.Value);

				return true;
			}

			// Random value is between 0.5 (SleepIterator / 2) and 1 (Randomizer.Next(SleepIterator / 2) + SleepIterator / 2) from the initial value 

			int halfSleep = SleepIterator / 2;

			// Random.Next(halfSleep) returns 0 to halfSleep - 1, so for 8000 the pause is 4000 to 7999 ms.
			int pause = halfSleep + Randomizer.Next (halfSleep);

            Thread.Sleep (pause);

			// With pauses based on 8000, 16000, ... 256000, the doubling reaches 512000 and still
			// allows a retry; the next doubling gives 1024000 and refuses, so there are seven
			// growing pauses, the last one slept before the refusal.
			SleepIterator *= 2;
			
			// The sleep happens before this check, so the refused attempt still waits.
			return SleepIterator <= MaxSleep;
		}
	}
}

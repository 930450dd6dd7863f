/*
 * Throttles callers to a set number of requests per 60-second window. When the count is reached
 * before the minute has passed, it sleeps the calling thread for the rest of the minute. A null
 * limit means 60000 per minute.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace MsExchange.Ews
{
    internal sealed class RequestRateLimiter
    {
        private static int IntervalLength = 60000;
        private static int NoRateLimitingNumberOfRequests = 60000;

        private int RequestsPerMinute;
        private int NumberOfRequestsInInterval;
        private DateTime IntervalStart;

        public RequestRateLimiter(int? requestsPerMinute) { RequestsPerMinute = requestsPerMinute ?? NoRateLimitingNumberOfRequests; }

        public void AddRequest()
        {
            // A window starts at the first request after a reset.
            if (NumberOfRequestsInInterval == 0) { IntervalStart = DateTime.Now; }
            // Example: with a limit of 100, if the 100th request comes 20000 ms after the first,
            // the thread sleeps 40000 ms. The count then resets. A limit of zero or below is never
            // reached, so no sleep happens.
            if (++NumberOfRequestsInInterval == RequestsPerMinute)
            {
                double timeConsumed = (DateTime.Now - IntervalStart).TotalMilliseconds;
                EnsureEntireIntervalConsumed((int) timeConsumed);
                NumberOfRequestsInInterval = 0;
            }
        }

        private void EnsureEntireIntervalConsumed(int consumedPart)
        {
            // When the full minute has already passed, the window just resets without sleeping.
            if (consumedPart >= IntervalLength) { return; }
            int left = IntervalLength - consumedPart;
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss tt ") + "Sleep for " + left + "ms in RequestRateLimiter");
            Thread.Sleep(left);
        }
    }
}

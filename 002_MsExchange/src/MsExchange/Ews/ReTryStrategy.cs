/*
 * Decides whether a failed or error-carrying EWS call should be sent again, and runs calls in a
 * retry loop. The NeedReTry overloads classify failures: the Exception overload dispatches by
 * runtime type to narrower overloads, which map I/O, socket, XML, web and SOAP failures, HTTP
 * status codes and EWS response codes to retry or not, and may set a wait in milliseconds.
 * Subclasses supply Clone and CanReTry, which decides from that wait whether another attempt is
 * allowed. Try clones the strategy and loops until the call succeeds, a failure is classed as
 * permanent, or CanReTry says stop.
 */
namespace MsExchange.Ews
{
	using System;
    using System.Net;
    using System.Xml;
    using System.IO;
	using System.Net.Sockets;
    using System.Web.Services.Protocols;

	using System.Diagnostics;
    using ComEwsAdapter.ExchangeWebService;

	/// <summary>
	///  Describes the algorithm of retry of lost connections 
	/// </summary>
	public abstract class ReTryStrategy
	{
		/// <summary>
		/// Clones the instance of a given strategy
		/// </summary>
		public abstract ReTryStrategy Clone();
        
		/// <summary>
		/// Determine whether current retry strategy could retry
		/// </summary>
		public abstract bool CanReTry(int? millisecondsToWait);

		/// <summary>
		/// Tells whether an exception is a reason to resend a request
		/// </summary>
		public virtual bool NeedReTry(Exception exception, out int? millisecondsToWait)
		{
            // The first matching type wins, and the explicit casts select the narrower overload;
            // calling without a cast would re-enter this overload and recurse without end.
            // Unmatched exception types are not retried.
            if (exception is IOException)
            {
                return NeedReTry ((IOException)exception, out millisecondsToWait);
            }

            if (exception is SocketException)
			{
                return NeedReTry ((SocketException)exception, out millisecondsToWait);
			}
            
            if (exception is WebException)
            {
                return NeedReTry ((WebException)exception, out millisecondsToWait);
            }
            
            if (exception is SoapException)
            {
                return NeedReTry ((SoapException)exception, out millisecondsToWait);
            }
            
            if (exception is XmlException)
            {
                return NeedReTry ((XmlException)exception, out millisecondsToWait);
            }

            if (exception is InvalidOperationException)
            {
                // It happens when a Soap body isn't formed properly
                return NeedReTry ((InvalidOperationException)exception, out millisecondsToWait);
            }

            millisecondsToWait = null;

            return false;
        }

		public virtual bool NeedReTry(IOException exception, out int? millisecondsToWait)
		{            
            millisecondsToWait = null;
            return true;
        }

        public virtual bool NeedReTry(SocketException exception, out int? millisecondsToWait)
		{
			millisecondsToWait = null;
			return true;
		}
        
        public virtual bool NeedReTry(XmlException exception, out int? millisecondsToWait)
        {
            millisecondsToWait = null;
            return true;
        }
        
        /// <summary>
        /// Connection-level statuses are retried with no suggested wait. A protocol error defers to
        /// the HTTP status overload, and every other status is final.
        /// </summary>
        public virtual bool NeedReTry(WebException exception, out int? millisecondsToWait)
        {
            millisecondsToWait = null;

            switch (exception.Status)
            {
                case WebExceptionStatus.ConnectFailure:
                case WebExceptionStatus.ConnectionClosed:
                case WebExceptionStatus.KeepAliveFailure:
                case WebExceptionStatus.PipelineFailure:
                case WebExceptionStatus.ReceiveFailure:
                case WebExceptionStatus.SendFailure:
                case WebExceptionStatus.Timeout:
                {
                    return true;
                }

                case WebExceptionStatus.ProtocolError:
                {
                    return NeedReTry (exception.Response as HttpWebResponse, out millisecondsToWait);
                }

                default:
                    return false;
            }
        }
        
        public virtual bool NeedReTry(SoapException exception, out int? millisecondsToWait)
        {
            millisecondsToWait = null;

            // Any server fault is retried. Other fault codes are read by local name as a
            // ResponseCodeType member, so a code named ErrorServerBusy reaches the busy case with
            // its five-minute wait.
            if (SoapException.IsServerFaultCode (exception.Code))
            {
                return true;
            }

            try
            {
                ResponseCodeType responseCode = (ResponseCodeType)Enum.Parse(typeof(ResponseCodeType), exception.Code.Name);
                return NeedReTry (responseCode, out millisecondsToWait);
            }
            catch (Exception)
            {
                // Enum.Parse throws when the name matches no member, so unknown fault codes count
                // as final.
                return false;
            }
        }
        
        public virtual bool NeedReTry(InvalidOperationException exception, out int? millisecondsToWait)
        {
            millisecondsToWait = null;

            // Only the inner exception decides, re-dispatched through the Exception overload, so
            // an InvalidOperationException wrapping an IOException is retried and deeper wrappers
            // unwrap one level per call.
            if (exception.InnerException == null)
            {
                return false;
            }

            return NeedReTry (exception.InnerException, out millisecondsToWait);
        }

        public virtual bool NeedReTry(ResponseCodeType responseCode, out int? millisecondsToWait)
        {
            millisecondsToWait = null;

            // Only the busy case suggests a wait; every other retryable code leaves it null.
            switch (responseCode)
            {
                // Permanent Errors
                case ResponseCodeType.ErrorNotDelegate:
                case ResponseCodeType.ErrorToFolderNotFound:
                case ResponseCodeType.ErrorTimeZone:
                case ResponseCodeType.ErrorInternalServerError:
                {
                    return false;
                }

                // Temporary Errors
                case ResponseCodeType.ErrorADUnavailable:
                case ResponseCodeType.ErrorMailboxMoveInProgress:
                case ResponseCodeType.ErrorMailboxStoreUnavailable:
                case ResponseCodeType.ErrorInternalServerTransientError:
                case ResponseCodeType.ErrorInsufficientResources:
                case ResponseCodeType.ErrorInvalidExchangeImpersonationHeaderData:
                case ResponseCodeType.ErrorNoRespondingCASInDestinationSite:
                case ResponseCodeType.ErrorNotEnoughMemory:
                case ResponseCodeType.ErrorNoApplicableProxyCASServersAvailable:
                case ResponseCodeType.ErrorTimeoutExpired:
                case ResponseCodeType.ErrorTooManyObjectsOpened:
                case ResponseCodeType.ErrorTokenSerializationDenied:
                {
                    return true;
                }

                case ResponseCodeType.ErrorServerBusy:
                {
                    // 300 * 1000 = 300000 ms, five minutes; with BasicReTryStrategy a non-null
                    // wait counts against its limit of three timed retries.
                    millisecondsToWait = 300 * 1000;                               
                    return true;
                }

                default:
                     // Unknown errors behave as permanent 
                    return false;
            }
        }

        /// <summary>
        /// Determines whether a given response message means retry the request
        /// </summary>
        public virtual bool NeedReTry(BaseResponseMessageType responseMessage, out int? millisecondsToWait)
        {
            millisecondsToWait = null;

            // Only Items[0] decides, so in a batch response a failing later message does not cause
            // a retry.
            ArrayOfResponseMessagesType arrayOfResponses = responseMessage.ResponseMessages;

            if (arrayOfResponses == null
                || arrayOfResponses.Items == null
                || arrayOfResponses.Items.Length < 1)
            {
                // We interpret unexpected cases as temporary errors
                return true;
            }

            return NeedReTry (arrayOfResponses.Items[0].ResponseCode, out millisecondsToWait);
        }
                
        /// <summary>
        /// Determines whether a given HTTP return code means retry the request
        /// </summary>
		public virtual bool NeedReTry(HttpWebResponse httpResponse, out int? millisecondsToWait)
		{
            millisecondsToWait = null;

            // Five gateway, server and timeout statuses are retried without a wait; every other
            // status, including 401 here, is final unless a subclass overrides this.
            switch (httpResponse.StatusCode)
            {
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.GatewayTimeout:
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.RequestTimeout:
                case HttpStatusCode.ServiceUnavailable:
                {
                    return true;
                }

                default:
                    return false;
            }
        }

        public delegate TReturn TCallDelegate<TReturn, TArg>(TArg msg);

        /// <summary>
        /// Loops until a call returns without needing a retry or throws a final error; CanReTry is
        /// the only brake on the loop and may pause between attempts.
        /// </summary>
        private TReturn DoTry<TReturn, TArg>(TCallDelegate<TReturn, TArg> call, TArg arg)
        {
            while (true)
            {
                Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss tt ") + "Try to execute operation " + call);
                
                int? millisecondsToWait = null;

                try
                {
                    TReturn ret = call(arg);
                    BaseResponseMessageType response = ret as BaseResponseMessageType;
                    
                    // A successful call whose response message reports a temporary error code is
                    // sent again. A response of another kind, such as a user photo, has no message
                    // list to check.
                    if (response != null && NeedReTry(response, out millisecondsToWait) && CanReTry(millisecondsToWait))
                    { 
                        continue;
                    }
                    
                    // Also reached when the response still carries a retryable code but CanReTry
                    // refused, so callers can receive a response holding an error code instead of
                    // an exception.
                    return ret;
                }
                
                catch (Exception exception)
                {
                    if (NeedReTry(exception, out millisecondsToWait) && CanReTry(millisecondsToWait))
                    {
                        continue;
                    }

                    // A bare throw rethrows the original exception with its stack trace intact.
                    throw;
                }
            }  // while (true)
        }

        /// <summary>
        /// Working on a clone leaves this instance's counters untouched, so each call starts fresh;
        /// a BasicReTryStrategy clone begins again at an 8000 ms base and zero timed retries.
        /// </summary>
        public TReturn Try<TReturn, TArg>(TCallDelegate<TReturn, TArg> call, TArg arg)
        {
            return this.Clone().DoTry (call, arg);
        }
    
    }
}

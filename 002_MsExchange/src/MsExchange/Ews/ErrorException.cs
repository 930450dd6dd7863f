/*
 * Carries either a success or a failure result as a single serializable exception type that also
 * implements IError. Success() and failed operations return the same class, so callers compare
 * GetCode() with ErrorCode.SUCCESS. A failure can also carry a server response code or a captured
 * summary of another exception.
 */
namespace MsExchange.Ews
{
    using System;
    using ComEwsAdapter.ExchangeWebService;

    [Serializable]
    internal sealed class ErrorException : Exception, IError
    {
        public static IError Success() { return new ErrorException(ErrorCode.SUCCESS); }

        public ErrorException(ErrorCode code, params object[] parameters)
        {
            this.Code = code;
            this.Parameters = parameters;
        }

        public ErrorException(
            ErrorCode code,
            ResponseCodeType responseCode,
            params object[] parameters) : this(code, parameters)
        {
            this.ResponseCode = responseCode;
        }

        /// <summary>
        /// Copies the source exception's type name, message and ToString() text into an
        /// ExceptionInfo, plus its stack trace only when addStackTrace is true. Passing a null
        /// sourceException throws NullReferenceException here.
        /// </summary>
        public ErrorException(
            ErrorCode code,
            Exception sourceException,
            bool addStackTrace,
            params object[] parameters) : this(code, parameters)
        {
            ExceptionInfo sourceEx = new ExceptionInfo();
            sourceEx.Type = sourceException.GetType().ToString();
            sourceEx.Message = sourceException.Message;
            sourceEx.StringRepresentation = sourceException.ToString();
            if (addStackTrace)
            {
                sourceEx.StackTrace = sourceException.StackTrace;
            }

            this.SourceExceptionInfo = sourceEx;
        }

        public ErrorCode GetCode() { return this.Code; }

        public object[] GetParameters() { return this.Parameters; }

        public bool IsSourceExceptionInfoAvailable() { return this.SourceExceptionInfo.HasValue; }

        /// <summary>
        /// Returns a default ExceptionInfo when none was captured, so callers should check
        /// IsSourceExceptionInfoAvailable() first.
        /// </summary>
        public ExceptionInfo GetSourceExceptionInfo() { return this.SourceExceptionInfo.GetValueOrDefault(); }

        public ResponseCodeType? GetResponseCode() { return this.ResponseCode; }

        private ErrorCode Code;

        private object[] Parameters;

        private ExceptionInfo? SourceExceptionInfo;

        private ResponseCodeType? ResponseCode;
    }
}

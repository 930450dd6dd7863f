/*
 * Wraps one Exchange Web Services session behind a COM-facing interface whose public methods never
 * throw. Each method sets its out values first, runs the work in a try block and maps any
 * exception to an IError through Utils.HandleException. Most methods also write start and end
 * lines to Trace, and the end line appears only on success. The static constructor reads the
 * environment once per process: the upload rate, an alternate config file, optional file tracing
 * and the certificate check. Folder lookups and folder creation share an LRU cache of folder ids
 * that a Mutex guards, and asynchronous mail uploads share one rate limiter per connection.
 */
namespace MsExchange.Ews
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using ComEwsAdapter.ExchangeWebService;

    public sealed class ExchangeConnection : IExchangeConnection, IDisposable
    {

        /// <summary>
        /// Returns the rate set by COM_EWS_ADAPTER_MURPS, or 15 when the variable is unset or not a
        /// valid Int32. A value such as "abc" makes Convert throw, and the catch returns 15.
        /// </summary>
        private static int SetupNumberOfMailUploadRequestsPerMinute()
        {
            try
            {
                var value = Environment.GetEnvironmentVariable("COM_EWS_ADAPTER_MURPS");
                return value == null ? 15 : Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return 15;
            }
        }

        private static void SetupTrace()
        {
            // Tracing is enabled only when the variable is exactly "1". Values such as "true" or
            // "01" leave it off.
            bool enableTracing = Environment.GetEnvironmentVariable("COM_EWS_ADAPTER_LOG") == "1";
            if (enableTracing == false)
            {
                return;
            }

            // The process id in the file name gives each process its own trace file. File.Create
            // overwrites an existing file of that name, and it throws if the folder does not
            // exist.
            var fileName = Environment.ExpandEnvironmentVariables(
                @"%ProgramData%\Zenbevel\BackupAndRecovery\MMS\com_ews_adapter_" +
                Process.GetCurrentProcess().Id + ".txt");
            var traceStream = File.Create(fileName);
            var traceListener = new TextWriterTraceListener(traceStream);
            Trace.Listeners.Add(traceListener);
            // AutoFlush writes each trace line to disk at once, so the file stays current even if
            // the process ends abruptly.
            Trace.AutoFlush = true;
        }

        /// <summary>
        /// Swallows every setup error, so a missing folder or a denied file access only turns
        /// tracing off. An exception escaping the static constructor would make the whole type
        /// unusable through TypeInitializationException.
        /// </summary>
        private static void TrySetupTrace()
        {
            try
            {
                SetupTrace();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Any failure is ignored, and the process then keeps its existing configuration file.
        /// </summary>
        private static void TryChangeConfigFileName()
        {
            try
            {
                AppConfigChanger.ChangeAppConfig("ComEwsAdapter.config");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs once per process before the first use of ExchangeConnection. The upload rate is
        /// read before any constructor copies it into a rate limiter. The certificate callback is
        /// set on ServicePointManager, so it applies to every HTTPS request in the process and not
        /// only to this class.
        /// </summary>
        static ExchangeConnection()
        {
            MaxNumberOfMailUploadRequestsPerMinute = SetupNumberOfMailUploadRequestsPerMinute();
            TryChangeConfigFileName();
            TrySetupTrace();

            SetCertificateValidation();
        }

        /// <summary>
        /// Maps every on-premises server version to the Exchange2010_SP1 request schema and ONLINE
        /// to Exchange2016. Any other value throws ArgumentOutOfRangeException, which the
        /// ExchangeClient connect methods turn into an IError.
        /// </summary>
        private static ExchangeVersionType GetRequestVersion(ConnectionOptions options)
        {
            switch (options.ServerVersion)
            {
                case ExchangeVersion.EXCHANGE_2010:  
                case ExchangeVersion.EXCHANGE_2013:  
                case ExchangeVersion.EXCHANGE_2016:  
                case ExchangeVersion.EXCHANGE_2019:  
                    return ExchangeVersionType.Exchange2010_SP1;
                case ExchangeVersion.ONLINE:
                    return ExchangeVersionType.Exchange2016;
                default:
                    throw new ArgumentOutOfRangeException("ServerVersion");
            }
        }

        /// <summary>
        /// Holds up to 100 path-to-folder-id entries per connection. It is passed by ref to
        /// FolderCreator and Utils.FindFolder, so those calls may replace the instance, and it must
        /// be used only while FolderCacheMutex is held.
        /// </summary>
        private Utils.LeastRecentlyUsedCache<string, EwsId> FolderIdsCache = new Utils.LeastRecentlyUsedCache<string, EwsId>(100);
        /// <summary>
        /// Serializes access to FolderIdsCache across threads. A Mutex must be released on the
        /// thread that acquired it, which holds here because the protected calls are synchronous.
        /// </summary>
        private Mutex FolderCacheMutex = new Mutex();

        /// <summary>
        /// Set once by the static constructor and copied into each rate-limited connection's
        /// limiter.
        /// </summary>
        private static int MaxNumberOfMailUploadRequestsPerMinute; 

        private readonly ExchangeService Service;

        private readonly RequestRateLimiter MailsUploadRateLimiter;

        /// <summary>
        /// Builds the service through a factory, which is disposed once GetService() has returned
        /// the service. The ExchangeService itself stays owned by this connection and is disposed
        /// in Dispose().
        /// </summary>
        private ExchangeConnection(string url, NetworkCredential user, RootObject root, ConnectionOptions options)
        {
            using (var factory = new ExchangeServiceFactory())
            {
                factory.SpecifyRequestVersion(GetRequestVersion(options));
                factory.SetUrl(url);
                factory.SetUser(user);
                factory.SetRootObject(root);

                this.Service = factory.GetService();

                // When options.UseRateLimiter is false, the limiter gets null instead of the
                // configured per-minute number.
                int? maxNumberOfMailUploadRequestsPerMinute = null;
                if (options.UseRateLimiter)
                {
                    maxNumberOfMailUploadRequestsPerMinute = MaxNumberOfMailUploadRequestsPerMinute;
                }

                this.MailsUploadRateLimiter = new RequestRateLimiter(maxNumberOfMailUploadRequestsPerMinute);
            }
        }

        /// <summary>
        /// Uses a service built elsewhere, with no version, URL or credential setup, and always
        /// passes null to the rate limiter.
        /// </summary>
        public ExchangeConnection(ExchangeService service)
        {
            this.Service = service;
            this.MailsUploadRateLimiter = new RequestRateLimiter(null);
        }

        /// <summary>
        /// CredentialCache.DefaultNetworkCredentials are the credentials of the security context
        /// the process runs under.
        /// </summary>
        public ExchangeConnection(string url, RootObject root, ConnectionOptions options) :
            this(url, CredentialCache.DefaultNetworkCredentials, root, options)
        {
        }

        public ExchangeConnection(string url, Credentials user, RootObject root, ConnectionOptions options) :
            this(url, Utils.ToNetworkCredential(user), root, options)
        {
        }

        /// <summary>
        /// Follows the same steps as the credential constructor, but authenticates through the
        /// given token provider instead of a NetworkCredential.
        /// </summary>
        public ExchangeConnection(string url, OAuthTokenProvider tokenProvider, RootObject root, ConnectionOptions options)
        {
            using (var factory = new ExchangeServiceFactory())
            {
                factory.SpecifyRequestVersion(GetRequestVersion(options));
                factory.SetUrl(url);
                factory.SetOAuthTokenProvider(tokenProvider);
                factory.SetRootObject(root);

                this.Service = factory.GetService();

                int? maxNumberOfMailUploadRequestsPerMinute = null;
                if (options.UseRateLimiter)
                {
                    maxNumberOfMailUploadRequestsPerMinute = MaxNumberOfMailUploadRequestsPerMinute;
                }

                this.MailsUploadRateLimiter = new RequestRateLimiter(maxNumberOfMailUploadRequestsPerMinute);
            }
        }

        /// <summary>
        /// Disposes the service and then closes the cache mutex. Folder calls made after this fail
        /// on the closed handle, and their public wrappers report that as an error.
        /// </summary>
        public void Dispose()
        {
            this.Service.Dispose();
            this.FolderCacheMutex.Close();
        }

        /// <summary>
        /// Creates the builder without contacting the server, so it can only fail on unexpected
        /// exceptions.
        /// </summary>
        public IError PrepareFolder(out IFolderBuilder folderBuilder)
        {
            folderBuilder = null;

            try
            {
                folderBuilder = new FolderBuilder();
                return ErrorException.Success();
            }
            catch (Exception e)
            {
                return Utils.HandleException(e);
            }
        }

        public IError CreateFolder(IFolder folderToCreate, out EwsId ewsFolderId)
        {
            // The out id is reset first, so a caller that ignores the returned error still sees a
            // default EwsId rather than stale data.
            ewsFolderId = default(EwsId);

            try
            {
                ewsFolderId = CreateFolderImpl(folderToCreate);
                return ErrorException.Success();
            }
            catch (Exception e)
            {
                return Utils.HandleException(e);
            }
        }

        /// <summary>
        /// Resolves a folder path given as an array of names, one name per level. The end trace
        /// line is written only when the lookup succeeds.
        /// </summary>
        public IError FindFolderId(string[] folderPath, out EwsId ewsFolderId)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "FindFolderId " +
                String.Join("/", folderPath)
            );

            ewsFolderId = default(EwsId);

            IError result;

            try
            {
                ewsFolderId = FindFolderIdImpl(folderPath);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "FindFolderId " +
                    String.Join("/", folderPath) +
                    " end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Returns two arrays built from the same listing, EntryIds and EwsIds. Both out values
        /// stay null when the listing fails.
        /// </summary>
        public IError GetFolderMailIds(EwsId ewsFolderId, out string[] mailEntryIds, out string[] mailEwsIds)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "GetFolderMailIds " +
                ewsFolderId.Id
            );

            mailEntryIds = null;
            mailEwsIds = null;

            IError result;

            try
            {
                var ids = Utils.ListMailsIds(this.Service, ewsFolderId);

                mailEntryIds = ids.EntryIds.ToArray();
                mailEwsIds = ids.EwsIds.ToArray();

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "GetFolderMailIds " +
                    ewsFolderId.Id +
                    " end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        public IError PrepareMailsForUpload(out IMailsBulkBuilder mailsBulkBuilder)
        {
            mailsBulkBuilder = null;

            try
            {
                mailsBulkBuilder = new MailsBulkBuilder();
                return ErrorException.Success();
            }
            catch (Exception e)
            {
                return Utils.HandleException(e);
            }
        }

        /// <summary>
        /// Starts an upload and returns its job object without waiting for the upload to finish. A
        /// null bulk or an empty mail array ends up as a returned error.
        /// </summary>
        public IError UploadMailsAsync(IMailsBulk mailsToUpload, MailsUploadMode mode, out IMailsUploadJob uploadJob)
        {
            // The memory check runs before the try block, so an exception from it is not turned
            // into an IError.
            this.EnsureMemoryFreed();

            uploadJob = null;

            try
            {
                uploadJob = UploadMailsAsyncImpl(mailsToUpload.GetMails(), mode);
                return ErrorException.Success();
            }
            catch (Exception e)
            {
                return Utils.HandleException(e);
            }
        }

        /// <summary>
        /// Builds an enumerator for the subfolders of the folder with the given EWS id. Any server
        /// work the constructor does falls inside the trace start and end lines.
        /// </summary>
        public IError EnumerateFoldersMetadata(string parentFolderEwsId, out IFolderMetadataEnumerator foldersMetadata)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "EnumerateFoldersMetadata " +
                parentFolderEwsId
            );

            foldersMetadata = null;

            IError result;

            try
            {
                foldersMetadata = new FolderMetadataEnumerator(parentFolderEwsId, this.Service);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "EnumerateFoldersMetadata " +
                    parentFolderEwsId +
                    " end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Uses the enumerator constructor that takes no parent id, so the enumeration starts from
        /// the service's root object.
        /// </summary>
        public IError EnumerateRootSubfoldersMetadata(out IFolderMetadataEnumerator foldersMetadata)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "EnumerateRootSubfoldersMetadata"
            );

            foldersMetadata = null;

            IError result;

            try
            {
                foldersMetadata = new FolderMetadataEnumerator(this.Service);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "EnumerateRootSubfoldersMetadata end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Passes the caller's syncState to the root enumerator so that it can run an incremental
        /// enumeration.
        /// </summary>
        public IError EnumerateRootSyncSubfoldersMetadata(string syncState, out IFolderMetadataEnumerator foldersMetadata)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "EnumerateRootSyncSubfoldersMetadata"
            );

            foldersMetadata = null;

            IError result;

            try
            {
                foldersMetadata = new FolderMetadataEnumerator(this.Service, syncState);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "EnumerateRootSyncSubfoldersMetadata end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Builds an enumerator for the mails in the folder with the given EWS id.
        /// </summary>
        public IError EnumerateMailsMetadata(string parentFolderEwsId, out IMailMetadataEnumerator mailsMetadata)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "EnumerateMailsMetadata " +
                parentFolderEwsId
            );

            mailsMetadata = null;

            IError result;

            try
            {
                mailsMetadata = new MailMetadataEnumerator(parentFolderEwsId, this.Service);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "EnumerateMailsMetadata " +
                    parentFolderEwsId +
                    " end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Passes syncState as well, so the enumerator can run a synchronization-based enumeration
        /// of that folder's mails.
        /// </summary>
        public IError EnumerateSyncMailsMetadata(string parentFolderEwsId, string syncState, out IMailMetadataEnumerator mailsMetadata)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "EnumerateSyncMailsMetadata " +
                parentFolderEwsId
            );

            mailsMetadata = null;

            IError result;

            try
            {
                mailsMetadata = new MailMetadataEnumerator(parentFolderEwsId, this.Service, syncState);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "EnumerateSyncMailsMetadata " +
                    parentFolderEwsId +
                    " end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Uses a finder built without a parent id and asks it directly for the root folder's
        /// metadata.
        /// </summary>
        public IError FindRootFolderMetadata(out FolderMetadata folderMetadata)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "FindRootFolderMetadata start"
            );

            folderMetadata = default(FolderMetadata);

            IError result;

            try
            {
                var folderMetadataFinder = new FolderMetadataFinder(this.Service);
                folderMetadata = folderMetadataFinder.GetRootFolderMetadata();

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "FindRootFolderMetadata end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Searches for folderName among the children of the given parent folder.
        /// </summary>
        public IError FindFolderMetadata(string parentFolderEwsId, string folderName, out FolderMetadata folderMetadata)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "FindFolderMetadata " +
                parentFolderEwsId
            );

            folderMetadata = default(FolderMetadata);

            IError result;

            try
            {
                var folderMetadataFinder = new FolderMetadataFinder(parentFolderEwsId, this.Service);
                folderMetadata = folderMetadataFinder.FindMetadata(folderName);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "FindFolderMetadata " +
                    parentFolderEwsId +
                    " end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Uses the same root-based finder as FindRootFolderMetadata, but searches for a child by
        /// name instead of returning the root itself.
        /// </summary>
        public IError FindRootSubfolderMetadata(string folderName, out FolderMetadata folderMetadata)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "FindRootSubfolderMetadata start"
            );

            folderMetadata = default(FolderMetadata);

            IError result;

            try
            {
                var folderMetadataFinder = new FolderMetadataFinder(this.Service);
                folderMetadata = folderMetadataFinder.FindMetadata(folderName);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "FindRootSubfolderMetadata end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// On failure, mailMetadata stays default(MailMetadata) and the error is returned.
        /// </summary>
        public IError FindMailMetadata(string mailEwsId, out MailMetadata mailMetadata)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "FindMailMetadata " +
                mailEwsId
            );

            mailMetadata = default(MailMetadata);

            IError result;

            try
            {
                var mailFinder = new MailFinder(this.Service);
                mailMetadata = mailFinder.FindMetadata(mailEwsId);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "FindMailMetadata " +
                    mailEwsId +
                    " end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        public IError GetStatistics(out DocumentContainerInfo statistics)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "GetStatistics"
            );

            // Pre-filled with a "not supported" value, so a failed statistics query leaves the
            // caller that value instead of an empty default.
            statistics = Utils.CreateNotSupportedDocumentContainerInfo();

            IError result;

            try
            {
                statistics = Utils.GetRootFolderStatistics(this.Service);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "GetStatistics end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Exports the given mails and waits at most timeout for the exporter. A timeout or other
        /// failure from WaitForData is returned as is, exportedMails stays null, and no end trace
        /// line is written.
        /// </summary>
        public IError ExportMails(string[] mailEwsIds, int timeout, out IExportedMailsBulk exportedMails)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "ExportMails"
            );

            this.EnsureMemoryFreed();

            exportedMails = null;

            IError result;

            try
            {
                // The exporter is disposed when the using block ends, so GetData() must be called
                // inside it, before disposal.
                using (var exporter = new MailsBulkExporter(mailEwsIds, this.Service))
                {
                    result = exporter.WaitForData(timeout);
                    if (result.GetCode() != ErrorCode.SUCCESS)
                    {
                        return result;
                    }

                    exportedMails = exporter.GetData();
                }

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "ExportMails end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Passes the inner Service.Service object to the engine, while UploadMail passes the
        /// wrapper itself.
        /// </summary>
        public IError GetUserPhoto(string userSmtpAddress, ushort photoSize, out byte[] photo)
        {
            Trace.WriteLine(
                DateTime.Now.ToString("HH:mm:ss tt ") +
                "GetUserPhoto " +
                userSmtpAddress + " " +
                photoSize
            );

            photo = null;

            IError result;

            try
            {
                photo = ExchangeConnectionEngine.GetUserPhoto(this.Service.Service, userSmtpAddress, photoSize);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "GetUserPhoto " +
                    userSmtpAddress + " " +
                    photoSize +
                    " end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Uploads a single mail synchronously, without going through MailsUploadRateLimiter,
        /// unlike UploadMailsAsync.
        /// </summary>
        public IError UploadMail(Mail mailToUpload, MailsUploadMode mode, out EwsId ewsId)
        {
            ewsId = default(EwsId);

            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "UploadMail"
            );

            IError result;

            try
            {
                ewsId = ExchangeConnectionEngine.UploadMail(this.Service, mailToUpload, mode);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "UploadMail " +
                    ewsId.Id +
                    " end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Forwards the mail to the recipients given as a single string, with body as the added
        /// message text.
        /// </summary>
        public IError ForwardMail(EwsId ewsId, string recipients, string body)
        {
            Trace.WriteLine(
                DateTime.Now.ToString("HH:mm:ss tt ") +
                "ForwardMail " +
                ewsId.Id + ", " +
                recipients
            );

            IError result;

            try
            {
                ExchangeConnectionEngine.ForwardMail(this.Service.Service, ewsId, recipients, body);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "ForwardMail end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// Deletes the mail with the given EWS id through the inner service object. The caller gets
        /// only success or an error, with no out value.
        /// </summary>
        public IError DeleteMail(string mailEwsId)
        {
            var startTime = DateTime.Now;
            Trace.WriteLine(
                startTime.ToString("HH:mm:ss tt ") +
                "DeleteMail " +
                mailEwsId
            );

            IError result;

            try
            {
                ExchangeConnectionEngine.DeleteMail(this.Service.Service, mailEwsId);

                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "DeleteMail end"
                );

                result = ErrorException.Success();
            }
            catch (Exception e)
            {
                result = Utils.HandleException(e);
            }

            return result;
        }

        private static void SetCertificateValidation()
        {
            // Accepts a server certificate only when the TLS check reports no policy errors. Name
            // mismatches, untrusted chains and unavailable certificates are all rejected.
            ServicePointManager.ServerCertificateValidationCallback =
                (sender, certificate, chain, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };
        }

        /// <summary>
        /// Creating folders both reads and updates the shared id cache, so the whole Create call
        /// runs under the mutex, and the finally block releases it even when Create throws.
        /// </summary>
        private EwsId CreateFolderImpl(IFolder folderToCreate)
        {
            var folderCreator = new FolderCreator(this.Service);

            this.FolderCacheMutex.WaitOne();
            try
            {
                return folderCreator.Create(folderToCreate, ref FolderIdsCache);
            }
            finally
            {
                this.FolderCacheMutex.ReleaseMutex();
            }
        }

        private EwsId FindFolderIdImpl(string[] folderPath)
        {
            // The lock covers only the cache-backed lookup. The null check and the id conversion
            // after it need no shared state.
            this.FolderCacheMutex.WaitOne();
            FolderIdType folderId;
            try
            {
                folderId = (Utils.FindFolder(this.Service, folderPath, ref FolderIdsCache) as FolderIdType);
            }
            finally
            {
                this.FolderCacheMutex.ReleaseMutex();
            }

            // A null result from FindFolder, or one that is not a FolderIdType, becomes
            // FOLDER_FIND_ERROR. Its argument exception carries the joined path, for example
            // "Inbox/Archive" for {"Inbox","Archive"}, and no stack trace is captured.
            if (folderId == null)
            {
                throw new ErrorException(
                    ErrorCode.FOLDER_FIND_ERROR,
                    new ArgumentException(String.Join("/", folderPath), "folderPath"),
                    false);
            }

            return Utils.ToEwsId(folderId);
        }

        private IMailsUploadJob UploadMailsAsyncImpl(Mail[] mailsToUpload, MailsUploadMode mode)
        {
            if (mailsToUpload.Length == 0)
            {
                // An empty batch is rejected before any upload action is built or the rate limiter
                // is used.
                throw new ErrorException(ErrorCode.NO_MAILS_FOR_UPLOAD);
            }

            var uploadAction = MailsUploadAction.Create(this.Service, mailsToUpload, mode);
            // Every batch from this connection shares one MailsUploadRateLimiter, so concurrent
            // uploads are limited together and not one batch at a time.
            return uploadAction.Apply(this.MailsUploadRateLimiter);
        }

        /// <summary>
        /// GetTotalMemory(false) reads the managed heap size without forcing a collection first.
        /// Above 50,000,000 bytes the size is traced and a full collection is run. For example,
        /// 60,000,000 triggers a collection and 40,000,000 does nothing.
        /// </summary>
        private void EnsureMemoryFreed()
        {
            var usedMemory = GC.GetTotalMemory(false);
            if (usedMemory > 50000000L)
            {
                Trace.WriteLine(
                    DateTime.Now.ToString("HH:mm:ss tt ") +
                    "Consumed memory " +
                    usedMemory
                );

                GC.Collect();
            }
        }
    }
}

/*
 * Checks the rules behind the jobs directly, with no server: which failures the retry strategies
 * repeat and how long they pause, the LRU cache's eviction order, resolving folder paths from
 * cached parents, picking a photo size, mapping exceptions and response messages to ErrorCodes,
 * keeping failed mails' bulk positions across retries, and splitting recipient lists. Response
 * messages are built by hand with Message, so every case is fixed in the test.
 */
using System;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml;
using ComEwsAdapter.ExchangeWebService;
using MsExchange.Ews;
using Xunit;

// The rules the jobs rest on, in the classes that hold them.
public class RulesTests
{
    // Retries without pausing, up to a fixed number of times.
    sealed class CountingReTryStrategy : ReTryStrategy
    {
        /// <summary>
        /// Per instance, and Clone hands back a fresh instance with the full count. The
        /// post-decrement gives true at 2, true at 1 and false at 0, so two retries.
        /// </summary>
        int RetriesLeft = 2;

        public override ReTryStrategy Clone() { return new CountingReTryStrategy(); }

        public override bool CanReTry(int? millisecondsToWait) { return RetriesLeft-- > 0; }
    }

    /// <summary>
    /// ResponseCodeSpecified must be true for the serializer-style code field to count; MessageText
    /// is set to the code's name, so tests can predict it.
    /// </summary>
    static T Message<T>(ResponseClassType responseClass, ResponseCodeType code) where T : ResponseMessageType, new()
    {
        return new T { ResponseClass = responseClass, ResponseCode = code, ResponseCodeSpecified = true, MessageText = code.ToString() };
    }

    [Fact]
    public void TransientFailuresAreRetriedAndPermanentOnesAreNot()
    {
        var strategy = new BasicReTryStrategy(null);
        int? wait;
        // A connection failure is retried, while a failed name lookup is treated as permanent.
        Assert.True(strategy.NeedReTry((Exception)new WebException("down", WebExceptionStatus.ConnectFailure), out wait));
        Assert.False(strategy.NeedReTry((Exception)new WebException("no such host", WebExceptionStatus.NameResolutionFailure), out wait));
        Assert.True(strategy.NeedReTry((Exception)new IOException(), out wait));
        Assert.True(strategy.NeedReTry((Exception)new SoapException("fault", SoapException.ServerFaultCode), out wait));
        Assert.True(strategy.NeedReTry((Exception)new SoapException("busy", new XmlQualifiedName("ErrorServerBusy")), out wait));
        // The busy code sets a pause of 300000 as well as allowing the retry.
        Assert.Equal(300000, wait);
        // An unknown fault code is not retried, although the generic server fault code above is.
        Assert.False(strategy.NeedReTry((Exception)new SoapException("odd", new XmlQualifiedName("NoSuchCode")), out wait));
        // An InvalidOperationException is retried only when it wraps an XmlException.
        Assert.True(strategy.NeedReTry((Exception)new InvalidOperationException("xml", new XmlException()), out wait));
        Assert.False(strategy.NeedReTry((Exception)new InvalidOperationException("bare"), out wait));
        Assert.False(strategy.NeedReTry((Exception)new ArgumentException(), out wait));
    }

    [Fact]
    public void ResponseCodesAndMessageListsDecideARetry()
    {
        var strategy = new BasicReTryStrategy(null);
        int? wait;
        Assert.False(strategy.NeedReTry(ResponseCodeType.ErrorInternalServerError, out wait));
        // A retryable code need not set a pause: wait stays null here.
        Assert.True(strategy.NeedReTry(ResponseCodeType.ErrorMailboxStoreUnavailable, out wait));
        Assert.Null(wait);
        Assert.False(strategy.NeedReTry(ResponseCodeType.ErrorItemNotFound, out wait));
        // A response without any messages counts as retryable.
        Assert.True(strategy.NeedReTry(new GetItemResponseType(), out wait));
        var response = new GetItemResponseType { ResponseMessages = new ArrayOfResponseMessagesType {
            Items = new ResponseMessageType[] { Message<ItemInfoResponseMessageType>(ResponseClassType.Error, ResponseCodeType.ErrorServerBusy) } } };
        // A busy code inside the message list decides the retry and its pause, as the bare code
        // does.
        Assert.True(strategy.NeedReTry(response, out wait));
        Assert.Equal(300000, wait);
    }

    [Fact]
    public void TryRepeatsATransientFailureAndRethrowsAPermanentOne()
    {
        int calls = 0;
        // The first call throws a transient IOException and the second succeeds; Try hands back
        // the second call's result, and the counting strategy retries without sleeping.
        var photo = new CountingReTryStrategy().Try<GetUserPhotoResponseMessageType, string>(address =>
        {
            if (++calls == 1)
            {
                throw new IOException("reset");
            }
            return new GetUserPhotoResponseMessageType { PictureData = new byte[] { 1 } };
        }, "a@b");
        Assert.Equal(2, calls);
        Assert.Equal(new byte[] { 1 }, photo.PictureData);

        calls = 0;
        // A permanent failure is rethrown after a single call, with no retry.
        Assert.Throws<ArgumentException>(() => new CountingReTryStrategy().Try<GetItemResponseType, string>(id => { calls++; throw new ArgumentException(); }, "x"));
        Assert.Equal(1, calls);
    }

    [Fact]
    public void BasicReTryStrategyAllowsThreeFixedPausesThenRefuses()
    {
        var strategy = new BasicReTryStrategy(null);
        // Three retries are allowed, the fourth is refused.
        Assert.True(strategy.CanReTry(0));
        Assert.True(strategy.CanReTry(0));
        Assert.True(strategy.CanReTry(0));
        Assert.False(strategy.CanReTry(0));
    }

    [Fact]
    public void LeastRecentlyUsedCacheEvictsTheEntryUsedLongestAgo()
    {
        // Trace at capacity 2: a and b are set; reading a makes b the oldest, so setting c evicts
        // b. Re-setting a updates its value and makes it newest, so setting d then evicts c, and a
        // reads 4.
        var cache = new Utils.LeastRecentlyUsedCache<string, int>(2);
        int value;
        cache.Set("a", 1);
        cache.Set("b", 2);
        Assert.True(cache.TryGetValue("a", out value));
        cache.Set("c", 3);
        Assert.False(cache.TryGetValue("b", out value));
        Assert.True(cache.TryGetValue("a", out value));
        cache.Set("a", 4);
        cache.Set("d", 5);
        Assert.False(cache.TryGetValue("c", out value));
        Assert.True(cache.TryGetValue("a", out value));
        Assert.Equal(4, value);

        // With capacity 1, each new key evicts the previous one.
        var single = new Utils.LeastRecentlyUsedCache<string, int>(1);
        single.Set("x", 1);
        single.Set("y", 2);
        Assert.False(single.TryGetValue("x", out value));
        Assert.True(single.TryGetValue("y", out value));
        // The evicted node is unlinked, not left hanging from the head.
        var head = typeof(Utils.LeastRecentlyUsedCache<string, int>).GetField("head", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(single);
        Assert.Null(head.GetType().GetProperty("Next").GetValue(head));
        // A capacity of 0 is refused.
        Assert.Throws<ArgumentOutOfRangeException>(() => new Utils.LeastRecentlyUsedCache<string, int>(0));
    }

    [Fact]
    public void FolderPathsResolveFromTheNearestCachedParent()
    {
        var root = new RootObject { Type = RootType.MAILBOX_ARCHIVE, IdType = RootIdType.SELF_CONNECTION, Id = "a@example.test" };
        // An archive root, so the fallback below shows the archive's distinguished root.
        var service = new ExchangeService(null, RootObjectServicesProvider.Create(root), null);
        var cache = new Utils.LeastRecentlyUsedCache<string, EwsId>(10);
        // Keys take the form GetFullPath gives: upper-cased names, each followed by a slash, as in
        // "INBOX/A/".
        cache.Set("INBOX/", new EwsId { Id = "inbox" });
        cache.Set("INBOX/A/", new EwsId { Id = "a" });
        Assert.Equal("INBOX/A/", Utils.GetFullPath(new[] { "Inbox", "a" }));
        // A negative end counts from the end: start 1 and end -1 over {1,2,3,4} keep {2,3}.
        Assert.Equal(new[] { 2, 3 }, Utils.Slice(new[] { 1, 2, 3, 4 }, 1, -1));

        var path = new[] { "inbox", "A", "B", "C" };
        var cachedPath = "";
        // The longest cached prefix of inbox/A/B/C is "INBOX/A/", so its id is the parent, the
        // path is cut to the unresolved B and C, and cachedPath is set to the matched key.
        var parent = Utils.GetNearestParentFolderId(ref path, cache, ref cachedPath, service);
        Assert.Equal("a", ((FolderIdType)parent).Id);
        Assert.Equal(new[] { "B", "C" }, path);
        Assert.Equal("INBOX/A/", cachedPath);

        var folders = new[] { new FolderDescriptor { Name = "Inbox" }, new FolderDescriptor { Name = "X" } };
        cachedPath = "";
        // The descriptor overload trims the matched Inbox level the same way, leaving only X.
        Utils.GetNearestParentFolderId(ref folders, cache, ref cachedPath, service);
        Assert.Equal("X", Assert.Single(folders).Name);

        var unknown = new[] { "Other" };
        cachedPath = "";
        // With no cached prefix, the parent is the root type's distinguished folder and the path
        // and cachedPath are left as they were.
        parent = Utils.GetNearestParentFolderId(ref unknown, cache, ref cachedPath, service);
        Assert.Equal(DistinguishedFolderIdNameType.archivemsgfolderroot, ((DistinguishedFolderIdType)parent).Id);
        Assert.Equal(new[] { "Other" }, unknown);
        Assert.Equal("", cachedPath);
    }

    [Fact]
    public void PhotoSizeIsTheNearestAvailableSide()
    {
        // Worked numbers for the nearest side: 55 is 7 from 48 and 9 from 64, so 48; 56 is 8 from
        // each and gets 64; 575 is 71 from 504 and 73 from 648, so 504; anything larger gets 648.
        Assert.Equal(UserPhotoSizeType.HR48x48, Utils.ToRequestPhotoSize(1));
        Assert.Equal(UserPhotoSizeType.HR48x48, Utils.ToRequestPhotoSize(55));
        Assert.Equal(UserPhotoSizeType.HR64x64, Utils.ToRequestPhotoSize(56));
        Assert.Equal(UserPhotoSizeType.HR504x504, Utils.ToRequestPhotoSize(575));
        Assert.Equal(UserPhotoSizeType.HR648x648, Utils.ToRequestPhotoSize(UInt16.MaxValue));
    }

    [Fact]
    public void ExceptionsAndResponsesMapToErrors()
    {
        // A SOAP fault becomes SOAP_ERROR with the fault code's name as the first parameter.
        var soap = Utils.HandleException(new SoapException("fault", new XmlQualifiedName("ErrorAccessDenied")));
        Assert.Equal(ErrorCode.SOAP_ERROR, soap.GetCode());
        Assert.Equal("ErrorAccessDenied", soap.GetParameters()[0]);
        Assert.Equal(ErrorCode.IO_ERROR, Utils.HandleException(new IOException("disk")).GetCode());
        Assert.Equal(ErrorCode.WEB_REQUEST_TIMEOUT_ERROR, Utils.HandleException(new WebException("slow", WebExceptionStatus.Timeout)).GetCode());
        // Among web failures only a timeout has its own code; a connection failure maps to
        // UNKNOWN.
        Assert.Equal(ErrorCode.UNKNOWN, Utils.HandleException(new WebException("down", WebExceptionStatus.ConnectFailure)).GetCode());
        // An InvalidOperationException is mapped by its inner exception; without one it gives
        // UNKNOWN and carries the exception itself as parameter.
        Assert.Equal(ErrorCode.IO_ERROR, Utils.HandleException(new InvalidOperationException("wrapped", new IOException())).GetCode());
        var unknown = Utils.HandleException(new InvalidOperationException("bare"));
        Assert.Equal(ErrorCode.UNKNOWN, unknown.GetCode());
        Assert.IsType<InvalidOperationException>(unknown.GetParameters()[0]);
        var coded = new ErrorException(ErrorCode.NO_MAILS_FOR_UPLOAD);
        // An ErrorException is handed back as the same instance, keeping its code.
        Assert.Same(coded, Utils.HandleException(coded));

        // A Warning counts as an error as well; the parameters are the code's name and the message
        // text, both "ErrorItemNotFound" because of how Message fills them.
        var warning = Utils.GetResponseError(Message<ResponseMessageType>(ResponseClassType.Warning, ResponseCodeType.ErrorItemNotFound));
        Assert.Equal(ErrorCode.SERVER_RESPONSE_ERROR, warning.GetCode());
        Assert.Equal(new object[] { "ErrorItemNotFound", "ErrorItemNotFound" }, warning.GetParameters());
        // Without ResponseCodeSpecified the code is reported as "Unknown".
        Assert.Equal("Unknown", Utils.GetResponseError(new ResponseMessageType { ResponseClass = ResponseClassType.Error }).GetParameters()[0]);
        // A Success message gives null, meaning no error.
        Assert.Null(Utils.GetResponseError(Message<ResponseMessageType>(ResponseClassType.Success, ResponseCodeType.NoError)));
    }

    [Fact]
    public void FailedMailsKeepTheirBulkPositionsAcrossRetries()
    {
        var items = new[] { new UploadItemType(), new UploadItemType(), new UploadItemType() };
        // The filter names the response codes that send an item back for another try.
        AsyncJob.ResponseCodeFilter busy = code => code == ResponseCodeType.ErrorServerBusy;
        var result = new MailsUploadJobResult();

        // Round one: item 0 succeeds, item 1 is busy and is handed back for retry, item 2 fails
        // for good and is recorded at its position.
        var retried = result.RetrieveItemErrors(new ResponseMessageType[] {
            Message<UploadItemsResponseMessageType>(ResponseClassType.Success, ResponseCodeType.NoError),
            Message<UploadItemsResponseMessageType>(ResponseClassType.Error, ResponseCodeType.ErrorServerBusy),
            Message<UploadItemsResponseMessageType>(ResponseClassType.Error, ResponseCodeType.ErrorFolderNotFound) }, items, busy);
        Assert.Same(items[1], Assert.Single(retried));

        retried = result.RetrieveItemErrors(new ResponseMessageType[] {
            Message<UploadItemsResponseMessageType>(ResponseClassType.Error, ResponseCodeType.ErrorServerBusy) }, retried, busy);
        Assert.Single(retried);
        // The busy item stays among the errors while it waits, so with item 2 the count is 2.
        Assert.Equal(2, result.MailErrorsCount);

        retried = result.RetrieveItemErrors(new ResponseMessageType[] {
            Message<UploadItemsResponseMessageType>(ResponseClassType.Success, ResponseCodeType.NoError) }, retried, busy);
        Assert.Empty(retried);
        IMailUploadResult failure;
        Assert.Equal(1, result.MailErrorsCount);
        result.MailError(0, out failure);
        // Once the retried item succeeds its error is removed; the one left keeps bulk position 2,
        // although later rounds saw shorter lists.
        Assert.Equal(2, failure.MailPositionInBulk);
        // Asking past the last error gives UNKNOWN.
        Assert.Equal(ErrorCode.UNKNOWN, result.MailError(1, out failure).GetCode());
    }

    [Fact]
    public void RecipientsAreSplitOnSemicolonsTrimmedAndEmptyOnesLeftOut()
    {
        // Splits on semicolons, trims each part and drops the empty ones, so the input yields two
        // addresses, each of Mailbox type.
        var recipients = ExchangeConnectionEngine.CreateRecipients(" a@example.test;; b@example.test ; ");
        Assert.Equal(new[] { "a@example.test", "b@example.test" }, Array.ConvertAll(recipients, r => r.EmailAddress));
        Assert.All(recipients, r => Assert.Equal(MailboxTypeType.Mailbox, r.MailboxType));
    }
}

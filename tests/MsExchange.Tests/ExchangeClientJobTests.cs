using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using EwsServer;
using MsExchange.Ews;
using Xunit;

// One test a job, through ExchangeClient as a COM caller uses it, against the stand-in server.
public class ExchangeClientJobTests : IClassFixture<MailServerFixture>
{
    /// <summary>
    /// The same fixture instance is handed to every test of this class, so its server, accounts and
    /// photo are set up once.
    /// </summary>
    readonly MailServerFixture Fixture;
    /// <summary>
    /// xUnit builds a new class instance for each test, so every test gets a fresh connection
    /// signed in with the fixture's default account and MAILBOX root.
    /// </summary>
    readonly IExchangeConnection Alice;

    public ExchangeClientJobTests(MailServerFixture fixture)
    {
        Fixture = fixture;
        Alice = fixture.Connect();
    }

    /// <summary>
    /// Appends a hyphen and the first 8 of the 32 hex digits that the "N" Guid format gives, e.g.
    /// "Top" becomes "Top-" plus eight hex digits, so folder names don't clash between tests on the
    /// shared server.
    /// </summary>
    static string Unique(string name)
    {
        return name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    /// <summary>
    /// Stops quietly when IsValid fails or reports false, but fails the test when GetValue fails on
    /// an item IsValid accepted. The sync state is read only after the last item, so it covers the
    /// whole pass; its error code is not checked.
    /// </summary>
    static List<FolderMetadata> Drain(IFolderMetadataEnumerator enumerator, out string syncState)
    {
        var result = new List<FolderMetadata>();
        bool valid;
        FolderMetadata value;
        while (enumerator.IsValid(out valid).GetCode() == ErrorCode.SUCCESS && valid)
        {
            Assert.Equal(ErrorCode.SUCCESS, enumerator.GetValue(out value).GetCode());
            result.Add(value);
            enumerator.Next();
        }
        enumerator.GetSyncState(out syncState);
        return result;
    }

    /// <summary>
    /// Same loop as the folder overload, for mail metadata and its sync state.
    /// </summary>
    static List<MailMetadata> Drain(IMailMetadataEnumerator enumerator, out string syncState)
    {
        var result = new List<MailMetadata>();
        bool valid;
        MailMetadata value;
        while (enumerator.IsValid(out valid).GetCode() == ErrorCode.SUCCESS && valid)
        {
            Assert.Equal(ErrorCode.SUCCESS, enumerator.GetValue(out value).GetCode());
            result.Add(value);
            enumerator.Next();
        }
        enumerator.GetSyncState(out syncState);
        return result;
    }

    /// <summary>
    /// Asserts that the listing succeeded and keeps only the EWS ids, dropping the paired entry
    /// ids.
    /// </summary>
    static string[] MailIds(IExchangeConnection connection, EwsId folderId)
    {
        string[] entryIds, ewsIds;
        Assert.Equal(ErrorCode.SUCCESS, connection.GetFolderMailIds(folderId, out entryIds, out ewsIds).GetCode());
        return ewsIds;
    }

    [Fact]
    public void ConnectToSignsInAsTheProcessAccount()
    {
        string baseUrl;
        // A private server whose only mailbox is the one this test connects to, so the fixture's
        // server and accounts play no part.
        var server = MailServerFixture.StartServer(out baseUrl, "owner@example.test");
        try
        {
            IExchangeConnection connection;
            var root = new RootObject { Type = RootType.MAILBOX, IdType = RootIdType.SELF_CONNECTION, Id = "owner@example.test" };
            // ConnectTo is given no Credentials at all, unlike ConnectToAsUser.
            Assert.Equal(ErrorCode.SUCCESS, new ExchangeClient().ConnectTo(baseUrl + "/EWS/Exchange.asmx", root, new ConnectionOptions(), out connection).GetCode());
            FolderMetadata inbox;
            connection.FindRootSubfolderMetadata("Inbox", out inbox);
            // The Inbox's result code is not checked; getting back a folder of container type
            // INBOX is what shows the connection reached the mailbox.
            Assert.Equal(FolderContainerType.INBOX, inbox.ContainerType);
        }
        finally
        {
            // Stopped in finally so the private server goes down even when an assertion throws;
            // the shared server is stopped by the fixture's Dispose instead.
            server.Stop();
        }
    }

    [Fact]
    public void ConnectToAsAppGetsATokenAndImpersonatesTheMailbox()
    {
        IExchangeConnection connection;
        var root = new RootObject { Type = RootType.MAILBOX, IdType = RootIdType.PRIMARY_SMTP_ADDRESS, Id = MailServerFixture.Bob };
        // Signs in with the application identity that the fixture registered under its tenant and
        // client ids, and names the target mailbox by primary SMTP address rather than by the
        // signed-in account.
        Assert.Equal(ErrorCode.SUCCESS, new ExchangeClient().ConnectToAsApp(Fixture.Url, MailServerFixture.App, root, new ConnectionOptions(), out connection).GetCode());
        var folderId = MailServerFixture.CreateFolder(connection, Unique("App"));

        // The new folder's Owner in the store must be that exact mailbox object, which shows the
        // call acted on the impersonated mailbox.
        Assert.Same(Fixture.Server.Store.Mailboxes[MailServerFixture.Bob], Fixture.Server.Store.Folders[folderId.Id].Owner);
    }

    [Theory]
    [InlineData(RootType.MAILBOX, "Top of Information Store")]
    [InlineData(RootType.MAILBOX_RECOVERABLE_ITEMS, "Recoverable Items")]
    [InlineData(RootType.MAILBOX_ARCHIVE, "Archive")]
    [InlineData(RootType.PUBLIC_FOLDER_ROOT, "IPM_SUBTREE")]
    public void EachRootTypeReachesItsOwnRoot(RootType type, string rootName)
    {
        FolderMetadata root;
        // Each case signs in as the default account with a different root type; the display name
        // tells which root the connection resolved.
        Assert.Equal(ErrorCode.SUCCESS, Fixture.Connect(type).FindRootFolderMetadata(out root).GetCode());
        Assert.Equal(rootName, root.DisplayName);
    }

    [Fact]
    public void CreateFolderCreatesTheMissingLevelsAndFindFolderIdFindsThem()
    {
        var top = Unique("Top");
        var middleId = MailServerFixture.CreateFolder(Alice, top, "Middle");
        // Uses a second connection, so the existing Top and Middle levels have to be found on the
        // server before Leaf is added under them.
        var leafId = MailServerFixture.CreateFolder(Fixture.Connect(), top, "Middle", "Leaf");

        EwsId found;
        // Path elements are given in another case ("TOP-…", "middle") and still resolve, so lookup
        // by name ignores case.
        Assert.Equal(ErrorCode.SUCCESS, Fixture.Connect().FindFolderId(new[] { top.ToUpper(), "middle", "Leaf" }, out found).GetCode());
        Assert.Equal(leafId.Id, found.Id);
        // Leaf hangs from the Middle made by the first call, not from a duplicate the second call
        // could have created.
        Assert.Equal(middleId.Id, Fixture.Server.Store.Folders[leafId.Id].Parent.Id);
    }

    [Fact]
    public void GetFolderMailIdsPairsEntryIdsWithEwsIds()
    {
        var folderId = MailServerFixture.CreateFolder(Alice, Unique("Ids"));
        var first = MailServerFixture.Upload(Alice, MailServerFixture.NewMail(folderId, "one"));
        var second = MailServerFixture.Upload(Alice, MailServerFixture.NewMail(folderId, "two"));

        string[] entryIds, ewsIds;
        Assert.Equal(ErrorCode.SUCCESS, Alice.GetFolderMailIds(folderId, out entryIds, out ewsIds).GetCode());
        // EWS ids come back in upload order, and each entry id is ToHexEntryId of the EWS id at
        // the same index.
        Assert.Equal(new[] { first.Id, second.Id }, ewsIds);
        Assert.Equal(MailStore.ToHexEntryId(second.Id), entryIds[1]);
    }

    [Fact]
    public void UploadMailsAsyncUploadsTheBulkAndReportsFailuresByPosition()
    {
        var folderId = MailServerFixture.CreateFolder(Alice, Unique("Bulk"));
        IMailsBulkBuilder builder;
        IMailsBulk bulk;
        IMailsUploadJob job;
        Alice.PrepareMailsForUpload(out builder);
        builder.AddMail(MailServerFixture.NewMail(folderId, "one"));
        // The second of three mails points at a folder id the store doesn't hold, so it is the one
        // meant to fail.
        builder.AddMail(MailServerFixture.NewMail(new EwsId { Id = "F-missing" }, "lost"));
        builder.AddMail(MailServerFixture.NewMail(folderId, "three"));
        builder.GetMailsBulk(out bulk);

        Assert.Equal(ErrorCode.SUCCESS, Alice.UploadMailsAsync(bulk, MailsUploadMode.CREATE, out job).GetCode());
        var result = job.GetResult(30000);

        // One bad mail does not fail the job: the job result is SUCCESS and the failure is
        // reported per mail, with the other two stored.
        Assert.Equal(ErrorCode.SUCCESS, result.JobExecutionResult.GetCode());
        Assert.Equal(2, MailIds(Alice, folderId).Length);
        IMailUploadResult failure;
        Assert.Equal(1, result.MailErrorsCount);
        result.MailError(0, out failure);
        // The position is the zero-based index in the bulk: the missing-folder mail was added
        // second, so 1.
        Assert.Equal(1, failure.MailPositionInBulk);
        Assert.Equal(ErrorCode.SERVER_RESPONSE_ERROR, failure.Result.GetCode());
    }

    [Fact]
    public void CancelStopsAPendingUploadJob()
    {
        var folderId = MailServerFixture.CreateFolder(Alice, Unique("Cancel"));
        IMailsBulkBuilder builder;
        IMailsBulk bulk;
        IMailsUploadJob job;
        Alice.PrepareMailsForUpload(out builder);
        builder.AddMail(MailServerFixture.NewMail(folderId, "one"));
        builder.GetMailsBulk(out bulk);

        // Makes the shared server slow to answer, so the job is still pending when Cancel runs;
        // finally sets it back to 0 for the tests that follow.
        Fixture.Server.LatencyMilliseconds = 3000;
        try
        {
            Assert.Equal(ErrorCode.SUCCESS, Alice.UploadMailsAsync(bulk, MailsUploadMode.CREATE, out job).GetCode());
            Assert.Equal(ErrorCode.SUCCESS, job.Cancel().GetCode());
            // A cancelled job reports MAILS_UPLOAD_JOB_CANCELED as its overall result, not
            // SUCCESS.
            Assert.Equal(ErrorCode.MAILS_UPLOAD_JOB_CANCELED, job.GetResult(20000).JobExecutionResult.GetCode());
        }
        finally
        {
            Fixture.Server.LatencyMilliseconds = 0;
        }
    }

    [Fact]
    public void UploadMailCreatesAndThenUpdatesByEntryId()
    {
        var folderId = MailServerFixture.CreateFolder(Alice, Unique("Upload"));
        var created = MailServerFixture.Upload(Alice, MailServerFixture.NewMail(folderId, "first"));

        var changed = MailServerFixture.NewMail(folderId, "second version");
        // Giving the mail the hex entry id of the stored one makes CREATE_OR_UPDATE replace it:
        // the same EWS id comes back, the folder still holds one mail, and the stored data is the
        // new one.
        changed.Id = MailStore.ToHexEntryId(created.Id);
        var updated = MailServerFixture.Upload(Alice, changed, MailsUploadMode.CREATE_OR_UPDATE);

        Assert.Equal(created.Id, updated.Id);
        Assert.Single(MailIds(Alice, folderId));
        Assert.Equal(changed.Data, Fixture.Server.Store.Items[created.Id].Data);
    }

    [Fact]
    public void EnumerateFoldersMetadataListsSubfolders()
    {
        var top = Unique("Tree");
        var parentId = MailServerFixture.CreateFolder(Alice, top);
        MailServerFixture.CreateFolder(Alice, top, "One");
        MailServerFixture.CreateFolder(Alice, top, "Two");
        string syncState;

        IFolderMetadataEnumerator children, rootChildren;
        Assert.Equal(ErrorCode.SUCCESS, Alice.EnumerateFoldersMetadata(parentId.Id, out children).GetCode());
        // Only the two direct children come back, in creation order.
        Assert.Equal(new[] { "One", "Two" }, Drain(children, out syncState).Select(f => f.DisplayName));

        Assert.Equal(ErrorCode.SUCCESS, Alice.EnumerateRootSubfoldersMetadata(out rootChildren).GetCode());
        // Among the root's subfolders the Inbox carries container type INBOX and the system flag.
        var inbox = Drain(rootChildren, out syncState).Single(f => f.DisplayName == "Inbox");
        Assert.Equal(FolderContainerType.INBOX, inbox.ContainerType);
        Assert.True(inbox.IsSystem);
    }

    [Fact]
    public void EnumerateRootSyncSubfoldersMetadataResumesFromTheReturnedState()
    {
        // Signs in as the second account with its own password, so the sync runs over that mailbox
        // rather than the one the Alice connection uses.
        var connection = Fixture.Connect(user: MailServerFixture.Bob, password: "bob-secret");
        IFolderMetadataEnumerator all, changes;
        string syncState, nextState;
        // An empty sync state asks for everything: each existing folder comes back as a CREATE,
        // Sent Items among them.
        Assert.Equal(ErrorCode.SUCCESS, connection.EnumerateRootSyncSubfoldersMetadata("", out all).GetCode());
        Assert.Contains(Drain(all, out syncState), f => f.DisplayName == "Sent Items" && f.TypeOfChange == ChangeType.CREATE);

        var name = Unique("Synced");
        var folderId = MailServerFixture.CreateFolder(connection, "Inbox", name);
        Assert.Equal(ErrorCode.SUCCESS, connection.EnumerateRootSyncSubfoldersMetadata(syncState, out changes).GetCode());
        var changed = Drain(changes, out nextState);

        // After one folder is added under Inbox, the delta holds exactly two entries: the new
        // folder as CREATE, then its parent Inbox as UPDATE.
        Assert.Equal(new[] { name, "Inbox" }, changed.Select(f => f.DisplayName));
        Assert.Equal(new[] { ChangeType.CREATE, ChangeType.UPDATE }, changed.Select(f => f.TypeOfChange).ToArray());
        Assert.Equal(folderId.Id, changed[0].Key);
        // Each sync pass hands back a new state to resume from.
        Assert.NotEqual(syncState, nextState);
    }

    [Fact]
    public void EnumerateSyncMailsMetadataResumesFromTheReturnedState()
    {
        var folderId = MailServerFixture.CreateFolder(Alice, Unique("Mails"));
        var kept = MailServerFixture.Upload(Alice, MailServerFixture.NewMail(folderId, "kept"));
        var removed = MailServerFixture.Upload(Alice, MailServerFixture.NewMail(folderId, "removed"));
        IMailMetadataEnumerator all, changes;
        string syncState, nextState;

        Assert.Equal(ErrorCode.SUCCESS, Alice.EnumerateMailsMetadata(folderId.Id, out all).GetCode());
        var mails = Drain(all, out syncState);
        // Key carries the EWS id and Id the hex entry id, and Size equals the byte length of the
        // stored data.
        Assert.Equal(new[] { kept.Id, removed.Id }, mails.Select(m => m.Key));
        Assert.Equal(MailStore.ToHexEntryId(kept.Id), mails[0].Id);
        Assert.Equal((uint)Fixture.Server.Store.Items[kept.Id].Data.Length, mails[0].Size);

        Assert.Equal(ErrorCode.SUCCESS, Alice.DeleteMail(removed.Id).GetCode());
        var added = MailServerFixture.Upload(Alice, MailServerFixture.NewMail(folderId, "added"));
        Assert.Equal(ErrorCode.SUCCESS, Alice.EnumerateSyncMailsMetadata(folderId.Id, syncState, out changes).GetCode());
        var changed = Drain(changes, out nextState);

        // Only changes since the state come back: the deletion first, then the new mail; the
        // untouched mail is absent.
        Assert.Equal(new[] { removed.Id, added.Id }, changed.Select(m => m.Key));
        Assert.Equal(new[] { ChangeType.DELETE, ChangeType.CREATE }, changed.Select(m => m.TypeOfChange).ToArray());
        // A state the server can't parse fails as SERVER_RESPONSE_ERROR rather than falling back
        // to a full sync.
        Assert.Equal(ErrorCode.SERVER_RESPONSE_ERROR, Alice.EnumerateSyncMailsMetadata(folderId.Id, "not a sync state", out changes).GetCode());
    }

    [Fact]
    public void FindMetadataFindsTheRootAFolderAndAMail()
    {
        var name = Unique("Found");
        var folderId = MailServerFixture.CreateFolder(Alice, "Inbox", name);
        var mailId = MailServerFixture.Upload(Alice, MailServerFixture.NewMail(folderId, "found"));
        FolderMetadata root, inbox, folder;
        MailMetadata mail;

        Assert.Equal(ErrorCode.SUCCESS, Alice.FindRootFolderMetadata(out root).GetCode());
        Assert.Equal(ErrorCode.SUCCESS, Alice.FindRootSubfolderMetadata("Inbox", out inbox).GetCode());
        Assert.Equal(ErrorCode.SUCCESS, Alice.FindFolderMetadata(inbox.Key, name, out folder).GetCode());
        Assert.Equal(ErrorCode.SUCCESS, Alice.FindMailMetadata(mailId.Id, out mail).GetCode());

        // The Inbox's parent key is the root's key.
        Assert.Equal(root.Key, inbox.ParentFolderKey);
        Assert.Equal(folderId.Id, folder.Key);
        // MailCount counts the single mail uploaded to this folder.
        Assert.Equal(1u, folder.MailCount);
        Assert.Equal(MailStore.ToHexEntryId(folderId.Id), folder.Id);
        Assert.Equal(MailStore.ToHexEntryId(mailId.Id), mail.Id);
    }

    [Fact]
    public void GetStatisticsCountsEveryMailBelowTheRoot()
    {
        string baseUrl;
        // A private mailbox, so the statistics count only the two mails this test uploads;
        // ConnectTo's result is not asserted here.
        var server = MailServerFixture.StartServer(out baseUrl, "stats@example.test");
        try
        {
            IExchangeConnection connection;
            var root = new RootObject { Type = RootType.MAILBOX, IdType = RootIdType.SELF_CONNECTION, Id = "stats@example.test" };
            new ExchangeClient().ConnectTo(baseUrl + "/EWS/Exchange.asmx", root, new ConnectionOptions(), out connection);
            var folderId = MailServerFixture.CreateFolder(connection, "Inbox", "Deep");
            MailServerFixture.Upload(connection, MailServerFixture.NewMail(folderId, "one"));
            MailServerFixture.Upload(connection, MailServerFixture.NewMail(folderId, "three"));

            DocumentContainerInfo statistics;
            Assert.Equal(ErrorCode.SUCCESS, connection.GetStatistics(out statistics).GetCode());
            Assert.Equal(2, statistics.Count);
            // Size equals the sum of all stored item data lengths, which on this private server
            // are just the two mails.
            Assert.Equal(server.Store.Items.Values.Sum(item => item.Data.Length), statistics.Size);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void ExportMailsReturnsEachMailsData()
    {
        var folderId = MailServerFixture.CreateFolder(Alice, Unique("Export"));
        var mail = MailServerFixture.NewMail(folderId, "exported");
        var mailId = MailServerFixture.Upload(Alice, mail);
        IExportedMailsBulk exported;
        string[] content;
        byte[] data;

        // 30000 is the timeout argument the export job gets.
        Assert.Equal(ErrorCode.SUCCESS, Alice.ExportMails(new[] { mailId.Id }, 30000, out exported).GetCode());
        exported.GetContent(out content);
        Assert.Equal(new[] { mailId.Id }, content);
        Assert.Equal(ErrorCode.SUCCESS, exported.GetMailData(mailId.Id, out data).GetCode());
        Assert.Equal(mail.Data, data);
    }

    [Fact]
    public void GetUserPhotoReturnsThePhotoAtTheSizeAskedForOrNothing()
    {
        byte[] photo, none;
        // Asks for a 100-pixel side; the stored photo is 200 pixels wide but the reply is 96 wide,
        // so the request is mapped to one of the server's fixed photo sizes.
        Assert.Equal(ErrorCode.SUCCESS, Alice.GetUserPhoto(MailServerFixture.Alice, 100, out photo).GetCode());
        using (var image = Image.FromStream(new MemoryStream(photo)))
        {
            Assert.Equal(96, image.Width);
        }

        // The second account has no photo registered: the call still succeeds and hands back an
        // empty array.
        Assert.Equal(ErrorCode.SUCCESS, Alice.GetUserPhoto(MailServerFixture.Bob, 100, out none).GetCode());
        Assert.Empty(none);
    }

    [Fact]
    public void ForwardMailSendsToTheRecipientAndKeepsACopy()
    {
        var folderId = MailServerFixture.CreateFolder(Alice, Unique("Forward"));
        var mailId = MailServerFixture.Upload(Alice, MailServerFixture.NewMail(folderId, "forward me"));
        var bobInbox = Fixture.Server.Store.Mailboxes[MailServerFixture.Bob].WellKnown["inbox"];
        var aliceSent = Fixture.Server.Store.Mailboxes[MailServerFixture.Alice].WellKnown["sentitems"];
        int inboxBefore = bobInbox.Items.Count, sentBefore = aliceSent.Items.Count;

        // The trailing "; " leaves an empty recipient, which is dropped; one copy lands in the
        // recipient's Inbox and one in the sender's Sent Items.
        Assert.Equal(ErrorCode.SUCCESS, Alice.ForwardMail(mailId, MailServerFixture.Bob + "; ", "<p>see below</p>").GetCode());

        Assert.Equal(inboxBefore + 1, bobInbox.Items.Count);
        Assert.Equal(sentBefore + 1, aliceSent.Items.Count);
        // The forwarded message carries the original body text.
        Assert.Contains("forward me", System.Text.Encoding.UTF8.GetString(bobInbox.Items.Last().Data));
    }

    [Fact]
    public void DeleteMailRemovesTheMail()
    {
        var folderId = MailServerFixture.CreateFolder(Alice, Unique("Delete"));
        var mailId = MailServerFixture.Upload(Alice, MailServerFixture.NewMail(folderId, "deleted"));

        Assert.Equal(ErrorCode.SUCCESS, Alice.DeleteMail(mailId.Id).GetCode());

        Assert.Empty(MailIds(Alice, folderId));
        // A second delete of the same id fails as SERVER_RESPONSE_ERROR, since the mail is gone.
        Assert.Equal(ErrorCode.SERVER_RESPONSE_ERROR, Alice.DeleteMail(mailId.Id).GetCode());
    }

    [Fact]
    public void MistakesAreReportedAsErrors()
    {
        IExchangeConnection connection;
        var client = new ExchangeClient();
        var root = new RootObject { Type = RootType.MAILBOX, IdType = RootIdType.SELF_CONNECTION, Id = MailServerFixture.Alice };
        // A missing user name, a missing password and an empty URL each give their own error code.
        Assert.Equal(ErrorCode.USER_NAME_NOT_PROVIDED, client.ConnectToAsUser(Fixture.Url, new Credentials { Password = "x" }, root, new ConnectionOptions(), out connection).GetCode());
        Assert.Equal(ErrorCode.USER_PASSWORD_NOT_PROVIDED, client.ConnectToAsUser(Fixture.Url, new Credentials { UserName = "x" }, root, new ConnectionOptions(), out connection).GetCode());
        Assert.Equal(ErrorCode.EWS_URL_NOT_PROVIDED, client.ConnectToAsUser("", new Credentials { UserName = "x", Password = "y" }, root, new ConnectionOptions(), out connection).GetCode());
        var refused = client.ConnectToAsUser(Fixture.Url, new Credentials { UserName = MailServerFixture.Alice, Password = "wrong" }, root, new ConnectionOptions(), out connection);
        // A wrong password is turned down by the server with HTTP 401, reported as
        // SERVER_WEB_ERROR with the status code as the first parameter.
        Assert.Equal(ErrorCode.SERVER_WEB_ERROR, refused.GetCode());
        Assert.Equal(401, refused.GetParameters()[0]);

        IMailsBulk empty;
        IMailsBulkBuilder builder;
        IMailsUploadJob job;
        Alice.PrepareMailsForUpload(out builder);
        builder.GetMailsBulk(out empty);
        // An empty bulk is refused up front with NO_MAILS_FOR_UPLOAD.
        Assert.Equal(ErrorCode.NO_MAILS_FOR_UPLOAD, Alice.UploadMailsAsync(empty, MailsUploadMode.CREATE, out job).GetCode());

        EwsId folderId;
        // When the last path element doesn't exist, the lookup fails with FOLDER_FIND_ERROR.
        Assert.Equal(ErrorCode.FOLDER_FIND_ERROR, Alice.FindFolderId(new[] { "Inbox", Unique("Nowhere") }, out folderId).GetCode());

        IExportedMailsBulk exported;
        byte[] data;
        // The export of an unknown id succeeds as a whole; the failure only shows when that one
        // mail's data is read.
        Assert.Equal(ErrorCode.SUCCESS, Alice.ExportMails(new[] { "I-unknown" }, 30000, out exported).GetCode());
        Assert.Equal(ErrorCode.SERVER_RESPONSE_ERROR, exported.GetMailData("I-unknown", out data).GetCode());
    }
}

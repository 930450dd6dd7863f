/*
 * Declares the COM-facing contract of an Exchange Web Services adapter, plus a few internal types
 * built on the generated proxy classes aliased as ExchangeWebService. A client obtains an
 * IExchangeConnection from IExchangeClient, then uses it for folder creation and lookup, mail
 * upload, export, deletion, metadata enumeration and synchronisation. Every public operation
 * returns an IError and hands its real result back through out parameters, so callers check the
 * error before reading outputs. Builders, upload jobs, exported bulks and metadata enumerators are
 * further COM objects handed out by the connection. Structs and enums cross the COM boundary, so
 * their layouts and numeric values form part of the contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using MsExchange.Ews;
using ExchangeWebService = ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
  #region Service interfaces
  /// <summary>
  /// COM clients bind to this interface by its fixed GUID, so changing the GUID or the order of
  /// members breaks already registered clients.
  /// </summary>
  [ComVisible(true)]
  [GuidAttribute("26984588-8240-4602-B705-8D971FCD7B2E")]
  public interface IExchangeClient
  {
    /// <summary>
    /// The three connect methods differ only in identity: none, a user's Credentials, or an
    /// ApplicationIdentity; each also takes the RootObject and ConnectionOptions.
    /// </summary>
    IError ConnectTo(string url, RootObject root, ConnectionOptions options, out IExchangeConnection connection);

    IError ConnectToAsUser(string url, Credentials user, RootObject root, ConnectionOptions options, out IExchangeConnection connection);

    IError ConnectToAsApp(string url, ApplicationIdentity app, RootObject root, ConnectionOptions options, out IExchangeConnection connection);
  }

  [ComVisible(true)]
  [Guid("77F28977-C720-4C9C-B527-CB1F53CD9E07")]
  public interface IExchangeConnection
  {
    IError PrepareFolder(out IFolderBuilder folderBuilder);

    IError CreateFolder(IFolder folderToCreate, out EwsId ewsFolderId);

    /// <summary>
    /// The folder is named by its path as an array of names and comes back as an EwsId, which holds
    /// both an Id and a ChangeKey.
    /// </summary>
    IError FindFolderId(string[] folderPath, out EwsId ewsFolderId);

    /// <summary>
    /// Entry ids and EWS ids for the folder's mails are returned as two separate string arrays.
    /// </summary>
    IError GetFolderMailIds(EwsId ewsFolderId, out string[] mailEntryIds, out string[] mailEwsIds);

    IError PrepareMailsForUpload(out IMailsBulkBuilder mailsBulkBuilder);

    /// <summary>
    /// Returns at once with an IMailsUploadJob; the outcome is read later through
    /// IMailsUploadJob.GetResult or abandoned with Cancel.
    /// </summary>
    IError UploadMailsAsync(IMailsBulk mailsToUpload, MailsUploadMode mode, out IMailsUploadJob uploadJob);

    IError EnumerateFoldersMetadata(string parentFolderEwsId, out IFolderMetadataEnumerator foldersMetadata);

    IError EnumerateRootSubfoldersMetadata(out IFolderMetadataEnumerator foldersMetadata);

    IError EnumerateMailsMetadata(string parentFolderEwsId, out IMailMetadataEnumerator mailsMetadata);

    IError FindRootFolderMetadata(out FolderMetadata folderMetadata);

    IError FindFolderMetadata(string parentFolderEwsId, string folderName, out FolderMetadata folderMetadata);

    IError FindRootSubfolderMetadata(string folderName, out FolderMetadata folderMetadata);

    IError FindMailMetadata(string mailEwsId, out MailMetadata mailMetadata);

    IError GetStatistics(out DocumentContainerInfo statistics);

    IError ExportMails(string[] mailEwsIds, int timeout, out IExportedMailsBulk exportedMails);

    /// <summary>
    /// The syncState string is an input here; the returned enumerators expose GetSyncState, which
    /// yields a value of the same string form.
    /// </summary>
    IError EnumerateRootSyncSubfoldersMetadata(string syncState, out IFolderMetadataEnumerator foldersMetadata);

    IError EnumerateSyncMailsMetadata(string parentFolderEwsId, string syncState, out IMailMetadataEnumerator mailsMetadata);

    IError GetUserPhoto(string userSmtpAddress, UInt16 photoSize, out Byte[] photo);

    IError UploadMail(Mail mailToUpload, MailsUploadMode mode, out EwsId ewsId);

    IError ForwardMail(EwsId ewsId, string recipients, string body);

    IError DeleteMail(string mailEwsId);
  }

  [ComVisible(true)]
  [GuidAttribute("AB5DB6F9-C260-4E36-B3B4-249E3DC986F1")]
  public interface IError
  {
    /// <summary>
    /// The code's numeric value is what a COM caller sees; SUCCESS is 0.
    /// </summary>
    ErrorCode GetCode();

    object[] GetParameters();

    /// <summary>
    /// Paired with GetSourceExceptionInfo, which describes an underlying .NET exception when one is
    /// present.
    /// </summary>
    Boolean IsSourceExceptionInfoAvailable();

    ExceptionInfo GetSourceExceptionInfo();
  }

  [ComVisible(true)]
  [GuidAttribute("119C85B7-5BD1-4AF8-9BFB-6569B55365DC")]
  [StructLayout(LayoutKind.Sequential, Pack = 4)]
  public struct ConnectionOptions
  {
    public ExchangeVersion ServerVersion;

    /// <summary>
    /// Marshalled as VARIANT_BOOL, the 2-byte COM boolean where true is -1, rather than the default
    /// 4-byte BOOL.
    /// </summary>
    [MarshalAs(UnmanagedType.VariantBool)]
    public Boolean UseRateLimiter;
  }

  [ComVisible(true)]
  [GuidAttribute("7EA4162F-57B9-4A16-AE4C-14530C5B51E9")]
  [StructLayout(LayoutKind.Sequential, Pack = 4)]
  public struct ExceptionInfo
  {
    /// <summary>
    /// All four strings are marshalled as BSTRs so COM clients can read the exception's type,
    /// message, stack trace and full text.
    /// </summary>
    [MarshalAs(UnmanagedType.BStr)]
    public string Type;

    [MarshalAs(UnmanagedType.BStr)]
    public string Message;

    [MarshalAs(UnmanagedType.BStr)]
    public string StackTrace;

    [MarshalAs(UnmanagedType.BStr)]
    public string StringRepresentation;
  }

  [ComVisible(true)]
  [GuidAttribute("759F31BE-9F4A-4A26-A518-BD6A7126C99D")]
  [StructLayout(LayoutKind.Sequential, Pack = 4)]
  public struct EwsId
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string Id;

    [MarshalAs(UnmanagedType.BStr)]
    public string ChangeKey;
  }

  [ComVisible(true)]
  [GuidAttribute("302AA330-1165-4B11-A618-B27E30D61F79")]
  public enum DatacenterId
  {
    /// <summary>
    /// Explicit values keep the numbers COM clients pass stable, even if members are reordered.
    /// </summary>
    DC_WORLDWIDE = 0,
    DC_GERMANY = 1,
    DC_CHINA = 2
  }

  [ComVisible(true)]
  [GuidAttribute("12840280-9050-4AB0-A6A7-866E1BFEC5F8")]
  [StructLayout(LayoutKind.Sequential, Pack = 4)]
  public struct ApplicationIdentity
  {
    public DatacenterId DcId;

    [MarshalAs(UnmanagedType.BStr)]
    public string TenantId;

    [MarshalAs(UnmanagedType.BStr)]
    public string ClientId;

    [MarshalAs(UnmanagedType.BStr)]
    public string ClientSecret;
  }

  [ComVisible(true)]
  [GuidAttribute("A74512D0-3031-4C11-84A2-1E2F9ECD7A4E")]
  [StructLayout(LayoutKind.Sequential, Pack = 4)]
  public struct Credentials
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string Domain;

    [MarshalAs(UnmanagedType.BStr)]
    public string UserName;

    [MarshalAs(UnmanagedType.BStr)]
    public string Password;
  }


  [ComVisible(true)]
  [GuidAttribute("9946C372-76C3-44CA-9E50-F82F7F3E4117")]
  public enum RootType
  {
    MAILBOX = 0,
    MAILBOX_RECOVERABLE_ITEMS = 1,
    MAILBOX_ARCHIVE = 2,
    PUBLIC_FOLDER_ROOT = 3
  }

  [ComVisible(true)]
  [GuidAttribute("867A4497-DB33-498A-8CC0-76A4EC09269A")]
  [StructLayout(LayoutKind.Sequential, Pack = 4)]
  public struct RootObject
  {
    public RootType Type;
    public RootIdType IdType;

    [MarshalAs(UnmanagedType.BStr)]
    public string Id;

    [MarshalAs(UnmanagedType.BStr)]
    public string PrimarySmtpAddress;
  }

  [ComVisible(true)]
  [GuidAttribute("67DC6033-1CF5-482E-AEA0-8A9DC9079BC0")]
  public enum ErrorCode
  {
    /// <summary>
    /// Only the first two values are explicit; the rest count upward from 1, so
    /// USER_NAME_NOT_PROVIDED is 2, USER_PASSWORD_NOT_PROVIDED is 3 and EWS_URL_NOT_PROVIDED is 4.
    /// Inserting a member in the middle shifts every later code.
    /// </summary>
    SUCCESS = 0,
    UNKNOWN = 1,
    USER_NAME_NOT_PROVIDED,
    USER_PASSWORD_NOT_PROVIDED,
    EWS_URL_NOT_PROVIDED,

    MAILBOX_SMTP_PRIMARY_ADDRESS_NOT_PROVIDED,

    MAILS_UPLOAD_JOB_CANCELED,

    NO_MAIL_WITH_GIVEN_ENTRY_ID,

    NO_MAIL_DATA_WITH_GIVEN_EWS_ID,

    NO_MAILS_FOR_UPLOAD,

    FOLDER_FIND_ERROR,
    MAIL_FIND_ERROR,
    CANT_CREATE_FOLDER,

    SERVER_RESPONSE_ERROR,
    SERVER_WEB_ERROR,
    AUTODISCOVER_ERROR,

    SOAP_ERROR,

    IO_ERROR,

    JOB_TIMEOUT_ERROR,
    WEB_REQUEST_TIMEOUT_ERROR,
  }

  [ComVisible(true)]
  [GuidAttribute("B82F26D7-09C5-40B9-B27A-71EFEC3548E5")]

  public enum ExchangeVersion
  {
    /// <summary>
    /// EXCHANGE_2010 is 0 and the rest follow implicitly, so ONLINE is 4.
    /// </summary>
    EXCHANGE_2010 = 0,
    EXCHANGE_2013,
    EXCHANGE_2016,
    EXCHANGE_2019,
    ONLINE
  }
  #endregion

  #region Upload mails interfaces
  [ComVisible(true)]
  [GuidAttribute("7C777D70-338D-4DA6-945F-B058D9BCCDB2")]
  [StructLayout(LayoutKind.Sequential, Pack = 4)]
  public struct Mail
  {
    public EwsId ParentFolderEwsId;

    [MarshalAs(UnmanagedType.BStr)]
    public string ParentFolderEntryId;

    [MarshalAs(UnmanagedType.BStr)]
    public string Id;

    public Byte[] Data;
  }

  [ComVisible(true)]
  [GuidAttribute("F15B15BD-94E6-4A79-9B96-5A38E0180CCF")]
  public interface IMailsBulk
  {
    Mail[] GetMails();
  }

  [ComVisible(true)]
  [GuidAttribute("CA54A898-1EAF-442D-B8AE-72C93D9A0701")]
  public interface IMailsBulkBuilder
  {
    /// <summary>
    /// Mails are added one at a time and the finished IMailsBulk is then taken with GetMailsBulk,
    /// which is what UploadMailsAsync accepts.
    /// </summary>
    IError AddMail(Mail mail);

    IError GetMailsBulk(out IMailsBulk destination);
  }

  [ComVisible(true)]
  [GuidAttribute("1ED89A5D-A765-4851-839F-8E165F47587B")]
  public interface IMailsUploadJob
  {
    /// <summary>
    /// Blocks for at most the given timeout; ErrorCode has separate members for a job timeout and a
    /// canceled job.
    /// </summary>
    IMailsUploadJobResult GetResult(int timeout);

    IError Cancel();
  }

  [ComVisible(true)]
  [GuidAttribute("49927B27-238D-413F-8445-4760DD1161C4")]
  public interface IMailsUploadJobResult
  {
    IError JobExecutionResult { get; }

    /// <summary>
    /// Counts only the mails that failed; MailError is read for each index in that range.
    /// </summary>
    int MailErrorsCount { get; }

    IError MailError(int index, out IMailUploadResult uploadResult);
  }

  [ComVisible(true)]
  [GuidAttribute("DD2E35CD-F6ED-460A-87F9-A467BF11129A")]
  public interface IMailUploadResult
  {
    /// <summary>
    /// Links a failure back to its mail's position in the IMailsBulk that was uploaded.
    /// </summary>
    int MailPositionInBulk { get; }

    IError Result { get; }
  }

  [ComVisible(true)]
  [GuidAttribute("06172848-9095-48F3-A7A3-859FEFC6A9F1")]
  public enum MailsUploadMode
  {
    CREATE = 0,
    /// <summary>
    /// Implicitly 1, following CREATE at 0.
    /// </summary>
    CREATE_OR_UPDATE
  }
  #endregion

  #region Folders uploading interfaces
  [ComVisible(true)]
  [GuidAttribute("6BA214FA-33BE-4472-B211-0561F0FE63A8")]
  [StructLayout(LayoutKind.Sequential, Pack = 4)]
  public struct FolderDescriptor
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string Id;

    [MarshalAs(UnmanagedType.BStr)]
    public string Name;

    [MarshalAs(UnmanagedType.BStr)]
    public string ContainerClass;
  }

  [ComVisible(true)]
  [GuidAttribute("9575F6DF-FE95-4B16-AA8A-7F44CCB5E128")]
  public interface IFolder
  {
    /// <summary>
    /// The folder is described by its whole path, one FolderDescriptor per level, built up through
    /// IFolderBuilder.AddPathElement.
    /// </summary>
    FolderDescriptor[] GetPath();
  }

  [ComVisible(true)]
  [GuidAttribute("69F1AD09-4520-4F65-9B4D-12AEC1DFDEE3")]
  public interface IFolderBuilder
  {
    IError AddPathElement(FolderDescriptor pathElement);

    IError GetFolder(out IFolder destination);
  }
  #endregion

  #region Folder metadata enumerator
  [ComVisible(true)]
  [GuidAttribute("85106F63-3597-46A6-8D58-D7827ED77BBD")]
  [StructLayout(LayoutKind.Sequential, Pack = 8)]
  public struct DocumentContainerInfo
  {
    public int Count;
    public Int64 Size;
  }

  [ComVisible(true)]
  [GuidAttribute("7BED1E0A-F1CA-4C8B-8A1A-122B53C771EC")]
  [StructLayout(LayoutKind.Sequential, Pack = 8)]
  public struct FolderMetadata
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string Id;

    [MarshalAs(UnmanagedType.BStr)]
    public string DisplayName;

    [MarshalAs(UnmanagedType.BStr)]
    public string ContainerClass;

    public FolderContainerType ContainerType;

    public UInt64 CreationTime;

    public UInt64 ModificationTime;

    public UInt32 MailCount;

    public UInt32 FolderCount;

    public UInt64 MailSize;

    /// <summary>
    /// Without a MarshalAs attribute, these struct Booleans marshal as 4-byte Win32 BOOLs, unlike
    /// UseRateLimiter in ConnectionOptions.
    /// </summary>
    public Boolean IsHidden;

    public Boolean IsReadOnly;

    public Boolean IsSystem;

    [MarshalAs(UnmanagedType.BStr)]
    public string Key;

    [MarshalAs(UnmanagedType.BStr)]
    public string ParentFolderKey;

    public ChangeType TypeOfChange;
  }

  [ComVisible(true)]
  [GuidAttribute("B344A167-E8DF-4EC6-B928-51BA3CD13FFC")]
  public interface IFolderMetadataEnumerator
  {
    /// <summary>
    /// Every step is reported through IError; IsValid sets its out flag, GetValue reads the current
    /// FolderMetadata and Next moves on.
    /// </summary>
    IError IsValid(out Boolean result);

    IError GetValue(out FolderMetadata value);

    IError Next();

    IError GetSyncState(out string value);
  }

  [ComVisible(true)]
  [GuidAttribute("52C5356B-EE09-4226-9709-28903B279130")]
  public enum FolderContainerType
  {
    /// <summary>
    /// GENERIC is 0 and the rest count up implicitly, ending with CONVERSATION_ACTIONS at 15.
    /// </summary>
    GENERIC = 0,
    MAILS_CONTAINER,
    DELETED_ITEMS,
    DRAFTS,
    INBOX,
    JUNK_EMAILS,
    OUTBOX,
    RSS_FEEDS,
    SENT_ITEMS,
    CALENDAR,
    CONTACTS,
    JOURNAL,
    NOTES,
    TASKS,
    SYNC_ISSUES,
    CONVERSATION_ACTIONS
  }

  /// <summary>
  /// Has no access modifier, so it is internal and hidden from COM. Unlike the public enumerators,
  /// it hands out whole arrays of FolderMetadata and reports no errors.
  /// </summary>
  interface IFoldersPackEnumerator
  {
    Boolean IsValid();

    FolderMetadata[] GetValue();

    string GetSyncState();

    void Next();
  }

  [ComVisible(true)]
  [GuidAttribute("3C681C3F-9C92-4B64-B473-4820F951E383")]
  public enum ChangeType
  {
    /// <summary>
    /// Values run from 0 to 3, from CREATE to READ_FLAG_CHANGE.
    /// </summary>
    CREATE = 0, UPDATE, DELETE, READ_FLAG_CHANGE
  }

  [ComVisible(true)]
  [GuidAttribute("D5C3645F-3F35-4ACA-9AF4-88ECD638E2E5")]
  public interface IMailMetadataEnumerator
  {
    IError IsValid(out Boolean result);

    IError GetValue(out MailMetadata value);

    IError Next();

    IError GetSyncState(out string value);
  }

  [ComVisible(true)]
  [GuidAttribute("35385EBC-1833-4016-8296-E6ADEF625515")]
  [StructLayout(LayoutKind.Sequential, Pack = 4)]
  public struct MailMetadata
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string Id;

    [MarshalAs(UnmanagedType.BStr)]
    public string Key;

    public UInt32 Size;

    public ChangeType TypeOfChange;
  }
  #endregion

  #region Export mails interfaces
  [ComVisible(true)]
  [GuidAttribute("F0D38278-C746-4370-AB07-EF3914FB0B5E")]
  public interface IExportedMailsBulk
  {
    /// <summary>
    /// Lists the EWS ids in the bulk; GetMailData then fetches one mail's bytes by one of those
    /// ids.
    /// </summary>
    IError GetContent(out string[] mailEwsIds);

    IError GetMailData(string mailEwsId, out Byte[] mailData);
  }

  [ComVisible(true)]
  [GuidAttribute("4F7D12B5-97EA-41C6-B4CE-EE46932F39F9")]
  public enum RootIdType
  {
    USER_PRINCIPAL_NAME = 0,
    PRIMARY_SMTP_ADDRESS = 1,
    SELF_CONNECTION = 2
  }
  #endregion

  #region Upload mails internal interfaces
  /// <summary>
  /// Internal holder for growing lists of entry ids and EWS ids, the same two kinds of identifier
  /// that GetFolderMailIds returns.
  /// </summary>
  struct ObjectIds
  {
    public List<string> EntryIds;

    public List<string> EwsIds;
  }

  /// <summary>
  /// Pairs a generated ItemIdType with the generated id of its parent folder.
  /// </summary>
  public struct ItemIdHolder
  {
    public ExchangeWebService.ItemIdType Id;

    public ExchangeWebService.BaseFolderIdType ParentFolderId;
  }
  #endregion

  #region EWS routines
  /// <summary>
  /// Wraps the EWS SOAP operations using the generated request and response types. It is
  /// IDisposable, so whoever creates one must dispose of it.
  /// </summary>
  public interface IExchangeServicePoint : IDisposable
  {
    ExchangeWebService.CreateFolderResponseType CreateFolder(ExchangeWebService.CreateFolderType createFolder);

    ExchangeWebService.FindFolderResponseType FindFolder(ExchangeWebService.FindFolderType findeFolder);

    ExchangeWebService.FindItemResponseType FindItem(ExchangeWebService.FindItemType findItem);

    ExchangeWebService.SyncFolderItemsResponseType SyncFolderItems(ExchangeWebService.SyncFolderItemsType syncItems);

    /// <summary>
    /// The Async variants return void and take an AsyncJob, while their synchronous counterparts
    /// return the response object directly.
    /// </summary>
    void SyncFolderItemsAsync(ExchangeWebService.SyncFolderItemsType syncItems, AsyncJob job);

    ExchangeWebService.SyncFolderHierarchyResponseType SyncFolderHierarchy(ExchangeWebService.SyncFolderHierarchyType syncItems);

    ExchangeWebService.GetFolderResponseType GetFolder(ExchangeWebService.GetFolderType getFolder);

    ExchangeWebService.GetItemResponseType GetItem(ExchangeWebService.GetItemType getItem);

    ExchangeWebService.ExportItemsResponseType ExportItems(ExchangeWebService.ExportItemsType exportItems);

    void ExportItemsAsync(ExchangeWebService.ExportItemsType exportItems, AsyncJob job);

    ExchangeWebService.ConvertIdResponseType ConvertId(ExchangeWebService.ConvertIdType convertId);

    void UploadItemsAsync(ExchangeWebService.UploadItemsType request, AsyncJob job);

    /// <summary>
    /// Takes a plain Object, not an AsyncJob.
    /// </summary>
    void CancelAsync(Object job);

    ExchangeWebService.GetUserPhotoResponseMessageType GetUserPhoto(ExchangeWebService.GetUserPhotoType request);

    ExchangeWebService.UploadItemsResponseType UploadItems(ExchangeWebService.UploadItemsType request);

    ExchangeWebService.CreateItemResponseType CreateItem(ExchangeWebService.CreateItemType request);

    ExchangeWebService.DeleteItemResponseType DeleteItem(ExchangeWebService.DeleteItemType request);
  }

  /// <summary>
  /// One callback per concrete EWS item type, with OnUnknownItem for any ItemType not covered by
  /// the others.
  /// </summary>
  interface MailVisitor
  {
    void OnCalendarItem(ExchangeWebService.CalendarItemType calendarItem);

    void OnMessageItem(ExchangeWebService.MessageType messageItem);

    void OnTaskItem(ExchangeWebService.TaskType taskItem);

    void OnContactItem(ExchangeWebService.ContactItemType contactItem);

    void OnDistributionListItem(ExchangeWebService.DistributionListType distibutionListItem);

    void OnPostItem(ExchangeWebService.PostItemType postItem);

    void OnUnknownItem(ExchangeWebService.ItemType item);
  }

  /// <summary>
  /// For a given source id type, From builds an EWS alternate id through an AlternateIdConverter,
  /// and ToId renders the source as a string.
  /// </summary>
  interface SourceIdTraitsBase<SourceType>
  {
    ExchangeWebService.AlternateIdBaseType From(AlternateIdConverter converter, SourceType source);

    string ToId(SourceType source);
  }
  #endregion
}

// Uses the library as a COM caller would: connects to a mailbox, creates a folder path, uploads a
// mail from an .eml file, lists the folder's mails, and exports one.
//   MailboxExample.exe URL USER PASSWORD MAIL.eml
using System;
using System.IO;
using MsExchange.Ews;

static class Program
{
    /// <summary>
    /// Prints the call's name, error code and parameters when the code is not SUCCESS, and returns
    /// true only for SUCCESS; a null parameter list is replaced by an empty array so string.Join
    /// still runs.
    /// </summary>
    static bool Check(string call, IError error)
    {
        if (error.GetCode() != ErrorCode.SUCCESS)
        {
            Console.WriteLine("{0}: {1} {2}", call, error.GetCode(), string.Join(" ", error.GetParameters() ?? new object[0]));
        }
        return error.GetCode() == ErrorCode.SUCCESS;
    }

    /// <summary>
    /// Takes the URL, user name, password and .eml path from args[0] to args[3], and returns 1 at
    /// the first failed step, 0 otherwise.
    /// </summary>
    static int Main(string[] args)
    {
        var user = new Credentials { UserName = args[1], Password = args[2] };
        // The user name also serves as the mailbox id of the root.
        var root = new RootObject { Type = RootType.MAILBOX, IdType = RootIdType.SELF_CONNECTION, Id = args[1] };
        IExchangeConnection connection;
        if (!Check("ConnectToAsUser", new ExchangeClient().ConnectToAsUser(args[0], user, root, new ConnectionOptions(), out connection)))
        {
            return 1;
        }

        IFolderBuilder builder;
        IFolder folder;
        EwsId folderId;
        // Path elements are added in order, giving Example, then Imported under it, before the
        // folder is read from the builder.
        connection.PrepareFolder(out builder);
        builder.AddPathElement(new FolderDescriptor { Name = "Example", ContainerClass = "IPF.Note" });
        builder.AddPathElement(new FolderDescriptor { Name = "Imported", ContainerClass = "IPF.Note" });
        builder.GetFolder(out folder);
        if (!Check("CreateFolder", connection.CreateFolder(folder, out folderId)))
        {
            return 1;
        }
        Console.WriteLine("Folder Example/Imported: {0}", folderId.Id);

        EwsId mailId;
        // The .eml file's raw bytes are uploaded into the folder just created.
        var mail = new Mail { ParentFolderEwsId = folderId, Data = File.ReadAllBytes(args[3]) };
        if (!Check("UploadMail", connection.UploadMail(mail, MailsUploadMode.CREATE, out mailId)))
        {
            return 1;
        }
        Console.WriteLine("Uploaded {0}: {1}", Path.GetFileName(args[3]), mailId.Id);

        string[] entryIds, ewsIds;
        if (!Check("GetFolderMailIds", connection.GetFolderMailIds(folderId, out entryIds, out ewsIds)))
        {
            return 1;
        }
        // entryIds and ewsIds are read at the same index, one pair per mail.
        for (int i = 0; i < ewsIds.Length; i++)
        {
            Console.WriteLine("Mail in the folder: {0} (entry id {1})", ewsIds[i], entryIds[i]);
        }

        IExportedMailsBulk exported;
        byte[] data;
        // The || short-circuits, so GetMailData runs only after ExportMails succeeded and has set
        // exported.
        if (!Check("ExportMails", connection.ExportMails(new[] { mailId.Id }, 60000, out exported))
            || !Check("GetMailData", exported.GetMailData(mailId.Id, out data)))
        {
            return 1;
        }
        Console.WriteLine("Exported {0}: {1} bytes", mailId.Id, data.Length);
        return 0;
    }
}

using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using EwsServer;
using MsExchange.Ews;
using Xunit;

// The stand-in mail server on a free loopback port, with two mailboxes, their accounts, one
// application, and a photo for alice.
public sealed class MailServerFixture : IDisposable
{
    public const string Alice = "alice@example.test";
    public const string Bob = "bob@example.test";
    public const string AlicePassword = "alice-secret";
    public static readonly MsExchange.Ews.ApplicationIdentity App = new MsExchange.Ews.ApplicationIdentity { TenantId = "tenant", ClientId = "client", ClientSecret = "app-secret" };

    public readonly Server Server;
    public readonly string Url;
    public readonly string BaseUrl;

    public MailServerFixture()
    {
        // StartServer fills BaseUrl through its out parameter, and Url is built from it
        // afterwards.
        Server = StartServer(out BaseUrl, Alice, Bob);
        Url = BaseUrl + "/EWS/Exchange.asmx";
        Server.Accounts.Add(Alice, AlicePassword);
        Server.Accounts.Add(Bob, "bob-secret");
        Server.Applications.Add(App.TenantId + ":" + App.ClientId, App.ClientSecret);
        // A Guid in the file name keeps the photo files of separate fixture instances apart in the
        // temp directory.
        var photo = Path.Combine(Path.GetTempPath(), "alice-" + Guid.NewGuid() + ".png");
        using (var image = new Bitmap(200, 200))
        {
            image.Save(photo);
        }
        Server.Photos.Add(Alice, photo);
        // Process-wide: every test in the run sees this value, which points at this fixture's
        // server.
        Environment.SetEnvironmentVariable("COM_EWS_ADAPTER_LOGIN_URL", BaseUrl);
    }

    public static Server StartServer(out string baseUrl, params string[] mailboxes)
    {
        // Binding to port 0 lets the system choose a free port; the probe is stopped so the server
        // can bind that same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var server = new Server(new MailStore(mailboxes));
        server.Start(port);
        baseUrl = "http://127.0.0.1:" + port;
        return server;
    }

    /// <summary>
    /// Defaults to a MAILBOX root and the first account; the root's Id is the user name itself.
    /// </summary>
    public IExchangeConnection Connect(RootType type = RootType.MAILBOX, string user = Alice, string password = AlicePassword)
    {
        IExchangeConnection connection;
        var error = new ExchangeClient().ConnectToAsUser(Url, new Credentials { UserName = user, Password = password },
            new RootObject { Type = type, IdType = RootIdType.SELF_CONNECTION, Id = user }, new ConnectionOptions(), out connection);
        Assert.Equal(ErrorCode.SUCCESS, error.GetCode());
        return connection;
    }

    public static EwsId CreateFolder(IExchangeConnection connection, params string[] path)
    {
        IFolderBuilder builder;
        IFolder folder;
        EwsId folderId;
        connection.PrepareFolder(out builder);
        foreach (var name in path)
        {
            // Each name becomes one path level of class IPF.Note; CreateFolder adds whichever
            // levels are missing.
            builder.AddPathElement(new FolderDescriptor { Name = name, ContainerClass = "IPF.Note" });
        }
        builder.GetFolder(out folder);
        Assert.Equal(ErrorCode.SUCCESS, connection.CreateFolder(folder, out folderId).GetCode());
        return folderId;
    }

    public static Mail NewMail(EwsId folderId, string text)
    {
        // A minimal message: a Subject header, a blank line, then the text as body, with CRLF line
        // ends.
        return new Mail { ParentFolderEwsId = folderId, Data = Encoding.UTF8.GetBytes("Subject: " + text + "\r\n\r\n" + text + "\r\n") };
    }

    public static EwsId Upload(IExchangeConnection connection, Mail mail, MailsUploadMode mode = MailsUploadMode.CREATE)
    {
        EwsId mailId;
        Assert.Equal(ErrorCode.SUCCESS, connection.UploadMail(mail, mode, out mailId).GetCode());
        return mailId;
    }

    public void Dispose()
    {
        Server.Stop();
    }
}

// Stand-in for the mail server's store: mailboxes and one public folder tree, kept in memory. Each
// change gets the next sequence number, which is what a sync state holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ComEwsAdapter.ExchangeWebService;

namespace EwsServer
{
    public sealed class StoredFolder
    {
        public string Id, Name, FolderClass, WellKnownName;
        public StoredFolder Parent;
        public Mailbox Owner;
        public List<StoredFolder> Children = new List<StoredFolder>();
        public List<StoredItem> Items = new List<StoredItem>();
        public DateTime Created, Modified;
        public long CreatedSeq, ModifiedSeq;
        public int Version;
    }

    public sealed class StoredItem
    {
        public string Id;
        public StoredFolder Folder;
        public byte[] Data;
        public DateTime Created;
        public long CreatedSeq, ModifiedSeq, DeletedSeq;
        public int Version;
    }

    public sealed class Mailbox
    {
        public string Address;
        public StoredFolder Top;
        public Dictionary<string, StoredFolder> WellKnown = new Dictionary<string, StoredFolder>();
    }

    public sealed class MailStore
    {
        static readonly string[][] WellKnownFolders =
        {
            new[] { "inbox", "Inbox", "IPF.Note" }, new[] { "sentitems", "Sent Items", "IPF.Note" },
            new[] { "deleteditems", "Deleted Items", "IPF.Note" }, new[] { "drafts", "Drafts", "IPF.Note" },
            new[] { "outbox", "Outbox", "IPF.Note" }, new[] { "junkemail", "Junk Email", "IPF.Note" },
            new[] { "calendar", "Calendar", "IPF.Appointment" }, new[] { "contacts", "Contacts", "IPF.Contact" },
            new[] { "tasks", "Tasks", "IPF.Task" }, new[] { "notes", "Notes", "IPF.StickyNote" },
            new[] { "journal", "Journal", "IPF.Journal" }
        };

        public readonly Dictionary<string, Mailbox> Mailboxes = new Dictionary<string, Mailbox>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, StoredFolder> Folders = new Dictionary<string, StoredFolder>();
        public readonly Dictionary<string, StoredItem> Items = new Dictionary<string, StoredItem>();
        public readonly List<StoredItem> DeletedItems = new List<StoredItem>();
        public readonly StoredFolder PublicRoot;
        /// <summary>
        /// In this stub a sync state is this counter written as decimal text; Exchange sync states
        /// are opaque base64 data.
        /// </summary>
        public long Seq;
        int NextId;

        public MailStore(IEnumerable<string> addresses)
        {
            PublicRoot = NewFolder(NewFolder(null, null, "Public Root", null), null, "IPM_SUBTREE", "IPF.Note");
            PublicRoot.WellKnownName = "publicfoldersroot";
            foreach (var address in addresses)
            {
                var mailbox = new Mailbox { Address = address };
                mailbox.Top = NewFolder(null, mailbox, "Root", null);
                var root = AddWellKnown(mailbox, mailbox.Top, "msgfolderroot", "Top of Information Store", "IPF.Note");
                foreach (var folder in WellKnownFolders)
                {
                    AddWellKnown(mailbox, root, folder[0], folder[1], folder[2]);
                }
                AddWellKnown(mailbox, mailbox.Top, "recoverableitemsroot", "Recoverable Items", null);
                AddWellKnown(mailbox, mailbox.Top, "archivemsgfolderroot", "Archive", "IPF.Note");
                Mailboxes.Add(address, mailbox);
            }
        }

        StoredFolder AddWellKnown(Mailbox mailbox, StoredFolder parent, string wellKnownName, string name, string folderClass)
        {
            var folder = NewFolder(parent, mailbox, name, folderClass);
            folder.WellKnownName = wellKnownName;
            mailbox.WellKnown.Add(wellKnownName, folder);
            return folder;
        }

        public StoredFolder NewFolder(StoredFolder parent, Mailbox owner, string name, string folderClass)
        {
            // Ids here are a letter, a counter and a GUID, and ConvertId relies on that first
            // letter; Exchange EWS ids are base64 text.
            var folder = new StoredFolder { Id = "F" + (++NextId).ToString("D6") + "-" + Guid.NewGuid().ToString("N"), Parent = parent, Owner = owner,
                Name = name, FolderClass = folderClass, Created = DateTime.UtcNow, Modified = DateTime.UtcNow };
            folder.CreatedSeq = folder.ModifiedSeq = ++Seq;
            if (parent != null)
            {
                parent.Children.Add(folder);
                Touch(parent);
            }
            Folders.Add(folder.Id, folder);
            return folder;
        }

        public StoredItem NewItem(StoredFolder folder, byte[] data)
        {
            var item = new StoredItem { Id = "I" + (++NextId).ToString("D6") + "-" + Guid.NewGuid().ToString("N"), Folder = folder, Created = DateTime.UtcNow };
            item.CreatedSeq = item.ModifiedSeq = ++Seq;
            item.Data = data;
            folder.Items.Add(item);
            Items.Add(item.Id, item);
            Touch(folder);
            return item;
        }

        public void Update(StoredItem item, byte[] data)
        {
            item.Data = data;
            item.Version++;
            item.ModifiedSeq = ++Seq;
            Touch(item.Folder);
        }

        public void Delete(StoredItem item)
        {
            item.Folder.Items.Remove(item);
            Items.Remove(item.Id);
            item.DeletedSeq = ++Seq;
            DeletedItems.Add(item);
            Touch(item.Folder);
        }

        // A folder changes with its contents, so a hierarchy sync reports it as updated.
        void Touch(StoredFolder folder)
        {
            folder.Modified = DateTime.UtcNow;
            folder.Version++;
            folder.ModifiedSeq = ++Seq;
        }

        public IEnumerable<StoredFolder> Descendants(StoredFolder folder)
        {
            foreach (var child in folder.Children)
            {
                yield return child;
                foreach (var descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }

        public static long ItemsSize(StoredFolder folder)
        {
            return folder.Items.Sum(item => (long)item.Data.Length);
        }

        // An entry id holds the bytes of the EWS id; its hex form is what HexEntryId names.
        public static byte[] EntryId(string ewsId)
        {
            // In this stub an entry id is the UTF-8 bytes of the EWS id; in Exchange it is a
            // binary store identifier, not the text of an id.
            return Encoding.UTF8.GetBytes(ewsId);
        }

        public static string ToHexEntryId(string ewsId)
        {
            return BitConverter.ToString(EntryId(ewsId)).Replace("-", "");
        }

        public static string FromHexEntryId(string hexEntryId)
        {
            var bytes = new byte[hexEntryId.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexEntryId.Substring(i * 2, 2), 16);
            }
            return Encoding.UTF8.GetString(bytes);
        }

        public static string ConvertId(string id, IdFormatType destinationFormat)
        {
            // In this stub the source format is taken from the id's first letter; Exchange
            // converts from the format the request states.
            bool isEwsId = id.StartsWith("F") || id.StartsWith("I");
            if (destinationFormat == IdFormatType.HexEntryId)
            {
                return isEwsId ? ToHexEntryId(id) : id;
            }
            return isEwsId ? id : FromHexEntryId(id);
        }
    }
}

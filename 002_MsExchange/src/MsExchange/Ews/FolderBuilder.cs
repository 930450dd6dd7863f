/*
 * FolderBuilder gathers folder descriptors in the order they are added. GetFolder wraps a copy of
 * them in a Folder, so descriptors added later do not reach folders already built. Failures come
 * back as IError values instead of exceptions.
 */
using System.Collections.Generic;
using System;

namespace MsExchange.Ews
{
    internal sealed class Folder : IFolder
    {
        private FolderDescriptor[] Path;

        public Folder(FolderDescriptor[] path) { Path = path; }

        public FolderDescriptor[] GetPath() { return Path; }
    }

    internal sealed class FolderBuilder : IFolderBuilder
    {
        private List<FolderDescriptor> Path = new List<FolderDescriptor>();

        public IError AddPathElement(FolderDescriptor pathElement)
        {
            try { Path.Add(pathElement); return ErrorException.Success(); }
            catch (Exception e) { return Utils.HandleException(e); }
        }

        public IError GetFolder(out IFolder destination)
        {
            // Stays null when building the folder fails.
            destination = null;
            // ToArray snapshots the path, as MailsBulkBuilder does for mails.
            try { destination = new Folder(Path.ToArray()); return ErrorException.Success(); }
            catch (Exception e) { return Utils.HandleException(e); }
        }
    }
}

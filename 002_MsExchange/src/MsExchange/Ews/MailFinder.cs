/*
 * Fetches one item by its EWS id with GetItems and converts it to MailMetadata. It returns an
 * empty MailMetadata when the reply is anything but exactly one non-null item.
 */
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    internal sealed class MailFinder
    {
        private readonly ExchangeService Service;

        public MailFinder(ExchangeService service) { Service = service; }

        public MailMetadata FindMetadata(string mailEwsId)
        {
            ItemType mail;
            if (!FindMail(mailEwsId, out mail)) { return new MailMetadata(); }
            return Utils.ExtractMetadata(mail, Service);
        }
        private bool FindMail(string mailEwsId, out ItemType mail)
        {
            mail = null;
            // The item is requested with the same shape used for mail metadata elsewhere, so
            // ExtractMetadata finds the fields it reads.
            ItemType[] items = ExchangeConnectionEngine.GetItems(Service.Service, new BaseItemIdType[] { new ItemIdType() { Id = mailEwsId } }, Utils.GetDataRequestForMailMetadata());
            if (items == null || items.Length != 1 || items[0] == null) { return false; }
            mail = items[0];
            return true;
        }
    }
}

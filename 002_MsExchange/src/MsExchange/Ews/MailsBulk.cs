/*
 * Collects Mail objects one at a time in MailsBulkBuilder and packs them into a MailsBulk holding
 * an array. Both builder methods report failures as IError values instead of throwing.
 */
using System.Collections.Generic;
using ComEwsAdapter.ExchangeWebService;
using System;

namespace MsExchange.Ews
{
    internal sealed class MailsBulk : IMailsBulk
    {
        private Mail[] Mails;

        public MailsBulk(Mail[] mails) { Mails = mails; }

        public Mail[] GetMails() { return Mails; }
    }

    internal sealed class MailsBulkBuilder : IMailsBulkBuilder
    {
        private List<Mail> Mails = new List<Mail>();

        public IError AddMail(Mail mail)
        {
            try { Mails.Add(mail); return ErrorException.Success(); }
            catch (Exception e) { return Utils.HandleException(e); }
        }

        public IError GetMailsBulk(out IMailsBulk destination)
        {
            destination = null;
            // ToArray copies the list, so mails added later do not appear in bulks already
            // produced. The builder can go on collecting.
            try { destination = new MailsBulk(Mails.ToArray()); return ErrorException.Success(); }
            catch (Exception e) { return Utils.HandleException(e); }
        }
    }
}

/*
 * Visitor that builds one MailMetadata from any item kind. Every visit method calls
 * ExtractCommonFields, so calendar items, messages, tasks, contacts, distribution lists, posts and
 * unknown items all yield the same fields. Each visit overwrites the single result, so Result
 * reflects the last item visited.
 */
using System.Collections.Generic;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    internal sealed class MailMetadataExtractor : MailVisitor
    {
        private ExchangeService Service;
        private MailMetadata ResultValue = new MailMetadata();

        public MailMetadataExtractor(ExchangeService service) { Service = service; }

        public void OnCalendarItem(CalendarItemType calendarItem) { ExtractCommonFields(calendarItem); }

        public void OnMessageItem(MessageType messageItem) { ExtractCommonFields(messageItem); }

        public void OnTaskItem(TaskType taskItem) { ExtractCommonFields(taskItem); }

        public void OnContactItem(ContactItemType contactItem) { ExtractCommonFields(contactItem); }

        public void OnDistributionListItem(DistributionListType distibutionListItem) { ExtractCommonFields(distibutionListItem); }

        public void OnPostItem(PostItemType postItem) { ExtractCommonFields(postItem); }

        public void OnUnknownItem(ItemType item) { ExtractCommonFields(item); }

        public MailMetadata Result { get { return ResultValue; } }

        private static string GetEntryId(ItemType mail, ExchangeService service)
        {
            // The entry id is taken from the PR_ENTRY_ID extended property when the item carries
            // it. Only otherwise is a server round trip made to map the EWS id to an entry id.
            string entryId = Utils.FindBinaryPropertyValue(mail.ExtendedProperty, ExtendedProperties.Name.PR_ENTRY_ID);
            if (!string.IsNullOrEmpty(entryId)) { return entryId; }
            IDictionary<string, string> entryIdsMap = ExchangeConnectionEngine.RetrieveEntryIds(service, new ItemType[] { mail });
            // When the map lacks this EWS id, TryGetValue leaves entryId null, so Id ends up null.
            entryIdsMap.TryGetValue(mail.ItemId.Id, out entryId);
            return entryId;
        }

        private void ExtractCommonFields(ItemType mail)
        {
            ResultValue.Id = GetEntryId(mail, Service);
            ResultValue.Key = mail.ItemId.Id;
            ResultValue.Size = (uint) mail.Size;
            // Every extracted item is reported as CREATE, whatever change it came from.
            ResultValue.TypeOfChange = ChangeType.CREATE;
        }
    }
}

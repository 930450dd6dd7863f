namespace MsExchange.Ews
{
    /// <summary>
    /// Results of one export batch. Both methods report failures through IError.
    /// </summary>
    public interface IExportedMailsBulk
    {
        IError GetContent(out string[] mailEwsIds);
        /// <summary>
        /// mailEwsId should be one of the ids returned by GetContent.
        /// </summary>
        IError GetMailData(string mailEwsId, out byte[] mailData);
    }
}

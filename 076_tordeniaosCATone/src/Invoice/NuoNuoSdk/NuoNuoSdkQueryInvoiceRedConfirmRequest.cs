/*
 * Query filters, all kept as strings: identity, bill status, bill ID, number and UUID, a start and
 * end time, and paging. Page size and page number are strings too, and every field is null until
 * set.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    /// <summary>
    /// 诺诺信息红冲确认单查询接口
    /// </summary>
    [DataContract]
    public partial class NuoNuoSdkQueryInvoiceRedConfirmRequest
    {
        private string _identity;

        private string _billStatus;

        private string _billId;

        private string _billNo;

        private string _billUuid;

        private string _billTimeStart;

        private string _billTimeEnd;

        private string _pageSize;

        private string _pageNo;
    }
}

// Written for the build: the e-invoice states the stored card search (StoredCardPaySearch) tests on an order's
// EInvoiceStatus, numbered as 070 InvoiceUtil.GetEInvoiceStatusName names them and the monthly card and parking fee
// searches test them (0 待开票, 1 已开票, 2 开票超时, 9 开票中).
namespace tordenia.CATone.Web.Card
{
    public enum ApplyStatus
    {
        ApplyInvoice = 0,
        Invoiced = 1,
        InvoiceFailed = 2,
        InvoicingWaitCheck = 9,
    }
}

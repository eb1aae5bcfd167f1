/*
 * Query replies reuse the open-response contract as it is and add no members of their own.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    [DataContract]
    public class PrisavikEInvoiceQueryResponse : PrisavikEInvoiceOpenResponse
    {
    }
}

/*
 * Carries an NuoNuo e-invoice open request, pairing an identity string with a NuoNuoOpenData order
 * under the data-contract names "identity" and "order".
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuo
{
    [DataContract]
    public class NuoNuoEInvoiceOpenRequest
    {
        private string _identity;
        private NuoNuoOpenData _order;

        [DataMember(Name="identity")]
        public string Identity
        {
            get { return _identity; }
            set { _identity = value; }
        }

        [DataMember(Name="order")]
        public NuoNuoOpenData Order
        {
            get { return _order; }
            set { _order = value; }
        }
    }
}

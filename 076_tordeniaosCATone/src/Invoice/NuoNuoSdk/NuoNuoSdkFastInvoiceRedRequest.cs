using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    /// <summary>
    /// Body of a red-letter (reversal) request. Each DataMember Name fixes the camelCase JSON key,
    /// so renaming a property keeps the wire format but changing a Name does not.
    /// </summary>
    [DataContract]
    public partial class NuoNuoSdkFastInvoiceRedRequest
    {
    }
}

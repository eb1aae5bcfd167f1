using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Description;

using tordenia.os.Util;


namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// GuoXin provider contract. GuoXinReturnStateInfo is listed twice as a known type. Calls pass
    /// the secret key and X509 certificates for both client and server.
    /// </summary>
    [ServiceKnownType(typeof(GuoXinData))]
    [ServiceKnownType(typeof(GuoXinReturnStateInfo))]
    [ServiceKnownType(typeof(GuoXinZipInfo))]
    [ServiceKnownType(typeof(GuoXinInvoiceInfo))]
    [ServiceKnownType(typeof(GuoXinInvoiceInfoDetail))]
    [ServiceKnownType(typeof(GuoXinReturnStateInfo))]
    [ServiceKnownType(typeof(GuoXinGlobalInfo))]
    [ServiceKnownType(typeof(GuoXinInterface))]
    [ServiceKnownType(typeof(GuoXinCommonMessage))]
    [ServiceContract]
    public interface GuoXinService
    {
        [OperationContract(Name = "OpenEInvoice")]
        GuoXinCommonMessage OpenEInvoice(GuoXinCommonMessage request, string secretKey,  X509Certificate clientCert, X509Certificate serverCert);

         /// <summary>
         /// Exposed as "QueryEinvocieByModel", while the flat overload below takes the plain
         /// "QueryEinvocie" name. Both names keep that spelling on the wire, so clients must use it
         /// exactly.
         /// </summary>
         [OperationContract(Name = "QueryEinvocieByModel")]
        GuoXinCommonMessage QueryEinvocie(GuoXinCommonMessage request, string secretKey, X509Certificate clientCert, X509Certificate serverCert);

        /// <summary>
        /// File-based form. It takes certificate paths and a password instead of loaded
        /// X509Certificate objects.
        /// </summary>
        [OperationContract(Name = "QueryEinvocie")]
        GuoXinCommonMessage QueryEinvocie(string account, string areaId, string clientCertFile, string serverCertFile, string clientCertFilePsw, string fpqqlsh, string xfnsrsbh);
    }
}

/*
 * WCF contract for the GuoXin e-invoice provider, covering issuing an invoice and querying its
 * result. The model calls take a secret key and client and server X509 certificates on each call.
 * The flat query takes certificate file paths, a password, fpqqlsh and xfnsrsbh instead. The two
 * QueryEinvocie overloads carry distinct Name values because WCF otherwise names each operation
 * after its method, and the two would clash.
 */
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Security.Policy;
using System.Security;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// Known types let the serializer accept these GuoXin types where a declared base or object
    /// type is expected.
    /// </summary>
    [ServiceKnownType(typeof(GuoXinCommonMessage))]
    [ServiceKnownType(typeof(GuoXinData))]
    [ServiceKnownType(typeof(GuoXinInterface))]
    [ServiceKnownType(typeof(GuoXinInvoiceInfo))]
    [ServiceKnownType(typeof(GuoXinInvoiceInfoDetail))]
    [ServiceKnownType(typeof(GuoXinZipInfo))]
    [ServiceKnownType(typeof(GuoXinGlobalInfo))]
    [ServiceKnownType(typeof(GuoXinReturnStateInfo))]
    [ServiceKnownType(typeof(GuoXinReturnStateInfo))]
    [ServiceContract]
    public interface GuoXinService
    {
        /// <summary>
        /// 开票  响应结果最终结果以QueryEinvocie查询结果为准
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "OpenEInvoice")]
        GuoXinCommonMessage OpenEInvoice(GuoXinCommonMessage request, string secretKey, X509Certificate clientCert, X509Certificate serverCert);

        /// <summary>
        /// 查询开票结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "QueryEinvocieByModel")]
        GuoXinCommonMessage QueryEinvocie(GuoXinCommonMessage request, string secretKey, X509Certificate clientCert, X509Certificate serverCert);
        //获取开票结果
        /// <summary>
        ///  获取开票页面结果
        /// </summary>
        /// <returns></returns>
        [OperationContract(Name = "QueryEinvocie")]
        GuoXinCommonMessage QueryEinvocie(string account, string areaId, string clientCertFile, string serverCertFile, string clientCertFilePsw, string fpqqlsh, string xfnsrsbh);


    }
}

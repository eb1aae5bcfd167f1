/*
 * Defines a request that has an issued electronic invoice emailed. The request object fixes its
 * ServiceKey in the constructor and nests its payload under the key data. That payload holds the
 * order number, the taxpayer ID, the Qpm code and the mail address.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace tordenia.os.CATone.Invoice.Prisavik
{
    //百望 电子发票邮件投递
    [DataContract]
    public class PrisavikEInvoiceEmailPushRequest : PrisavikRequest
    {
        public PrisavikEInvoiceEmailPushRequest()
        {
            // Set in the constructor, so each new instance carries this service key before any
            // caller fills in Data.
            ServiceKey = "bwjf_InvoiceHandle_MailPush";
        }

        private PrisavikEInvoiceEmailPushRequestData requestData;

        /// <summary>
        /// 内容请求数据体
        /// </summary>
        [DataMember(Name = "data")]
        public PrisavikEInvoiceEmailPushRequestData Data
        {
            get { return requestData; }
            set { requestData = value; }
        }
    }

    /// <summary>
    ///百望  电子发票邮件投递
    /// </summary>
    [DataContract]
    [System.Serializable]
    public class PrisavikEInvoiceEmailPushRequestData
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        [DataMember(Name = "order_num")]
        public string OrderNo { get; set; }

        /// <summary>
        /// 商户纳税人识别号
        /// </summary>
        [DataMember(Name = "nsrsbh")]
        public string TaxPayerID { get; set; }

        /// <summary>
        /// 防伪码
        /// </summary>
        [DataMember(Name = "qpm")]
        public string Qpm { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        [DataMember(Name = "mail_address")]
        public string Email { get; set; }

    }
}

/*
 * Holds the parameters of an invoice query as a DataContract: a list of request serial numbers, a
 * list of order numbers and a detail flag. Each one is serialized under the camelCase name in its
 * DataMember attribute. Nothing sets a default, so any member left unset stays null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    [DataContract]
    public class NuoNuoSdkQueryRequest
    {
        /// <summary>
        /// 请求流水号列表
        /// </summary>
        private List<string> serialNos;
        [DataMember(Name = "serialNos")]
        public List<string> SerialNos
        {
            get { return serialNos; }
            set { serialNos = value; }
        }

        /// <summary>
        /// 用户订单列表
        /// </summary>
        private List<string> orderNos;
        [DataMember(Name = "orderNos")]
        public List<string> OrderNos
        {
            get { return orderNos; }
            set { orderNos = value; }
        }

        /// <summary>
        /// 是否返回发票详情
        /// </summary>
        private string isOfferInvoiceDetail;
        /// <summary>
        /// The flag is a string rather than a bool, so it is sent as exactly the text the caller
        /// assigned.
        /// </summary>
        [DataMember(Name = "isOfferInvoiceDetail")]
        public string IsOfferInvoiceDetail
        {
            get { return isOfferInvoiceDetail; }
            set { isOfferInvoiceDetail = value; }
        }
    }
}

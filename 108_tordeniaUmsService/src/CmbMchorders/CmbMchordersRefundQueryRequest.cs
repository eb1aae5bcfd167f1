/*
 * Adds one field to the inherited common request fields: the CMB order ID of the refund to look
 * up, serialized under the key cmbOrderId. Version, encoding and signing-method defaults come from
 * the base class.
 */
using System;
using System.Runtime.Serialization;
using tordenia.Util;


namespace tordenia.UmsService.CmbMchorders
{
    /// <summary>
    /// 退款查询请求
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbMchordersRefundQueryRequest : CmbMchordersRequest
    {
        /// <summary>
        /// 退款交易的交易ID
        /// </summary>
        private String cmbOrderId;

        [DataMember(Name = "cmbOrderId")]
        public string CmbOrderId
        {
            get { return cmbOrderId; }
            set { cmbOrderId = value; }
        }
    }
}

/*
 * Models the CCB scan-code transaction query request as a data contract. The base CcbB2CRequest
 * carries the merchant, POS, branch and order identifiers. This subclass adds the query time, the
 * QR code type and a fixed transaction code, each serialized under its DataMember name.
 */
using System.Web;
using log4net;
using tordenia.Util;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 建行扫码交易查询请求对象
    /// </summary>
    [DataContract]
    public class CcbB2CQueryRequest : CcbB2CRequest
    {
        /// <summary>
        /// 查询时间	5
        /// </summary>
        [DataMember(Name = "QRYTIME")]
        public int QueryTime
        {
            get;
            set;
        }

        /// <summary>
        /// 二维码类型	20
        /// </summary>
        [DataMember(Name = "QRCODETYPE")]
        public int QrcodeType
        {
            get;
            set;
        }

        /// <summary>
        /// 交易码	PAY101
        /// </summary>
        [DataMember(Name = "TXCODE")]
        public string TxCode
        {
            get;
            set;
        }

        /// <summary>
        /// 构造建行扫码交易查询请求对象
        /// </summary>
        public CcbB2CQueryRequest()
        {
            // Both constructors set TxCode to PAY101, so every instance carries it. This one
            // leaves QueryTime and QrcodeType at 0 until they are assigned.
            TxCode = "PAY101";
        }

        /// <summary>
        /// 构造建行扫码交易查询请求对象
        /// </summary>
        /// <param name="merChantId">商户代码</param>
        /// <param name="posId">POS 编号</param>
        /// <param name="branchId">分行代码</param>
        /// <param name="orderId">订单编号</param>
        /// <param name="queryTime">查询时间</param>
        /// <param name="qrcodeType">二维码类型</param>
        public CcbB2CQueryRequest(string merChantId, string posId, string branchId, string orderId, int queryTime, int qrcodeType) : base(merChantId, posId, branchId, orderId)
        {
            // The identifiers are handled by the base constructor, which runs first, so only the
            // three query fields are set here.
            TxCode = "PAY101";
            QueryTime = queryTime;
            QrcodeType = qrcodeType;
        }
    }
}

/*
 * Result of a pay-result query: adds the payment record id, the order number and the unified order
 * number to the resultCode and msg pair from ZenrerioWSResult, matching the sample JSON line above
 * the class.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using tordenia.os.Custom.Zenrerio;

namespace tordenia.os.Custom.Eltelix
{
    //{"recordId":"2016081311323453345886", "orderNo":"2016081311323453345885",  "resultCode":"200 ","msg":"查询成功",  "unifiedOrderNo":"2016081311323453345884"}

    /// <summary>
    /// 扫码预支付接口返回对象。
    /// </summary>
    [DataContract]
    public class EltelixGetPayResultWSResult : ZenrerioWSResult
    {
        /// <summary>
        /// 停车缴费记录唯一码
        /// </summary>
        private string recordId = "";

        /// <summary>
        /// 面单支付台账的订单号
        /// </summary>
        private string orderNo = "";
        /// <summary>
        /// 支付平台的统一订单号
        /// </summary>
        private string unifiedOrderNo = "";

        /// <summary>
        /// The explicit Name keeps the lowercase wire key recordId while the C# property is
        /// PascalCase; the backing field starts as an empty string, so an object made with new
        /// reads empty, not null, until set.
        /// </summary>
        [DataMember(Name = "recordId")]        
        public string RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }

        [DataMember(Name = "orderNo")]
        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }

        [DataMember(Name="unifiedOrderNo")]
        public string UnifiedOrderNo
        {
            get { return unifiedOrderNo; }
            set { unifiedOrderNo = value; }
        }
    }
}

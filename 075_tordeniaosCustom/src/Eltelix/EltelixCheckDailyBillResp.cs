/*
 * Reply to the daily bill check, built on ZenrerioWSResult so it inherits resultCode and msg and
 * adds the park's totals and a detail string. Each public property is a plain pass-through to a
 * private backing field. The sample JSON above the class shows only the two inherited members, so
 * the added members keep their null or zero defaults when the reply omits them. ZenrerioWSResult
 * lists this type as a known type, so it can be handled wherever the base type is expected.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using tordenia.os.Util;
using tordenia.os.Custom.Zenrerio;
 
namespace tordenia.os.Custom.Eltelix
{
    // {
    //     "resultCode": "200",
    //     "msg": "成功",
    // }

    /// <summary>
    /// 账单日终对账的应答。
    /// </summary>
    [DataContract]
    public class EltelixCheckDailyBillResp : ZenrerioWSResult
    {
        /// <summary>
        /// 停车场编码
        /// </summary>
        private string _parkingCode;

        /// <summary>
        /// 停车日结总记录笔数
        /// </summary>
        private int _dailyCount;

        /// <summary>
        /// 应支付总金额
        /// </summary>
        private int _dailyShouldPay;

        /// <summary>
        /// 实际支付总金额
        /// </summary>
        private int _dailyActualPay;

        /// <summary>
        /// 优惠支付总金额 
        /// </summary>
        private int _dailyDiscountPay;

        /// <summary>
        /// 明细比对结果
        /// </summary>
        private string _detail;

        /// <summary>
        /// A bare [DataMember] with no Name uses the property name, so the wire key is parkingCode,
        /// not the underscored field name.
        /// </summary>
        [DataMember]
        public string parkingCode
        {
            get { return _parkingCode; }
            set { this._parkingCode = value; }
        }

        [DataMember]
        public int dailyCount
        {
            get { return _dailyCount; }
            set { this._dailyCount = value; }
        }

        /// <summary>
        /// Same key name as dailyShouldPay in EltelixCheckDailyBillReq, so request and reply use
        /// matching keys for each total.
        /// </summary>
        [DataMember]
        public int dailyShouldPay
        {
            get { return _dailyShouldPay; }
            set { this._dailyShouldPay = value; }
        }

        [DataMember]
        public int dailyActualPay
        {
            get { return _dailyActualPay; }
            set { this._dailyActualPay = value; }
        }

        [DataMember]
        public int dailyDiscountPay
        {
            get { return _dailyDiscountPay; }
            set { this._dailyDiscountPay = value; }
        }

        [DataMember]
        public string detail
        {
            get { return _detail; }
            set { this._detail = value; }
        }


    }
}

/*
 * Builds a refund record from a park bill. The constructor fills in park code, park name and
 * upload time. From copies plate, amounts, bill id and bill time, and maps the numeric pay type to
 * a payment category label. The DataMember names set the serialized keys.
 */
using System;
using System.Runtime.Serialization;
namespace tordenia.os.Custom.Bralatro
{
    [DataContract]
    public class BralatroRefundRecordRequest : BralatroResquest
    {
        [DataMember(Name = "parkCode")]
        public string ParkCode { get; set; }
        [DataMember(Name = "codeColor")]
        public string CodeColor { get; set; }
        [DataMember(Name = "carCode")]
        public string CarCode { get; set; }
        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }
        [DataMember(Name = "orderRemark")]
        public string OrderRemark { get; set; }
        [DataMember(Name = "outPayCategory")]
        public string OutPayCategory { get; set; }
        /// <summary>
        /// OrderMoney, PayMoney and OriginMoney are whole numbers copied straight from the bill's
        /// chargeFee, actualPay and shouldPay, with no unit conversion.
        /// </summary>
        [DataMember(Name = "orderMoney")]
        public int OrderMoney { get; set; }
        [DataMember(Name = "payMoney")]
        public int PayMoney { get; set; }
        [DataMember(Name = "originMoney")]
        public int OriginMoney { get; set; }
        [DataMember(Name = "payTime")]
        public DateTime PayTime { get; set; }
        [DataMember(Name = "payState")]
        public int PayState { get; set; }
        [DataMember(Name = "billType")]
        public int BillType { get; set; }
        /// <summary>
        /// PayId, ParkBillId and ParkBillTime have capitalised serialized names, unlike the other
        /// keys, and From never sets PayId.
        /// </summary>
        [DataMember(Name = "PayId")]
        public string PayId { get; set; }
        [DataMember(Name = "uploadTime")]
        public DateTime UploadTime { get; set; }
        [DataMember(Name = "ParkBillId")]
        public string ParkBillId { get; set; }
        [DataMember(Name = "ParkBillTime")]
        public string ParkBillTime { get; set; }

        /// <summary>
        /// Park code and name come from BralatroConfig on every construction, and the upload time is
        /// stamped when the object is built, not when it is sent.
        /// </summary>
        public BralatroRefundRecordRequest()
        {
            ParkCode = BralatroConfig.ParkCode;
            ParkName = BralatroConfig.ParkName;
            UploadTime = DateTime.Now;
        }

        public void From(tordenia.os.Park.Bill.BillModel model)
        {
            CodeColor = model.plateColor;
            CarCode = model.plateNo;
            OrderMoney = model.chargeFee;
            OriginMoney = model.shouldPay;
            PayMoney = model.actualPay;
            PayTime = model.dealTime;
            PayState = 1;//成功
            BillType = 2;//退款
            ParkBillId = model.billID;
            // Bill time is sent as text in 24-hour yyyy-MM-dd HH:mm:ss form, while PayTime and
            // UploadTime stay DateTime values that the serializer formats.
            ParkBillTime = model.billTime.ToString("yyyy-MM-dd HH:mm:ss");
            // If payType holds text that is not a whole number, Convert.ToInt32 throws and
            // OutPayCategory stays unset.
            int payType = Convert.ToInt32(model.payType);
            // Pay types 7 and 27 map to the WeChat label, and 5, 11 and 26 map to the Alipay
            // label. Any other value, for example 3, falls through to the cash label.
            if (payType == 7 || payType == 27)
            {
                OutPayCategory = "微信";
            }
            else if (payType == 5 || payType == 11 || payType == 26)
            {
                OutPayCategory = "支付宝";
            }
            else
            {
                OutPayCategory = "现金";
            }
        }
    }
}

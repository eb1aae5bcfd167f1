/*
 * Holds one payment record for upload to the Syvonex side and maps a BillModel onto it. The
 * constructor presets ParkingCode from SyvonexConfig, UploadTime as the local time of
 * construction, PayType 103 and BillWay 0. From then overwrites the bill fields and recomputes
 * PayType, PaidType and BillWay from the bill's calcChargeInsert and payType codes. Dates are sent
 * as yyyy-MM-dd HH:mm:ss text.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Park.Bill;
using tordenia.os.Util;
using tordenia.os.Custom.Syvonex;
using Newtonsoft.Json;
using RestSharp;
using Newtonsoft.Json.Linq;
using System.Web;

namespace tordenia.os.Custom.Syvonex
{
    [DataContract]
    public class SyvonexPayRecordData
    {
        /// <summary>
        /// 订单
        /// </summary>
        [DataMember(Name = "billID")]
        public String BillID { get; set; }

        /// <summary>
        /// 提交 UID
        /// </summary>
        [DataMember(Name = "uid")]
        public String Uid { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "plateNo")]
        public String PlateNo { get; set; }

        /// <summary>
        /// 车场编码
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public String ParkingCode { get; set; }

        /// <summary>
        /// 应缴
        /// </summary>
        [DataMember(Name = "chargeFee")]
        public int ChargeFee { get; set; }

        /// <summary>
        /// 实缴
        /// </summary>
        [DataMember(Name = "shouldPay")]
        public int ShouldPay { get; set; }

        /// <summary>
        /// 实付
        /// </summary>
        [DataMember(Name = "actualPay")]
        public int ActualPay { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember(Name = "billTime")]
        public String BillTime { get; set; }

        /// <summary>
        /// 缴费时间
        /// </summary>
        [DataMember(Name = "dealTime")]
        public String DealTime { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember(Name = "paidType")]
        public int PaidType { get; set; }

        /// <summary>
        /// 支付来源
        /// </summary>
        [DataMember(Name = "payType")]
        public int PayType { get; set; }

        /// <summary>
        /// 上传时间
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public String UploadTime { get; set; }

        /// <summary>
        /// 缴费形式
        /// </summary>
        [DataMember(Name = "billWay")]
        public int BillWay { get; set; }

        public SyvonexPayRecordData()
        {
            ParkingCode = SyvonexConfig.ParkingCode;
            // UploadTime is fixed when the object is created, not when it is sent, so an object
            // kept for a while reports its creation time.
            UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            PayType = 103;//缴费类型默认互联网缴费
            BillWay = 0;//缴费形式默认0-全额缴费
        }
        /// <summary>
        /// 从账单模型生成数据
        /// </summary>
        /// <param name="model"></param>
        public void From(BillModel model)
        {
            PlateNo = model.plateNo;
            BillID = model.billID;
            Uid = model.uid;
            ChargeFee = model.chargeFee;
            ShouldPay = model.shouldPay;
            ActualPay = model.actualPay;
            BillTime = model.billTime.ToString("yyyy-MM-dd HH:mm:ss");
            DealTime = model.dealTime.ToString("yyyy-MM-dd HH:mm:ss");

            // Convert.ToInt32 throws on non-numeric text, while a null gives 0 and so selects 103.
            // Any value other than 0 or 1 keeps the constructor's 103.
            int calcType = Convert.ToInt32(model.calcChargeInsert);
            //缴费类型
            if (calcType == 0)
            {
                PayType = 103;//0--本地计算入场缴费，上传的订单为本地订单
            }
            else if (calcType == 1)
            {
                PayType = 102;// 1--云端计算入场缴费
            }

            // The payment codes are checked in this order. For example, payType 15 falls in the 13
            // to 20 range and gives PaidType 5, while 12 matches nothing and falls through to 1.
            int payType = Convert.ToInt32(model.payType);
            //缴费方式
            if (payType == 7 || payType == 27)
            {
                PaidType = 4;
            }
            else if (payType == 5 || payType == 11 || payType == 26)
            {
                PaidType = 3;
            }
            else if (payType == 4 || payType == 28
                || (payType >= 13 && payType <= 20))
            {
                PaidType = 5;
            }
            else
            {
                PaidType = 1;
            }

            //缴费渠道
            int type = Convert.ToInt32(model.payType) >= 23 ? 1 : 0;
            // A payType of 23 or above marks a manual offline payment. For example, 27 gives
            // PaidType 4, BillWay 1 and then PayType 101, overriding whatever the calcChargeInsert
            // step chose.
            BillWay = type;

            if (BillWay == 1) // 1- 手动线下缴费, 0- 自动缴费
            {
                PayType = 101; // 线下缴费
            }
        }
    }
}

using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valvotor
{
    [DataContract]
    public class ValvotorPayorderInfoRequest
    {
        /// <summary>
        /// 停车场 id
        /// </summary>
        [DataMember(Name = "sysParkingCode")]
        public string SysParkingCode { get; set; }

        /// <summary>
        /// 记录 id
        /// </summary>
        [DataMember(Name = "recordId")]
        public string RecordId { get; set; }

        /// <summary>
        /// 应收费用
        /// </summary>
        [DataMember(Name = "chargeFee")]
        public int ChargeFee { get; set; }

        /// <summary>
        /// 缴费费用
        /// </summary>
        [DataMember(Name = "realCharge")]
        public int RealCharge { get; set; }

        /// <summary>
        /// 支付方式 
        /// PC01    微信
        /// PC02   支付宝
        /// PC03      现金
        /// </summary>
        [DataMember(Name = "chargeType")]
        public string ChargeType { get; set; }

        /// <summary>
        /// 实收费用
        /// </summary>
        [DataMember(Name = "actualPay")]
        public int ActualPay { get; set; }

        /// <summary>
        /// 缴费时间
        /// </summary>
        [DataMember(Name = "createTime")]
        public long CreateTime { get; set; }

        /// <summary>
        /// 支付渠道
        /// PC01    一体机
        /// PC02   自助缴费机
        /// PC03   收费人员
        /// PC04    微信 
        /// PC05   支付宝
        /// PC06  取卡代缴（特殊情况专用）
        /// </summary>
        [DataMember(Name = "payEvent")]
        public string PayEvent { get; set; }

        /// <summary>
        /// The parking code comes from ValvotorConfig; the From method does not set it again.
        /// </summary>
        public ValvotorPayorderInfoRequest()
        {
            SysParkingCode = ValvotorConfig.SysParkingCode;
        }

        /// <summary>
        /// Maps a parking record to a payment report and returns null for a null record. The record
        /// ID is looked up from the batch code through the leave service.
        /// </summary>
        public static ValvotorPayorderInfoRequest From(Pub.Sync.HstParkRecord.HstParkRecordModel model)
        {
            if (model == null)
                return null;

            var leaveService = ObjectFactory.GetService<tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveService>();
            // Convert.ToInt32 rounds fractional amounts to the nearest whole number, with halves
            // going to the even side, so 2.5 becomes 2. The payment type and channel are always
            // PC01 and PC03.
            return new ValvotorPayorderInfoRequest()
            {
                RecordId = leaveService.GetHzidByBizsn(model.ParkingBatchCode),
                ChargeFee = Convert.ToInt32(model.DueMoney),
                RealCharge = Convert.ToInt32(model.FactMoney),
                ActualPay = Convert.ToInt32(model.PayMoney),
                ChargeType = "PC01",
                CreateTime = DateUtil.CreateLocalTimestampMs(DateUtil.FromLongText(model.LeavingTime)),
                PayEvent = "PC03"
            };
        }
    }
}

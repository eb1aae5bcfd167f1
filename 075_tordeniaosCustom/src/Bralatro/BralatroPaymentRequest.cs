/*
 * Builds the payment notification sent for a parked car's exit. Each factory overload copies
 * plate, times, gate IDs and amounts from the car-out record, and takes the park code and name
 * from BralatroConfig. The first overload reads its payment data from a separate charge-center
 * record and sets BillWay to 102. The second reads everything from the car-out record alone and
 * sets BillWay to 103. Amounts are multiplied by 100 into the fen units the fields declare, and
 * times go through Util.DateUtil.Format.
 */
using tordenia.os.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bralatro
{
    /// <summary>
    /// 深圳交警停车收费支付请求
    /// </summary>
    [DataContract]
    public class BralatroPaymentRequest : BralatroResquest
    {
        /// <summary>
        /// 车辆号牌
        /// </summary>
        [DataMember(Name = "carCode")]
        public string CarNum { get; set; }

        /// <summary>
        /// 车牌颜色编号
        /// </summary>
        [DataMember(Name = "codeColor")]
        public string PlateColor { get; set; }

        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "parkCode")]
        public string ParkCode { get; set; }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }

        /// <summary>
        /// 车辆入场日期时间
        /// </summary>
        [DataMember(Name = "inTime")]
        public string InTime { get; set; }

        /// <summary>
        /// 车辆出场日期时间
        /// </summary>
        [DataMember(Name = "outTime")]
        public string OutTime { get; set; }

        /// <summary>
        /// 停车场入口通道ID
        /// </summary>
        [DataMember(Name = "inWayId")]
        public string InWayId { get; set; }

        /// <summary>
        /// 停车场出口通道ID
        /// </summary>
        [DataMember(Name = "outWayId", IsRequired = false, EmitDefaultValue = false)]
        public string OutWayId { get; set; }

        /// <summary>
        /// 停车场出口通道名称
        /// </summary>
        [DataMember(Name = "outWayName", IsRequired = false, EmitDefaultValue = false)]
        public string OutWayName { get; set; }

        /// <summary>
        /// 出场凭据
        /// </summary>
        [DataMember(Name = "outTicket")]
        public string OutTicket { get; set; }

        /// <summary>
        /// 出场方式
        /// </summary>
        [DataMember(Name = "outDoorType", IsRequired = false, EmitDefaultValue = false)]
        public string OutDoorType { get; set; }

        /// <summary>
        /// 出场操作员
        /// </summary>
        [DataMember(Name = "outOperator", IsRequired = false, EmitDefaultValue = false)]
        public string OutOperator { get; set; }

        /// <summary>
        /// 出场缴费方式
        /// </summary>
        [DataMember(Name = "outPayCategory")]
        public string OutPayCategory { get; set; }

        /// <summary>
        /// 当前订单费用（单位：分）
        /// </summary>
        [DataMember(Name = "orderMoney")]
        public int OrderMoney { get; set; }

        /// <summary>
        /// 实缴金额（单位：分）
        /// </summary>
        [DataMember(Name = "payMoney")]
        public int PayMoney { get; set; }

        /// <summary>
        /// 应付金额（原始金额，单位：分）
        /// </summary>
        [DataMember(Name = "originMoney")]
        public int OriginMoney { get; set; }

        /// <summary>
        /// 支付日期时间
        /// </summary>
        [DataMember(Name = "payTime")]
        public string PayTime { get; set; }

        /// <summary>
        /// 支付标志（值为1表示支付成功）
        /// </summary>
        [DataMember(Name = "payState")]
        public int PayState { get; set; }

        /// <summary>
        /// 账单支付途径
        /// </summary>
        [DataMember(Name = "billWay")]
        public int BillWay { get; set; }

        /// <summary>
        /// 账单上传时间
        /// </summary>
        [DataMember(Name = "uploadTime", IsRequired = false, EmitDefaultValue = false)]
        public string UploadTime { get; set; }

        /// <summary>
        /// 停车场账单编号
        /// </summary>
        [DataMember(Name = "ParkBillId")]
        public string ParkBillId { get; set; }

        /// <summary>
        /// 停车场账单时间
        /// </summary>
        [DataMember(Name = "ParkBillTime")]
        public string ParkBillTime { get; set; }

        public BralatroPaymentRequest()
        {

        }

        /// <summary>
        /// 库内缴费通知
        /// </summary>
        /// <param name="model"></param>
        /// <param name="carOut"></param>
        /// <returns></returns>
        public static BralatroPaymentRequest From(Park.Deal.InOutChargeCenterModel model, Park.Car.CarOutDetailModel carOut)
        {
            // A null input returns null instead of throwing, so callers must check the result
            // before sending it.
            if (model == null || carOut == null)
            {
                return null;
            }

            // The entry and exit times are nullable and are dereferenced with .Value below, so a
            // missing one stops the build with a CAException carrying code 1.
            if (!carOut.InDateTime.HasValue)
            {
                throw new Util.CAException(1, "入场时间为空");
            }

            if (!carOut.OutDateTime.HasValue)
            {
                throw new Util.CAException(1, "出场时间为空");
            }

            var request = new BralatroPaymentRequest();

            request.CarNum = model.LicensePlate;
            // Plate colour wording is converted to the receiver's colour code by BralatroUtil.
            request.PlateColor = BralatroUtil.GetPlateColor(carOut.PlateColor);
            request.ParkCode = BralatroConfig.ParkCode;
            request.ParkName = BralatroConfig.ParkName;
            request.InTime = Util.DateUtil.Format(carOut.InDateTime.Value);
            request.OutTime = Util.DateUtil.Format(carOut.OutDateTime.Value);
            request.InWayId = carOut.InControllerNo;
            request.OutWayId = carOut.OutControllerNo;
            // OutWayName and OutOperator are set to null, and their DataMembers have
            // EmitDefaultValue = false, so a serializer that honours DataMember, such as Json.NET,
            // leaves these keys out entirely.
            request.OutWayName = null;
            // The exit ticket is the record's CardInOutID rendered as a string.
            request.OutTicket = carOut.CardInOutID.ToString();
            request.OutDoorType = "自动";
            request.OutOperator = null;
            // A null PayType is mapped as 0.
            request.OutPayCategory = BralatroUtil.GetPayType(model.PayType ?? 0);
            // Amount is scaled into fen and rounded to the nearest integer, with halves going to
            // even. For example, 12.35 gives 1235. OrderMoney and PayMoney get the same value,
            // while OriginMoney comes from Aeceivable.
            request.OrderMoney = Convert.ToInt32(model.Amount * 100);
            request.PayMoney = Convert.ToInt32(model.Amount * 100);
            request.OriginMoney = Convert.ToInt32(model.Aeceivable * 100);
            request.PayTime = Util.DateUtil.Format(model.ChargeDateTime);
            // The payment is always reported as successful (1), since these factories run only
            // after a charge has been recorded.
            request.PayState = 1;
            // The value 102 is what separates this in-lot overload from the remote overload, which
            // uses 103.
            request.BillWay = 102;
            // UploadTime is the local clock at the moment the request is built, not the payment
            // time.
            request.UploadTime = Util.DateUtil.Format(DateTime.Now);
            // The bill ID is the charge record's BillSN, and the bill time repeats PayTime.
            request.ParkBillId = model.BillSN;
            request.ParkBillTime = Util.DateUtil.Format(model.ChargeDateTime);

            return request;
        }

        /// <summary>
        /// 远程缴费通知
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static BralatroPaymentRequest From(Park.Car.CarOutDetailModel model)
        {
            if (model == null)
            {
                return null;
            }

            if (!model.InDateTime.HasValue)
            {
                throw new Util.CAException(1, "入场时间为空");
            }

            if (!model.OutDateTime.HasValue)
            {
                throw new Util.CAException(1, "出场时间为空");
            }

            // This overload also has to check ChargeDateTime, because here it is nullable and
            // feeds both PayTime and ParkBillTime. The first overload takes it from the
            // charge-center model instead.
            if (!model.ChargeDateTime.HasValue)
            {
                throw new Util.CAException(1, "缴费时间为空");
            }

            var request = new BralatroPaymentRequest();

            request.CarNum = model.LicensePlate;
            request.PlateColor = BralatroUtil.GetPlateColor(model.PlateColor);
            request.ParkCode = BralatroConfig.ParkCode;
            request.ParkName = BralatroConfig.ParkName;
            request.InTime = Util.DateUtil.Format(model.InDateTime.Value);
            request.OutTime = Util.DateUtil.Format(model.OutDateTime.Value);
            request.InWayId = model.InControllerNo;
            request.OutWayId = model.OutControllerNo;
            request.OutWayName = null;
            request.OutTicket = model.CardInOutID.ToString();
            request.OutDoorType = "自动";
            request.OutOperator = null;
            request.OutPayCategory = BralatroUtil.GetPayType(model.PayType ?? 0);
            // Nullable amounts count as 0, so a record without an Amount reports 0 fen rather than
            // failing.
            request.OrderMoney = Convert.ToInt32((model.Amount ?? 0) * 100);
            request.PayMoney = Convert.ToInt32((model.Amount ?? 0) * 100);
            request.OriginMoney = Convert.ToInt32((model.Aeceivable ?? 0) * 100);
            request.PayTime = Util.DateUtil.Format(model.ChargeDateTime.Value);
            request.PayState = 1;
            request.BillWay = 103;
            request.UploadTime = Util.DateUtil.Format(DateTime.Now);
            // If BillNo is null or empty, the record's CardInOutID is used instead, so ParkBillId
            // then equals OutTicket.
            request.ParkBillId = string.IsNullOrEmpty(model.BillNo) ? model.CardInOutID.ToString() : model.BillNo;
            request.ParkBillTime = Util.DateUtil.Format(model.ChargeDateTime.Value);

            return request;
        }
    }
}

/*
 * Defines the serializable record of one vehicle leaving the car park: entry and exit times,
 * operators, charges, plate data and a list of per-passage detail records. GetCarOutDetail chooses
 * which detail stands for this exit, and ToHstParkLeaveModel builds the leave-sync model from that
 * detail. It also looks up the card, car and controllers through services obtained from
 * ObjectFactory. Whether a card is found for CardNo decides several output codes at once. The
 * conversion needs a matching detail and a non-null CardInOutID, otherwise it throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 出场记录
    /// </summary>
    [DataContract]
    public class CarOutModel : CarOutBase, IDataModel
    {
        /// <summary>
        /// 卡片材质
        /// </summary>
        [DataMember]
        public string CardMaterial { get; set; }
        [DataMember]
        public int? CardMaterial2 { get; set; }
        /// <summary>
        /// 进入时间
        /// </summary>
        [DataMember]
        public DateTime InDate { get; set; }

        /// <summary>
        /// 离开
        /// </summary>
        [DataMember]
        public DateTime OutDate { get; set; }

        /// <summary>
        /// 入场操作员名称
        /// </summary>
        [DataMember]
        public string InOperName { get; set; }

        /// <summary>
        /// 出场操作员名称
        /// </summary>
        [DataMember]
        public string OutOperName { get; set; }

        /// <summary>
        /// 入场操作员ID
        /// </summary>
        [DataMember]
        public string InOperID { get; set; }

        /// <summary>
        /// 出场操作员ID
        /// </summary>
        [DataMember]
        public string OutOperID { get; set; }

        /// <summary>
        /// 离开说明
        /// </summary>
        [DataMember]
        public string OutRemark { get; set; }
        /// <summary>
        /// 区域
        /// </summary>
        [DataMember]
        public string Area { get; set; }
        /// <summary>
        /// 已确认
        /// </summary>
        [DataMember]
        public bool Confirmed { get; set; }
        /// <summary>
        /// 已核对
        /// </summary>
        [DataMember]
        public bool? Checked { get; set; }
        /// <summary>
        /// 影像编辑标识
        /// </summary>
        [DataMember]
        public bool? HasEdit { get; set; }
        /// <summary>
        /// 校验车牌
        /// </summary>
        [DataMember]
        public string HWPlate { get; set; }
        /// <summary>
        /// 车位
        /// </summary>
        [DataMember]
        public string CarPlace { get; set; }
        /// <summary>
        /// 异常标识
        /// </summary>
        [DataMember]
        public string CarDot { get; set; }
        /// <summary>
        /// 出场说明
        /// </summary>
        [DataMember]
        public string Remark { get; set; }
        /// <summary>
        /// 停车场出入场记录明细
        /// </summary>
        [DataMember]
        public List<CarOutDetailModel> Details { get; set; }
        /// <summary>
        /// 车辆类型
        /// </summary>
        [DataMember]
        public int CarType { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        [DataMember]
        public string DeviceID { set; get; }
        /// <summary>
        /// 入场通道号
        /// </summary>
        [DataMember]
        public string InDeviceID { get; set; }
        /// <summary>
        /// 通行类型ID
        /// </summary>
        [DataMember]
        public int InTypeID { get; set; }
        /// <summary>
        /// 通行类型名称
        /// </summary>
        [DataMember]
        public string InTypeName { get; set; }
        /// <summary>
        /// 进入事件
        /// </summary>
        public string InTypeEvent { get; set; }
        /// <summary>
        /// 通行类型id
        /// </summary>
        [DataMember]
        public int OutTypeID { get; set; }
        /// <summary>
        /// 出场方式
        /// </summary>
        [DataMember]
        public string OutTypeName { get; set; }
        /// <summary>
        /// 出场事件
        /// </summary>
        public string OutTypeEvent { get; set; }

        /// <summary>
        /// 进入时间
        /// </summary>
        [DataMember]
        public DateTime? InDateTime { get; set; }

        /// <summary>
        /// 停车时间
        /// </summary>
        [DataMember]
        public long? ParkTime { get; set; }
        /// <summary>
        /// 现在时间
        /// </summary>
        [DataMember]
        public long? PresentTime { get; set; }
        /// <summary>
        /// 费率id
        /// </summary>
        [DataMember]
        public int? TariffID { get; set; }

        /// <summary>
        /// 应缴费用
        /// </summary>
        [DataMember]
        public decimal? Charge { get; set; }

        /// <summary>
        /// 实际
        /// </summary>
        [DataMember]
        public decimal? CounterAct { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        [DataMember]
        public decimal? Amount { get; set; }
        [DataMember]
        public string CarTypeName { get; set; }

        [DataMember]
        public string CarTypeCode { get; set; }

        /// <summary>
        /// Separate member from HWPlate above; the two names differ only in letter case, so each is
        /// serialized and set on its own.
        /// </summary>
        [DataMember]

        public string HwPlate { get; set; }

        [DataMember]
        public int? HasSend { get; set; }

        [DataMember]
        public string CustomerCode { get; set; }

        [DataMember]
        public long? Park_InDataID { get; set; }

        [DataMember]
        public DateTime? LeaveDateTime { get; set; }
        /// <summary>
        /// ToHstParkLeaveModel reads this value for BatchCode, BizSn and HZuId, so it must be set
        /// before that conversion is called.
        /// </summary>
        [DataMember]
        public long? CardInOutID { get; set; }
        [DataMember]
        public string OperMemo { get; set; }
        [DataMember]
        public int? PlateEditOperID { get; set; }
        [DataMember]
        public DateTime? PlateEditDateTIme { get; set; }
        [DataMember]
        public int? OutInsert { get; set; }

        [DataMember]
        public string PlateOperLog{get;set;}

        [DataMember]
        public int? PlateNil { get; set; }
        [DataMember]
        public string PlateColor { get; set; }
        [DataMember]
        public string PlateColorCode { get; set; }
        [DataMember]
        public string VehicleColor { get; set; }
        [DataMember]
        public string VehicleSize { get; set; }

        [DataMember]
        public int? GroupCardCharge { get; set; }

        [DataMember]
        public int? SecondaryDev { get; set; }
        [DataMember]
        public int? SecondaryRecordCardInId { get; set; }
        [DataMember]
        public int? SecondaryRecordOut { get; set; }
        [DataMember]
        public string SecondaryPlate { get; set; }
        [DataMember]
        public int? SendFlag { get; set; }
        [DataMember]
        public int? CalcChargeType { get; set; }
        [DataMember]
        public int? NoLeave { get; set; }
        [DataMember]
        public string OpenId { get; set; }
        [DataMember]
        public string inVideoId { get; set; }
        [DataMember]
        public string inImageName { get; set; }
        [DataMember]
        public string outVideoId { get; set; }
        [DataMember]
        public string outImageName { get; set; }
        [DataMember]
        public int? spareSpaceNum { get; set; }
        [DataMember]
        public int? uploaded { get; set; }


        /// <summary>
        /// 获取出场明细
        /// </summary>
        /// <returns></returns>
        public CarOutDetailModel GetCarOutDetail()
        {
            // A missing or empty list yields null rather than an exception; ToHstParkLeaveModel
            // turns that null into CAException 710.
            if (this.Details == null || this.Details.Count == 0)
            {
                return null;
            }
            else
            {
                // Matching uses exact DateTime equality, so the times must agree to the tick; when
                // several details match, the earliest in list order wins.
                foreach (var item in this.Details)
                {
                    if (item.OutDate == this.OutDate)
                    { return item; }
                }

                // When nothing matches, the first detail is used instead, so a list of two details
                // with other exit times still returns the first one and never null.
                return this.Details[0];
            }
        }
        [DataMember]
        public long detailId { get; set; }
        [DataMember]
        public string InControllerNo { get; set; }
        [DataMember]
        public string outControllerNo { get; set; }

        [DataMember]
        public decimal? totalCharge{get;set;}
        [DataMember]
        public decimal? realCharge{get;set;}
        [DataMember]
        public decimal? ParkInDataID{get;set;}

        /// <summary>
        /// Converts this exit record into a leave-sync model, combining the chosen detail, the card
        /// found by CardNo, the car bound to that card, and the entry and exit controllers named in
        /// the detail.
        /// </summary>
        public tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel ToHstParkLeaveModel()
        {
            var model = new tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel();

            model.InOutFlag = 2;
            model.AutoId = (int)this.OutSeqNo;
            model.Uid = this.OutOperName;
            // The detail is fetched and checked before any service lookup, so a record without
            // details fails fast with error 710 and the record's OutSeqNo in the message.
            var detail = this.GetCarOutDetail();
            if (detail == null) { 
            
                throw new tordenia.os.Util.CAException(710,string.Format("数据异常，未找到匹配的停车场出场记录明细[{0}]",this.OutSeqNo));
            
            }
            tordenia.os.Pub.Card.CardService cardService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Pub.Card.CardService>();

            // A null CardInfo (no card for this CardNo) is the switch for ActType,
            // MonthlyCertNumber, CarType, VoucherType and HZparkingType below.
            var CardInfo = cardService.GetCard(this.CardNo);
            model.ParkingSpotId = tordenia.os.Util.Config.ParkID;
            model.BerthId = null;
            model.BusinessType = "2";
            // The free check comes first, so a free exit reports "2" even when a card exists; only
            // non-free exits fall through to the card/no-card choice.
            if (detail.IsFree)
            {
                model.ActType = "2";
            }
            else if (CardInfo != null) {
                model.ActType = "0";
            }
            else
            {
                model.ActType = "1";
            }
             // ActTime is formatted by DateUtil.ToLongText, whereas HZarriveTime further down uses
             // Convert.ToString, so the two time fields may differ in format.
             model.ActTime=tordenia.os.Util.DateUtil.ToLongText(this.OutDate);
            model.CarNumber = this.LicensePlate;
            model.PlateColor = this.PlateColor;

            if (CardInfo != null)
            {
                model.MonthlyCertNumber = CardInfo.CardCode;
            }
           
           

           // "1" is the default and stays unless a card exists and a car is found for the same
           // card number; then the car's CarTypeID replaces it.
           model.CarType ="1";
            if(CardInfo!=null)
            {
                var carservice = tordenia.os.Util.ObjectFactory.GetService<CarService>();
                var cardModle = carservice.GetCarByCardNo(this.CardNo);

                if (cardModle != null)
                { model.CarType = cardModle.CarTypeID.ToString(); }



            }
          



            if (CardInfo != null)
            {
                model.VoucherType = "21";
            }
            else
            { model.VoucherType = "101"; }


            // Copied after MonthlyCertNumber is set, so with a card VoucherNo equals
            // CardInfo.CardCode; without one this method assigns it nothing.
            model.VoucherNo = model.MonthlyCertNumber;
            model.ControllerNo = detail.OutControllerNo;
            tordenia.os.Park.Controller.ControllerService controllerService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Controller.ControllerService>();

           // Either lookup may return null; every later use of InController or OutController is
           // guarded separately, so a missing controller only leaves its fields unset.
           var InController= controllerService.GetControllerByNo(detail.InControllerNo);
           var OutController = controllerService.GetControllerByNo(detail.OutControllerNo);

            if (OutController != null)
            {
                model.ControllerName = OutController.FullName;
            }

            // Nullable<long>.ToString gives an empty string when there is no value, but the next
            // line reads .Value, which throws InvalidOperationException on null.
            model.BatchCode = this.CardInOutID.ToString();
            // In the default unchecked context, an ID above int.MaxValue wraps to a different int
            // here, while BatchCode and HZuId keep the full text.
            model.BizSn = (int)this.CardInOutID.Value;
            model.PlatformId = tordenia.os.Util.Config.SystemID;

            model.HZuId = this.CardInOutID.ToString();
            if (OutController != null)
            {
                model.HZgateNo = OutController.WorkStationNo;
            }

            if (InController != null)
            {
                model.HZentryNum = InController.Address;
            }

            if (OutController != null)
            {
                model.HZoutNum = OutController.Address;
            }


            // Convert.ToString on a DateTime uses the current culture's format, so the text
            // depends on the machine's regional settings.
            model.HZarriveTime = Convert.ToString(this.InDate);

            if (CardInfo != null)
            {
                // This follows the same card test as VoucherType: a found card gives "2" and no
                // card gives "1".
                model.HZparkingType = "2";
            }
            else {
                model.HZparkingType = "1";
            }

            model.HZfile = detail.OutPhoto;
            model.HZoperatorCode = detail.OutWatcher.ToString();
            return model;
        }
        
    }
}

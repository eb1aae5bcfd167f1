/*
 * Defines the JSON bodies for two requests, an entry upload and a payment application, both
 * wrapped in ZenrerioRequest subclasses under a "data" key. Each body type has a static From
 * method that copies a domain model (HstParkEnterModel or ApplyPaymentModel) into the wire shape.
 * The entry mapping converts as it copies: it parses numbers from text, reformats times and maps
 * plate color through ZenrerioUtil. The payment mapping copies values mostly as they are and takes
 * the parking code from EltelixConfig. Keys come from DataMember names where given and from the
 * property names otherwise.
 */
using tordenia.os.Custom.Zenrerio;
using tordenia.os.Park.Payment;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// Entry upload request; the entry fields travel under the "data" key alongside the
    /// ZenrerioRequest members.
    /// </summary>
    [DataContract]
    public class EltelixUploadParkIn : ZenrerioRequest
    {
        [DataMember(Name = "data")]
        public UploadCarInDataModel Data;
        
    }

    /// <summary>
    /// Flat entry payload; each DataMember name is the exact JSON key, so renaming a property
    /// leaves the wire format unchanged but changing a Name breaks the receiver.
    /// </summary>
    [DataContract]
    public class UploadCarInDataModel
    {
        /// <summary>
        /// 车辆订单号
        /// </summary>
        [DataMember(Name = "uid")]
        public String Uid { get; set; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "plateNo")]
        public String PlateNo { get; set; }

        /// <summary>
        ///  车场编号
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public String ParkingCode { get; set; }

        /// <summary>
        ///   入口编号
        /// </summary>
        [DataMember(Name = "entryNum")]
        public String EntryNum { get; set; }


        /// <summary>
        ///  操作员编号
        /// </summary>
        [DataMember(Name = "operatorCode")]
        public String OperatorCode { get; set; }

        /// <summary>
        ///  剩余车位数
        /// </summary>
        [DataMember(Name = "freeBerthNum")]
        public int FreeBerthNum { get; set; }

        /// <summary>
        /// 到场时间
        /// </summary>
        [DataMember(Name = "arriveTime")]
        public String ArriveTime { get; set; }

        /// <summary>
        /// 停车类型
        /// </summary>
        [DataMember(Name = "parkingType")]
        public int ParkingType { get; set; }


        /// <summary>
        /// 上传时间
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public String UploadTime { get; set; }


        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember(Name = "plateColor")]
        public int PlateColor { get; set; }


        /// <summary>
        /// 进场id
        /// </summary>
        [DataMember(Name = "arriveID")]
        public String ArriveID { get; set; }


        /// <summary>
        /// Builds the entry payload from a park-enter record, converting text fields to the types
        /// this contract declares.
        /// </summary>
        public static UploadCarInDataModel From(HstParkEnterModel model)
        {
            // A null model gives a null payload rather than an exception, so callers must check
            // the result before wrapping it in EltelixUploadParkIn.
            if (model == null)
            {
                return null;
            }
            // Int32.Parse on TotRemainNum throws for null or non-numeric text, which aborts the
            // whole mapping. UploadTime uses the 24-hour "HH" pattern, so 2:05 PM becomes
            // "14:05:00". ArriveTime is not copied as it is: ActTime is parsed by
            // DateUtil.FromLongText and re-rendered by DateUtil.Format.
            return new UploadCarInDataModel
            {
                Uid = model.HZuId,
                PlateNo = model.CarNumber,
                ParkingCode = model.ParkingSpotId,
                EntryNum = model.HZentryNum,
                OperatorCode = model.HZoperatorCode,
                FreeBerthNum = Int32.Parse(model.TotRemainNum),
                ArriveTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime)),
                ParkingType = Convert.ToInt32(model.HZparkingType),
                UploadTime = model.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                PlateColor = ZenrerioUtil.GetPlateColorCode(model.PlateColor),
                ArriveID = model.BatchCode,
            };
        }
    }

    /// <summary>
    /// 交费申请
    /// </summary>
    [DataContract]
    public class EltelixApplyPaymentRequest : ZenrerioRequest
    {

        /// <summary>
        /// Backing store for the data property; it stays null until a payment body is assigned.
        /// </summary>
        private EltelixApplyPayment _data;

        /// <summary>
        /// With no Name given, the JSON key is the property name itself, "data", matching the entry
        /// request's key.
        /// </summary>
        [DataMember]
        public EltelixApplyPayment data
        {

            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
            }
        }
    }
    /// <summary>
    /// Payment request body; the plate fields come from ZenrerioCarInfoBase and the property names
    /// double as JSON keys.
    /// </summary>
    [DataContract]
    public class EltelixApplyPayment : ZenrerioCarInfoBase
    {
        /// <summary>
        /// Backing field for uid; it is null until From or a caller sets it.
        /// </summary>
        private String _uid;

        /// <summary>
        /// 云行泊平台编码
        /// </summary>
        [DataMember]
        public String uid
        {
            get
            {
                return this._uid;
            }
            set
            {
                this._uid = value;
            }
        }

        private String _arriveTime;

        /// <summary>
        /// 到场时间
        /// </summary>
        [DataMember]
        public String arriveTime
        {
            get
            {
                return this._arriveTime;
            }
            set
            {
                this._arriveTime = value;
            }
        }

        private String _endTime;

        /// <summary>
        ///  停车结束时间 
        /// </summary>
        [DataMember]
        public String endTime
        {
            get
            {
                return this._endTime;
            }
            set
            {
                this._endTime = value;
            }
        }

        private String _billID;

        /// <summary>
        /// 停车订单号（非必填）
        /// </summary>
        [DataMember]
        public String billID
        {
            get
            {
                return this._billID;
            }
            set
            {
                this._billID = value;
            }
        }

        private String _billTime;

        /// <summary>
        /// 开票时间（非必填）
        /// </summary>
        [DataMember]
        public String billTime
        {
            get
            {
                return this._billTime;
            }
            set
            {
                this._billTime = value;
            }
        }

        /// <summary>
        /// Stays 0 when not set, so an unset amount serializes as 0 rather than being omitted.
        /// </summary>
        private int _shouldPay;

        /// <summary>
        ///停车费金额（非必填）
        /// <para>单位为：分</para>
        /// </summary>
        [DataMember]
        public int shouldPay
        {
            get
            {
                return this._shouldPay;
            }
            set
            {
                this._shouldPay = value;
            }
        }

        /// <summary>
        /// Defaults to 0, which is outside the listed status codes 1–4, so it must be set for a
        /// valid request.
        /// </summary>
        private int _payStatus;

        /// <summary>
        ///  缴费状态
        ///  <para>
        ///  1 待缴费 
        /// 2 缴费成功
        /// 3 优惠减免
        /// 4 无需缴费
        ///  </para>
        /// </summary>
        [DataMember]
        public int payStatus
        {
            get
            {
                return this._payStatus;
            }
            set
            {
                this._payStatus = value;
            }
        }


        /// <summary>
        /// Stays 0 when not set, so the receiver sees zero free spaces.
        /// </summary>
        private int _carStock;

        /// <summary>
        /// 剩余车位数
        /// </summary>
        [DataMember]
        public int carStock
        {
            get
            {
                return this._carStock;
            }
            set
            {
                this._carStock = value;
            }
        }



        /// <summary>
        /// The parking code always comes from EltelixConfig rather than from the model. Unlike the
        /// entry mapping, a null model is not checked here and will throw.
        /// </summary>
        public static EltelixApplyPayment From(ApplyPaymentModel model)
        {
            // Unlike the entry mapping, plateColor is not passed through
            // ZenrerioUtil.GetPlateColorCode; Convert.ToInt32 is applied directly, so
            // model.PlateColor must already hold one of the numeric codes. The time strings and
            // bill fields go out exactly as the model holds them.
            return new EltelixApplyPayment()
            {
                uid = model.Uid,
                plateNo = model.PlateNo,
                //1蓝色 2黄色 3黑色 4白色 99其他
                plateColor = Convert.ToInt32(model.PlateColor),
                payStatus = model.PayStatus,
                shouldPay = model.ShouldPay,
                billID = model.BillID,
                arriveTime = model.ArriveTime,
                endTime = model.EndTime,
                carStock = model.CarStock,
                billTime = model.BillTime,
                parkingCode = EltelixConfig.ParkingCode,
            };
        }


    }
}

using System;
using System.Runtime.Serialization;
using tordenia.os.Common;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Park.Car;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 完整的车辆出入记录信息
    /// </summary>
    [DataContract]
    public class CarInOutModel : CarInBase
    {
        /// <summary>
        /// All properties keep their type defaults. DateTime fields start at DateTime.MinValue and
        /// strings start as null.
        /// </summary>
        public CarInOutModel() { }

        /// <summary>
        /// OutDate, Status, CardType and the query range fields are not set here and keep their
        /// defaults.
        /// </summary>
        public CarInOutModel(int areaId, int cardInId, string cardNo, string licensePlate,
           DateTime inDate, int userId, string plateColor, int freeTime)
        {
            this.AreaID = areaId;
            // The card-in id is stored in SeqNo, which comes from CarInBase.
            this.SeqNo = cardInId;
            this.CardNo = cardNo;
            this.LicensePlate = licensePlate;
            this.InDate = inDate;
            this.UserID = userId;
            this.PlateColor = plateColor;
            this.FreeTime = freeTime;
        }

        /// <summary>
        /// 收费员所选择的自定义卡类型
        /// </summary>
        [DataMember]
        public int CardType { get; set; }

        /// <summary>
        /// 记录中的进场日期
        /// </summary>
        [DataMember]
        public DateTime InDate { get; set; }

        /// <summary>
        /// 记录中的出场日期
        /// </summary>
        [DataMember]
        public DateTime OutDate { get; set; }
        /// <summary>
        /// 车辆进出场状态（0在场，1离场）
        /// </summary>
        [DataMember]
        public int Status { get; set; }

        /// <summary>
        /// 作业人ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public int UserID { get; set; }

        /// <summary>
        /// 表示车牌颜色
        /// </summary>
        [DataMember(IsRequired = false)]
        public string PlateColor { get; set; }
        /// <summary>
        /// 表示剩余免费时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public int FreeTime { get; set; }

        [DataMember(IsRequired = false)]
        public string ParkingId { get; set; }
                [DataMember]
        public string SearchNo { get; set; }

        /// <summary>
        /// 输入查询的收费开始时间
        /// </summary>
        [DataMember]
        public DateTime ChargeTimeStart { get; set; }
        /// <summary>
        /// 输入查询的收费结束时间
        /// </summary>
        [DataMember]
        public DateTime ChargeTimeEnd { get; set; }

        /// <summary>
        /// 输入查询的出场开始时间
        /// </summary>
        [DataMember]
        public DateTime OutTimeStart { get; set; }

        /// <summary>
        /// 输入查询的出场结束时间
        /// </summary>
        [DataMember]
        public DateTime OutTimeEnd { get; set; }

    }
}

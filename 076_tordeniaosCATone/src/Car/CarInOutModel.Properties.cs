using System;

namespace tordenia.os.CATone.Car
{
    public partial class CarInOutModel : tordenia.os.Park.Car.CarInBase
    {
        /// <summary>
        /// 卡种类型
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int CardType { get; set; }

        /// <summary>
        /// 进入时间
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime InDate { get; set; }

        /// <summary>
        /// 离开时间
        /// </summary> 
        [System.Runtime.Serialization.DataMember]
        public DateTime OutDate { get; set; }
        
        /// <summary>
        /// 车辆状态(1：驶离 2：在停  3：欠费）
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int Status { get; set; }

        /// <summary>
        /// 收费员编号
        /// </summary> 
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int UserID { get; set; }

        /// <summary>
        /// 车牌底色
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string PlateColor { get; set; }

        /// <summary>
        /// 免费时间信息
        /// </summary> 
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int FreeTime { get; set; }

        /// <summary>
        /// 车道ID
        /// </summary> 
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string ParkingId { get; set; }

        /// <summary>
        /// 查询号码
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string SearchNo { get; set; }

        /// <summary>
        /// 收费开始时间
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime ChargeTimeStart { get; set; }
        /// <summary>
        /// 收费结束时间
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime ChargeTimeEnd { get; set; }
        /// <summary>
        /// 出场开始时间
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime OutTimeStart { get; set; }
        /// <summary>
        /// 出场结束时间
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime OutTimeEnd { get; set; }
    }



}

using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone
{
    /// <summary>
    /// 入场信息列表展示类
    /// </summary>
    [Serializable]
    [DataContract]
    public class InInfo
    {
        /// <summary>
        /// 场区id
        /// </summary>
        [DataMember]
        public int AreaId { get; set; }

        /// <summary>
        /// 停车编号
        /// </summary>
        public int CardInId { get; set; }

        /// <summary>
        /// 车卡号码
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        public string LicensePlate { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        public DateTime InDate { get; set; }

        /// <summary>
        /// 预约编号
        /// </summary>
        public string BookingNo { get; set; }

        /// <summary>
        /// 用户id
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// 预约类型
        /// </summary>
        public int SourceType { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 门岗
        /// </summary>
        public string GateName { get; set; }
        //创建用户备案号
        public string UserNo { get; set; }

        //入场设备相对码
        public string GateNo { get; set; }

        //开闸方式相对编码
        public string OpenMode { get; set; }

        //开闸方式
        public string OpenModeName { get; set; }
        //车牌颜色相对码
        public string PlateColor { get; set; }

        //免费时长
        public int FreeTime { get; set; }

        /// <summary>
        /// Properties that no constructor sets keep their defaults, 0 or null.
        /// </summary>
        public InInfo() { }

        /// <summary>
        /// Each longer constructor chains to a shorter one, so these six core fields are always set
        /// first.
        /// </summary>
        public InInfo(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo)
        {
            this.AreaId = areaId;
            this.CardInId = cardInId;
            this.CardNo = cardNo;
            this.LicensePlate = licensePlate;
            this.InDate = inDate;
            this.BookingNo = bookingNo;
        }

        public InInfo(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo, int userId)
            : this(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo)
        {
            this.UserId = userId;
        }

        /// <summary>
        /// This chain, through the userId form, is the only one that sets PlateColor and FreeTime.
        /// </summary>
        public InInfo(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo, int userId, string plateColor, int freeTime)
            : this(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo, userId)
        {
            this.PlateColor = plateColor;
            this.FreeTime = freeTime;
        }

        /// <summary>
        /// SourceType, UserName, Mobile and GateName are set only through this constructor or the
        /// longer one chained to it.
        /// </summary>
        public InInfo(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo, int userId, int sourceType, string username, string mobile, string gatename)
            : this(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo, userId)
        {
            this.SourceType = sourceType;
            this.UserName = username;
            this.Mobile = mobile;
            this.GateName = gatename;
        }

        /// <summary>
        /// This constructor builds on the gate and user form, so PlateColor and FreeTime stay at
        /// their defaults here.
        /// </summary>
        public InInfo(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo, int userId, int sourceType, string username, string mobile, string gatename, string userNo, string gateNo, string openMode, string openModeName)
            : this(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo,userId,sourceType,username,mobile,gatename)
        {
            this.UserNo = userNo;
            this.GateNo = gateNo;
            this.OpenMode = openMode;
            this.OpenModeName = openModeName;
        }
    }
}

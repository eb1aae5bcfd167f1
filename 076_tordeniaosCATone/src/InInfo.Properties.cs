/*
 * Holds the fields of one entry record (area, card, plate, entry time, owner and gate details)
 * behind plain get/set properties. The properties do no validation or conversion, so any value a
 * caller assigns is stored and returned unchanged. Fields left unset keep their language defaults:
 * null for the strings, 0 for the integers, and DateTime.MinValue for InDate. The class is
 * partial, so further members may be declared alongside these.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone
{
    public partial class InInfo
    {
        /// <summary>
        /// Each backing field serves exactly one property; several use all-lowercase names
        /// (username, gatename, openmodename) whose casing differs from their property, so match
        /// them by property when renaming.
        /// </summary>
        private int areaId;
        private int cardInId;
        private string cardNo;
        private string licensePlate;
        private DateTime inDate;
        private string bookingNo;
        private int userId;
        private int sourceType;
        private string username;
        private string mobile;
        private string gatename;
        private string userno;
        private string gateno;
        private string openmode;
        private string openmodename;
        private string platecolor;
        private int freetime;

        /// <summary>
        /// 车场编号
        /// </summary>
        [DataMember]
        public int AreaId
        {
            // AreaId is the only property in this part marked [DataMember]; the others carry no
            // serialization attribute here.
            get { return areaId; }
            set { areaId = value; }
        }

        /// <summary>
        /// 进场记录编号
        /// </summary>
        public int CardInId
        {
            get { return cardInId; }
            set { cardInId = value; }
        }

        /// <summary>
        /// 卡编号
        /// </summary>
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string LicensePlate
        {
            get { return licensePlate; }
            set { licensePlate = value; }
        }

        /// <summary>
        /// 进场日期
        /// </summary>
        public DateTime InDate
        {
            // DateTime is a value type, so a record whose entry date was never set reports
            // DateTime.MinValue instead of null.
            get { return inDate; }
            set { inDate = value; }
        }


        /// <summary>
        /// 预约编号
        /// </summary>
        public string BookingNo
        {
            get { return bookingNo; }
            set { bookingNo = value; }
        }

        /// <summary>
        /// 用户编号
        /// </summary>
        public int UserId
        {
            // An unset UserId reads as 0, the same as an explicit id of 0, so the two cannot be
            // told apart from this property alone.
            get { return userId; }
            set { userId = value; }
        }
        /// <summary>
        /// 车辆类型
        /// </summary>
        public int SourceType
        {
            get { return sourceType; }
            set { sourceType = value; }
        }

        /// <summary>
        /// 车主姓名
        /// </summary>
        public string UserName
        {
            get { return username; }
            set { username = value; }
        }

        /// <summary>
        /// 车主联系方式
        /// </summary>
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        /// <summary>
        /// 进口点名称
        /// </summary>
        public string GateName
        {
            get { return gatename; }
            set { gatename = value; }
        }

        /// <summary>
        /// 车主卡号
        /// </summary>
        public string UserNo
        {
            get { return userno; }
            set { userno = value; }
        }

        /// <summary>
        /// 收费员岗位ID
        /// </summary>
        public string GateNo
        {
            get { return gateno; }
            set { gateno = value; }
        }

        public string OpenMode
        {
            // OpenMode and OpenModeName are stored independently; setting one leaves the other
            // unchanged.
            get { return openmode; }
            set { openmode = value; }
        }

        public string OpenModeName
        {
            get { return openmodename; }
            set { openmodename = value; }
        }

        public string PlateColor
        {
            get { return platecolor; }
            set { platecolor = value; }
        }

        public int FreeTime
        {
            // No range check is made, so a negative or zero FreeTime is stored exactly as given.
            get { return freetime; }
            set { freetime = value; }
        }
    }
}

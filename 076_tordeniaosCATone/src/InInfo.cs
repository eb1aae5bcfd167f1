/*
 * Holds one entry record for list display and can be serialized. Its constructors chain, each
 * setting a few more fields on top of a smaller overload, so any field a given overload does not
 * take keeps its default.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone
{
    /// <summary>
    /// 入场信息列表展示类
    /// </summary>
    [Serializable]
    [DataContract]
    public partial class InInfo
    {

        /// <summary>
        /// Leaves every property at its default value.
        /// </summary>
        public InInfo() { }

        /// <summary>
        /// Sets the six core entry fields shared by every other overload.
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
        /// This branch adds plate colour and free time but leaves the source, user and gate fields
        /// at their defaults.
        /// </summary>
        public InInfo(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo, int userId, string plateColor, int freeTime)
            : this(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo, userId)
        {
            this.PlateColor = plateColor;
            this.FreeTime = freeTime;
        }

        /// <summary>
        /// This branch adds source type, user name, mobile and gate name, but leaves plate colour
        /// and free time unset.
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
        /// Chains through the 11-argument overload, so all fields except PlateColor and FreeTime
        /// are set.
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

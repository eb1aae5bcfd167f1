/*
 * Holds one record that ties a licence plate and its colour to a user, an area, a WxOpenID and a
 * start and end time, with create and update stamps. It is shaped as a data contract that derives
 * from ResultData.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;


namespace tordenia.os.CATone.LicensePlate
{
    /// <summary>
    /// Only the properties marked DataMember go into the contract. The private fields behind them
    /// are not marked, so each value is serialized once, under its property name.
    /// </summary>
    [DataContract]
    public class NoPswPayOpenModel : ResultData
    {
        private long seq_no;
        private int areaid;
        private int userid;
        private string license_plate;
        private string wx_openid;
        private DateTime createdate;
        private DateTime updatedate;
        private DateTime start_time;
        private DateTime end_time;
        private string area_name;
        private string license_color;

        [DataMember]
        public long SeqNo { get { return seq_no; } set { seq_no = value; } }

        [DataMember]
        public int AreaID { get { return areaid; } set { areaid = value; } }

        [DataMember]
        public int UserID { get { return userid; } set { userid = value; } }

        [DataMember]
        public string LicensePlate { get { return license_plate; } set { license_plate = value; } }

        [DataMember]
        public string WxOpenID { get { return wx_openid; } set { wx_openid = value; } }

        [DataMember]
        public DateTime CreateDate { get { return createdate; } set { createdate = value; } }

        [DataMember]
        public DateTime UpdateDate { get { return updatedate; } set { updatedate = value; } }

        /// <summary>
        /// StartTime and EndTime are plain DateTime values with no check that EndTime follows
        /// StartTime. If they are never set, they stay at DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime StartTime { get { return start_time; } set { start_time = value; } }

        [DataMember]
        public DateTime EndTime { get { return end_time; } set { end_time = value; } }

        [DataMember]
        public string AreaName { get { return area_name; } set { area_name = value; } }

        [DataMember]
        public string LicenseColor { get { return license_color; } set { license_color = value; } }
    }

}

/*
 * Maps a group status row onto a data contract that DataContractSerializer can send and that is
 * also marked Serializable. The row holds a plate number, entry time, image path, lot number and
 * camera address. The IDataReader and DataRow constructors apply the same rules to each column:
 * AutoID is cast exactly, text columns go through Convert.ToString, and Status and the two date
 * columns are assigned only when they are not DBNull. ImgUrl is the one member neither constructor
 * fills, so it stays null until set.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// PLS_ParkLotGroupStatus entity.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PLS_ParkLotGroupStatus
    {
        #region Constructors

        public PLS_ParkLotGroupStatus()
        { }

        /// <summary>
        /// Convert.ToString turns a DBNull text column into an empty string, not null. AutoID is
        /// cast directly, so it throws if the column is DBNull or not an int.
        /// </summary>
        public PLS_ParkLotGroupStatus(IDataReader dr)
        {
            AutoID = (int)dr["AutoID"];
            GroupNo = Convert.ToString(dr["GroupNo"]);
            // Skipping DBNull leaves Status at 0, so callers cannot tell a stored null from a
            // stored 0.
            if (dr["Status"] != DBNull.Value)
            {
                Status = Convert.ToInt32(dr["Status"]);
            }
            LicensePlateNo = Convert.ToString(dr["LicensePlateNo"]);
            // A null InDate leaves DateTime.MinValue in place, which callers can test for.
            if (dr["InDate"] != DBNull.Value)
            {
                InDate = Convert.ToDateTime(dr["InDate"]);
            }
            ImgDataPath = Convert.ToString(dr["ImgDataPath"]);
            ParkLotNo = Convert.ToString(dr["ParkLotNo"]);
            GroupCameraIP = Convert.ToString(dr["GroupCameraIP"]);
            if (dr["ParkLotNoUpdateTime"] != DBNull.Value)
            {
                ParkLotNoUpdateTime = Convert.ToDateTime(dr["ParkLotNoUpdateTime"]);
            }

        }

        /// <summary>
        /// Mirrors the reader constructor line for line, so any change to one mapping must be
        /// repeated here.
        /// </summary>
        public PLS_ParkLotGroupStatus(DataRow dr)
        {
            AutoID = (int)dr["AutoID"];
            GroupNo = Convert.ToString(dr["GroupNo"]);
            if (dr["Status"] != DBNull.Value)
            {
                Status = Convert.ToInt32(dr["Status"]);
            }
            LicensePlateNo = Convert.ToString(dr["LicensePlateNo"]);
            if (dr["InDate"] != DBNull.Value)
            {
                InDate = Convert.ToDateTime(dr["InDate"]);
            }
            ImgDataPath = Convert.ToString(dr["ImgDataPath"]);
            ParkLotNo = Convert.ToString(dr["ParkLotNo"]);
            GroupCameraIP = Convert.ToString(dr["GroupCameraIP"]);
            if (dr["ParkLotNoUpdateTime"] != DBNull.Value)
            {
                ParkLotNoUpdateTime = Convert.ToDateTime(dr["ParkLotNoUpdateTime"]);
            }
        }

        #endregion

        #region Attributes

        private int _autoid;

        /// <summary>
        /// Only members marked DataMember travel through DataContractSerializer. Binary
        /// serialization uses the private backing fields instead.
        /// </summary>
        [DataMember]
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        private string _groupno;

        /// <summary>
        /// 组编号
        /// </summary>
        [DataMember]
        public virtual string GroupNo
        {
            get { return _groupno; }
            set { _groupno = value; }
        }

        private int _status;

        [DataMember]
        public virtual int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        private string _licenseplateno;
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
        public virtual string LicensePlateNo
        {
            get { return _licenseplateno; }
            set { _licenseplateno = value; }
        }

        private DateTime _indate;

        [DataMember]
        public virtual DateTime InDate
        {
            get { return _indate; }
            set { _indate = value; }
        }


        private string _imgdatapath;
        [DataMember]
        public virtual string ImgDataPath
        {
            get { return _imgdatapath; }
            set { _imgdatapath = value; }
        }

        private string _parklotno;
        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember]
        public virtual string ParkLotNo
        {
            get { return _parklotno; }
            set { _parklotno = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue when the column is DBNull, because the constructors skip the
        /// assignment.
        /// </summary>
        private DateTime _parklotnoupdatetime;
        [DataMember]
        public virtual DateTime ParkLotNoUpdateTime
        {
            get { return _parklotnoupdatetime; }
            set { _parklotnoupdatetime = value; }
        }

        private string _imgUrl;
        [DataMember]
        public virtual string ImgUrl
        {
            get { return _imgUrl; }
            set { _imgUrl = value; }
        }


        /// <summary>
        /// Read with Convert.ToString, so a null camera address arrives as an empty string.
        /// </summary>
        private string _GroupCameraIP;
        [DataMember]
        public virtual string GroupCameraIP
        {
            get { return _GroupCameraIP; }
            set { _GroupCameraIP = value; }
        }



        #endregion
    }

}

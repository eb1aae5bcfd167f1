/*
 * Represents one parking space: its size, position and angle on a map, names, area, detector,
 * plate, group and flags. Two constructors read the same columns from a data reader row or a
 * DataRow. Twelve columns are cast directly and must be present with the exact type, while group,
 * detector type, lot type and the two string flags are read with null and DBNull checks. The
 * constructors treat a DBNull GroupNo and failing flag columns differently, so moving a caller
 * from one source to the other can change these values.
 */
using System;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// ParkLotInfo对象实体，泊位实体类
    /// </summary>
    [Serializable]
    public class PLS_ParkLotInfo
    {
        public PLS_ParkLotInfo()
        {
        }

        #region 赋值
        public PLS_ParkLotInfo(IDataReader dr)
        {
            // Each unboxing needs the exact stored type: an int column that is DBNull, or a
            // smallint or bigint column, throws InvalidCastException out of the constructor;
            // string columns accept only string or null.
            this._autoid = (int)dr["AutoID"];
            this._parklotno = (string)dr["ParkLotNo"];
            this._parklotheight = (int)dr["ParkLotHeight"];
            this._parklotwidth = (int)dr["ParkLotWidth"];
            this._parklotx = (int)dr["ParkLotX"];
            this._parkloty = (int)dr["ParkLotY"];
            this._parklotangle = (int)dr["ParkLotAngle"];
            this._parklotname = (string)dr["ParkLotName"];
            this._mapno = (string)dr["MapNo"];
            this._areano = (string)dr["AreaNo"];
            this._probeno = (string)dr["ProbeNo"];
            this._plateno = (string)dr["PlateNo"];
            //修改赋值会报错的修改
            if (!(dr["GroupNo"] == null || dr["GroupNo"] == System.DBNull.Value))
                this.GroupNo = Convert.ToString(dr["GroupNo"]);
            // Optional columns are set only when neither null nor DBNull, so absent values stay 0;
            // Convert.ToInt32 takes any numeric type, so a tinyint 3 gives 3.
            if (!(dr["DetectionDevType"] == null || dr["DetectionDevType"] == DBNull.Value))
                this.DetectionDevType = Convert.ToInt32(dr["DetectionDevType"]);
            if (!(dr["ParkLotType"] == null || dr["ParkLotType"] == DBNull.Value))
                this.ParkLotType = Convert.ToInt32(dr["ParkLotType"]);
            // Both flags share one try block, so if reading or casting IsCharged throws, for
            // example on DBNull, IsBookShared is never read and both stay null; the exception is
            // discarded.
            try
            {
                if (dr["IsCharged"] != null)
                {
                    _IsCharged = (string)dr["IsCharged"];
                }
                if (dr["IsBookShared"] != null)
                {
                    _IsBookShared = (string)dr["IsBookShared"];
                }
            }
            catch (System.Exception ex)
            { }
        }
        public PLS_ParkLotInfo(DataRow dr)
        {
            // Uses the same direct casts as the reader constructor; a column missing from the
            // DataRow's table throws ArgumentException instead.
            this._autoid = (int)dr["AutoID"];
            this._parklotno = (string)dr["ParkLotNo"];
            this._parklotheight = (int)dr["ParkLotHeight"];
            this._parklotwidth = (int)dr["ParkLotWidth"];
            this._parklotx = (int)dr["ParkLotX"];
            this._parkloty = (int)dr["ParkLotY"];
            this._parklotangle = (int)dr["ParkLotAngle"];
            this._parklotname = (string)dr["ParkLotName"];
            this._mapno = (string)dr["MapNo"];
            this._areano = (string)dr["AreaNo"];
            this._probeno = (string)dr["ProbeNo"];
            this._plateno = (string)dr["PlateNo"];

            // Only null is excluded here, and a DataRow value is DBNull rather than null, so a
            // DBNull GroupNo passes and Convert.ToString makes it an empty string, where the
            // reader constructor leaves it null.
            if (!(dr["GroupNo"] == null))
                this.GroupNo = Convert.ToString(dr["GroupNo"]);
            // Unlike the reader constructor there is no try here: a DBNull IsCharged or
            // IsBookShared is skipped and leaves the field null.
            if (!(dr["IsCharged"] == null || dr["IsCharged"] == DBNull.Value))
                this._IsCharged = (string)dr["IsCharged"];
            if (!(dr["IsBookShared"] == null || dr["IsBookShared"] == DBNull.Value))
                this._IsBookShared = (string)dr["IsBookShared"];

            // DetectionDevType and ParkLotType are checked only against DBNull; a present value
            // goes through Convert.ToInt32, so "2" or a short 2 both give 2.
            if (!(dr["DetectionDevType"]==DBNull.Value))
                this.DetectionDevType = Convert.ToInt32(dr["DetectionDevType"]);
            if (!(dr["ParkLotType"] == DBNull.Value))
                this.ParkLotType = Convert.ToInt32(dr["ParkLotType"]);
        }
        #endregion 赋值
        #region Model
        private int _autoid;
        private string _parklotno;
        private int _parklotheight;
        private int _parklotwidth;
        private int _parklotx;
        private int _parkloty;
        private int _parklotangle;
        private string _parklotname;
        private string _mapno;
        private string _areano;
        private string _probeno;
        private string _plateno;
        /// <summary>
        /// GroupNo has an explicit backing field, unlike DetectionDevType and ParkLotType, but both
        /// constructors set it through the property.
        /// </summary>
        private string _groupno;
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public virtual string ParkLotNo
        {
            set { _parklotno = value; }
            get { return _parklotno; }
        }
        /// <summary>
        /// 泊位高度
        /// </summary>
        public virtual int ParkLotHeight
        {
            set { _parklotheight = value; }
            get { return _parklotheight; }
        }
        /// <summary>
        /// 泊位宽度
        /// </summary>
        public virtual int ParkLotWidth
        {
            set { _parklotwidth = value; }
            get { return _parklotwidth; }
        }
        /// <summary>
        /// 泊位X轴坐标
        /// </summary>
        public virtual int ParkLotX
        {
            set { _parklotx = value; }
            get { return _parklotx; }
        }
        /// <summary>
        /// 泊位Y轴坐标
        /// </summary>
        public virtual int ParkLotY
        {
            set { _parkloty = value; }
            get { return _parkloty; }
        }
        /// <summary>
        /// 泊位倾斜角度
        /// </summary>
        public virtual int ParkLotAngle
        {
            set { _parklotangle = value; }
            get { return _parklotangle; }
        }
        /// <summary>
        /// 泊位名称
        /// </summary>
        public virtual string ParkLotName
        {
            set { _parklotname = value; }
            get { return _parklotname; }
        }
        /// <summary>
        /// 地图编号
        /// </summary>
        public virtual string MapNo
        {
            set { _mapno = value; }
            get { return _mapno; }
        }
        /// <summary>
        /// 区域编号
        /// </summary>
        public virtual string AreaNo
        {
            set { _areano = value; }
            get { return _areano; }
        }
        /// <summary>
        /// 探头编号
        /// </summary>
        public virtual string ProbeNo
        {
            set { _probeno = value; }
            get { return _probeno; }
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        public virtual string PlateNo
        {
            set { _plateno = value; }
            get { return _plateno; }
        }
        /// <summary>
        /// 泊位群编号
        /// </summary>
        public virtual string GroupNo
        {
            set { _groupno = value; }
            get { return _groupno; }
        }
        /// <summary>
        /// IsCharged and IsBookShared keep the column text as it is; nothing here parses them into
        /// a boolean.
        /// </summary>
        private string _IsCharged;
        public virtual string IsCharged
        {
            set { _IsCharged = value; }
            get { return _IsCharged; }
        }
        private string _IsBookShared;
        public virtual string IsBookShared
        {
            set { _IsBookShared = value; }
            get { return _IsBookShared; }
        }
        /// <summary>
        /// These two auto-properties have no explicit backing fields and stay 0 when their columns
        /// are DBNull.
        /// </summary>
        public int DetectionDevType
        {
            get; set;
        }
        public int ParkLotType
        {
            get; set;
        }
        #endregion Model

    }
}

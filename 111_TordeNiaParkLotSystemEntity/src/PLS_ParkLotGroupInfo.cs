/*
 * Represents a group of parking spaces with its area, map, map position, capacity and related
 * parking lots. Both constructors read the same columns from either a data reader row or a
 * DataRow: required columns are read unconditionally, and optional ones are assigned only when
 * they are not DBNull.
 */
using System;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// ParkLotGroupInfo对象实体，泊位群实体类
    /// </summary>
    [Serializable]
    public class PLS_ParkLotGroupInfo
    {
        public PLS_ParkLotGroupInfo()
        {
        }

        #region 赋值
        public PLS_ParkLotGroupInfo(IDataReader dr)
        {
            // AutoID is unboxed, so the column must hold a non-null int; the next three use
            // Convert.ToString, which turns DBNull into an empty string instead of throwing.
            this.AutoID = (int)dr["AutoID"];
            this.GroupNo = Convert.ToString(dr["GroupNo"]);
            this.GroupName = Convert.ToString(dr["GroupName"]);
            this.AreaNo = Convert.ToString(dr["AreaNo"]);
            // Skipping DBNull keeps MapNo null and X, Y and TotalCarNum at 0, so a null column and
            // a stored 0 both read as 0.
            if (!(dr["MapNo"] == DBNull.Value))
                this.MapNo = Convert.ToString(dr["MapNo"]);
            if (!(dr["X"] == DBNull.Value))
                this.X = Convert.ToInt32(dr["X"]);
            if (!(dr["Y"] == DBNull.Value))
                this.Y = Convert.ToInt32(dr["Y"]);
            if (!(dr["TotalCarNum"] == DBNull.Value))
                this.TotalCarNum = Convert.ToInt32(dr["TotalCarNum"]);

            if (!(dr["RelationParkLot"] == DBNull.Value))
                this.RelationParkLot = Convert.ToString(dr["RelationParkLot"]);
        }

        public PLS_ParkLotGroupInfo(DataRow dr)
        {
            // Reads the same columns as the reader constructor; a column missing from the row's
            // table throws ArgumentException before any later field is set.
            this.AutoID = (int)dr["AutoID"];
            this.GroupNo = Convert.ToString(dr["GroupNo"]);
            this.GroupName = Convert.ToString(dr["GroupName"]);
            this.AreaNo = Convert.ToString(dr["AreaNo"]);
            if (!(dr["MapNo"] == DBNull.Value))
                this.MapNo = Convert.ToString(dr["MapNo"]);
            if (!(dr["X"] == DBNull.Value))
                this.X = Convert.ToInt32(dr["X"]);
            if (!(dr["Y"] == DBNull.Value))
                this.Y = Convert.ToInt32(dr["Y"]);
            if (!(dr["TotalCarNum"] == DBNull.Value))
                this.TotalCarNum = Convert.ToInt32(dr["TotalCarNum"]);

            if (!(dr["RelationParkLot"] == DBNull.Value))
                this.RelationParkLot = Convert.ToString(dr["RelationParkLot"]);
        }
        #endregion 赋值
        #region Model
        private int _autoid;
        private string _groupno;
        private string _groupname;
        private string _areano;
        private string _mapno;
        private int _x;
        private int _y;
        private int _totalcarnum;
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public virtual string GroupNo
        {
            set { _groupno = value; }
            get { return _groupno; }
        }
        /// <summary>
        /// 泊位群名称
        /// </summary>
        public virtual string GroupName
        {
            set { _groupname = value; }
            get { return _groupname; }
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
        /// 地图编号
        /// </summary>
        public virtual string MapNo
        {
            set { _mapno = value; }
            get { return _mapno; }
        }
        /// <summary>
        /// 泊位X轴坐标
        /// </summary>
        public virtual int X
        {
            set { _x = value; }
            get { return _x; }
        }
        /// <summary>
        /// 泊位Y轴坐标
        /// </summary>
        public virtual int Y
        {
            set { _y = value; }
            get { return _y; }
        }
        /// <summary>
        /// 停车场容量
        /// </summary>
        public virtual int TotalCarNum
        {
            set { _totalcarnum = value; }
            get { return _totalcarnum; }
        }
        /// <summary>
        /// RelationParkLot is an auto-property, filled only when its column is not DBNull; its text
        /// is stored unparsed.
        /// </summary>
        public string RelationParkLot { get; set; }
        #endregion Model

    }
}

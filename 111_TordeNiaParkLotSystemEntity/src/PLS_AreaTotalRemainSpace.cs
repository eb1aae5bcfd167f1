/*
 * Carries the total and remaining counts for one area, read from one IDataReader row. It has no
 * parameterless constructor, so instances come only from a reader and can be edited through the
 * setters afterwards.
 */
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// PLS_AreaTotalRemainSpace entity.
    /// </summary>
    public class PLS_AreaTotalRemainSpace
    {
        #region Constructors

        /// <summary>
        /// Most column names here are lower camel case, while MapNo is not. Every cast is exact, so
        /// a DBNull value or an integer areaID column throws InvalidCastException.
        /// </summary>
        public PLS_AreaTotalRemainSpace(IDataReader dr)
        {
            _total = (int)dr["total"];
            _remain = (int)dr["remain"];
            _areaName = (string)dr["areaName"];
            // The area identifier is read as a string, so the column must hold text.
            _areaID = (string)dr["areaID"];
            _mapNo = (string)dr["MapNo"];
        }

        #endregion Constructors
        #region Attributes

       

        private int _total;

        public virtual int Total
        {
            get { return _total; }
            set { _total = value; }
        }


        private int _remain;

        public virtual int Remain
        {
            get { return _remain; }
            set { _remain = value; }
        }


        private string _areaName;

        public virtual string AreaName
        {
            get { return _areaName; }
            set { _areaName = value; }
        }

        private string _mapNo;

        public virtual string MapNo
        {
            get { return _mapNo; }
            set { _mapNo = value; }
        }

        private string _areaID;
        /// <summary>
        /// 区域编号
        /// </summary>
        public virtual string AreaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        #endregion
    }
}

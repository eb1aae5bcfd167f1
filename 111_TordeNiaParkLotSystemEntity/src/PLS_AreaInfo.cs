/*
 * Holds one area row, made of a numeric key plus area number, name and map number. It is filled
 * either through the setters or from an IDataReader or DataRow by column name.
 */
using System;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// PLS_AreaInfo entity.
    /// </summary>
    [Serializable]
    public class PLS_AreaInfo
    {
        #region Constructors

        public PLS_AreaInfo()
        { }

        /// <summary>
        /// Reads the reader's current row, so the caller must already have advanced it. Every cast
        /// is exact, so a DBNull or differently typed column throws instead of defaulting.
        /// </summary>
        public PLS_AreaInfo(IDataReader dr)
        {
            _autoid = (int)dr["AutoID"];
            _areano = (string)dr["AreaNo"];
            _areaname = (string)dr["AreaName"];
            _mapno = (string)dr["MapNo"];
        }

        /// <summary>
        /// Uses the same column mapping as the reader constructor and throws on null in the same
        /// way.
        /// </summary>
        public PLS_AreaInfo(DataRow dr)
        {
            _autoid = (int)dr["AutoID"];
            _areano = (string)dr["AreaNo"];
            _areaname = (string)dr["AreaName"];
            _mapno = (string)dr["MapNo"];
        }
        #endregion Constructors
        #region Attributes

        private int _autoid;

        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }


        private string _areano;

        public virtual string AreaNo
        {
            get { return _areano; }
            set { _areano = value; }
        }


        private string _areaname;

        public virtual string AreaName
        {
            get { return _areaname; }
            set { _areaname = value; }
        }

        private string _mapno;

        public virtual string MapNo
        {
            get { return _mapno; }
            set { _mapno = value; }
        }

        #endregion
    }
}

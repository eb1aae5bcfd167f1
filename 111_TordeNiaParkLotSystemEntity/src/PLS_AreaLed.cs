using System;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 区域绑定LED
    /// </summary>
    [Serializable]
    public class PLS_AreaLed
    {
        #region Model
        private int _autoid;
        private string _areano;
        private string _ledno;
        #endregion
        #region 构造

        /// <summary>
        /// 区域绑定LED
        /// </summary>
        public PLS_AreaLed()
        {
        }

        /// <summary>
        /// 区域绑定LED
        /// </summary>
        /// <param name="dr">数据行</param>
        public PLS_AreaLed(System.Data.IDataReader dr)
        {
            // These are direct casts. AutoID must be a boxed Int32, and a DBNull in any of the
            // three columns throws InvalidCastException. The reader must already be on a row,
            // after Read has returned true.
            this._autoid = (System.Int32)dr["AutoID"];
            this._areano = (System.String)dr["AreaNo"];
            this._ledno = (System.String)dr["LedNo"];
        }

        /// <summary>
        /// 区域绑定LED
        /// </summary>
        /// <param name="dr">数据行</param>
        public PLS_AreaLed(System.Data.DataRow dr)
        {
            // Same column rules as the reader constructor, and a missing column name throws from
            // the DataRow indexer.
            this._autoid = (System.Int32)dr["AutoID"];
            this._areano = (System.String)dr["AreaNo"];
            this._ledno = (System.String)dr["LedNo"];
        }

        public System.Int32 AutoID
        {
            get { return this._autoid; }
            set { this._autoid = value; }
        }
        
        /// <summary>
        /// 区域编号
        /// </summary>
        public System.String AreaNo
        {
            get { return this._areano; }
            set { this._areano = value; }
        }
        
        /// <summary>
        /// LED编号
        /// </summary>
        public System.String LedNo
        {
            get { return this._ledno; }
            set { this._ledno = value; }
        }
        #endregion
    }
}

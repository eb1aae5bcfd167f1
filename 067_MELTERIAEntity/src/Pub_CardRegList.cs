/*
 * Carries one card-to-device download record. Unlike the other entities, both loading paths turn
 * DBNull into a real null before calling ConvertEntity, and ConvertEntity has no try blocks: it
 * replaces null with a default where it can, and any conversion that fails throws out to the
 * caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// Pub_CardRegList
    /// </summary>
    [Serializable]
    public class Pub_CardRegList
    {
        #region Properties

        /// <summary>
        /// Set to String.Empty when the CardNo value is null or the key is absent, so it is never
        /// null after loading.
        /// </summary>
        private String _cardno;
        /// <summary>
        /// Set to 0 for a null or absent DeviceID; a value that Convert.ToInt32 cannot convert
        /// throws out of ConvertEntity.
        /// </summary>
        private Int32 _deviceid;
        /// <summary>
        /// Convert.ToDateTime on a null object returns DateTime.MinValue, so a missing or null
        /// DownloadTime loads as MinValue, while an unparsable value throws.
        /// </summary>
        private DateTime _downloadtime;
        #endregion

        #region Constructors

        public Pub_CardRegList() { }

        public Pub_CardRegList(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Pub_CardRegList(System.Data.IDataReader dr)
        {
            Hashtable dic = new Hashtable();
            for (int i = 0, l = dr.FieldCount; i < l; i++)
            {
                // DBNull is mapped to null here so that the null checks in ConvertEntity catch it;
                // a repeated column name makes Add throw.
                dic.Add(dr.GetName(i), dr[i] == DBNull.Value ? null : dr[i]);
            }
            ConvertEntity(dic);
        }
        #endregion

        #region Methods
        /// <summary>
        /// 从DataTable获取IList
        /// </summary>
        /// <param name="dt">dt</param>
        /// <returns>IList</returns>
        public static IList<Pub_CardRegList> GetList(DataTable dt)
        {
            IList<Pub_CardRegList> retList = new List<Pub_CardRegList>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable m = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Same DBNull-to-null mapping as the reader constructor, so both paths load
                    // identical values.
                    m.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName] == DBNull.Value ? null : dt.Rows[i][dc.ColumnName]);
                }
                retList.Add(new Pub_CardRegList(m));
            }
            return retList;
        }
        /// <summary>
        /// 从Hashtable取对象属性值
        /// </summary>
        /// <param name="dr">dr</param>
        public void ConvertEntity(Hashtable dr)
        {
            //卡号
            _cardno = dr["CardNo"] == null? String.Empty : dr["CardNo"].ToString();

            //设备ID
            _deviceid = dr["DeviceID"] == null ? 0 : Convert.ToInt32(dr["DeviceID"]);

            //下载时间
           _downloadtime = Convert.ToDateTime(dr["DownloadTime"]);

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// 卡号
        /// </summary>
        public virtual String CardNo
        {
            // Never null right after ConvertEntity, but the setter accepts null.
            get { return _cardno; }
            set { _cardno = value; }
        }


        /// <summary>
        /// 设备ID
        /// </summary>
        public virtual Int32 DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }


        /// <summary>
        /// 下载时间
        /// </summary>
        public virtual DateTime DownloadTime
        {
            // Reads DateTime.MinValue when the row had no DownloadTime.
            get { return _downloadtime; }
            set { _downloadtime = value; }
        }

        #endregion
    }
}

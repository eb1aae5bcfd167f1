/*
 * Holds one network map object read from query results. The reader and DataTable paths build a
 * Hashtable of column name to value and pass it to ConvertEntity. Here each column is guarded by
 * an explicit null or empty check instead of a try block. Absent or null columns are skipped, but
 * a value that fails its cast or parse throws out of the constructor or GetList.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Entity
{
    [Serializable]
    public class PLS_NetMapObject
    {
        #region Member Variables

        private string _netmapobjectno;
        private string _fullname;
        private string _mapno;
        private int _x;
        private int _y;
        private int _netmapobjecttype;
        private bool _haspic;
        private byte[] _imgdata;
        private long _autoid;

        #endregion

        #region Constructors

        public PLS_NetMapObject() { }

        public PLS_NetMapObject(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public PLS_NetMapObject(IDataReader dr)
        {
            Hashtable htt = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                htt.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(htt);
        }
        #endregion

        #region Public Static Parse Methods
        /// <summary>
        /// 转换 datatable 为 IList
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<PLS_NetMapObject> GetList(System.Data.DataTable dt)
        {
            IList<PLS_NetMapObject> ls = new List<PLS_NetMapObject>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable temp = new Hashtable();
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    temp.Add(col.ColumnName, dt.Rows[i][col.ColumnName]);
                }
                ls.Add(new PLS_NetMapObject(temp));
            }
            return ls;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The constructors call this virtual method, so an override in a subclass runs before that
        /// subclass's own constructor body. Values are assigned through the virtual properties
        /// rather than directly to the fields.
        /// </summary>
        public virtual void ConvertEntity(Hashtable dr)
        {
            // The Hashtable indexer returns null for a missing key, which the null test catches.
            // Converting through ToString lets AutoID come from any integer column type.
            if (dr["AutoID"] != null && dr["AutoID"] != DBNull.Value) { AutoID = Convert.ToInt64(dr["AutoID"].ToString()); }
            if (dr["NetMapObjectNo"] != null && dr["NetMapObjectNo"] != DBNull.Value) { NetMapObjectNo = (string)dr["NetMapObjectNo"]; }
            if (dr["FullName"] != null && dr["FullName"] != DBNull.Value) { FullName = (string)dr["FullName"]; }
            if (dr["MapNo"] != null && dr["MapNo"] != DBNull.Value) { MapNo = (string)dr["MapNo"]; }
            // DBNull.ToString() is an empty string, so the empty test skips database nulls. Any
            // non-integer text, such as "12.5" from a decimal column, makes int.Parse throw.
            if (dr["X"] != null && dr["X"].ToString() != "") { X = int.Parse(dr["X"].ToString()); }
            if (dr["Y"] != null && dr["Y"].ToString() != "") { Y = int.Parse(dr["Y"].ToString()); }
            if (dr["NetMapObjectType"] != null && dr["NetMapObjectType"].ToString() != "") { NetMapObjectType = int.Parse(dr["NetMapObjectType"].ToString()); }
            if (dr["ImgData"] != null && dr["ImgData"].ToString() != "") { ImgData = (byte[])dr["ImgData"]; }
            // Only a null or missing value leaves HasPIC untouched; otherwise the text decides. A
            // bool true gives "True", lowered to "true", and an integer 1 gives "1", both yielding
            // true, while 0, false or DBNull's empty string yield false.
            if (dr["HasPIC"] != null) { HasPIC = dr["HasPIC"].ToString() == "1" || dr["HasPIC"].ToString().ToLower() == "true" ? true : false; }
        }

        #endregion
        #region Properties

        public virtual long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        public virtual string NetMapObjectNo
        {
            get { return _netmapobjectno; }
            set { _netmapobjectno = value; }
        }

        public virtual string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }

        public virtual string MapNo
        {
            get { return _mapno; }
            set { _mapno = value; }
        }

        public virtual int X
        {
            get { return _x; }
            set { _x = value; }
        }

        public virtual int Y
        {
            get { return _y; }
            set { _y = value; }
        }

        public int NetMapObjectType
        {
            get { return _netmapobjecttype; }
            set { _netmapobjecttype = value; }
        }

        public bool HasPIC
        {
            get { return _haspic; }
            set { _haspic = value; }
        }

        public byte[] ImgData
        {
            get { return _imgdata; }
            set { _imgdata = value; }
        }
        #endregion
    }
}

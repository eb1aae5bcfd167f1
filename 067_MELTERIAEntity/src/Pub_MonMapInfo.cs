/*
 * Holds one monitoring map record with its number, name, image bytes, image path and a
 * DeviceStructID, loaded from a Hashtable, a reader row or each DataTable row through
 * ConvertEntity. The two integer columns are parsed from text and keep their prior value when
 * parsing fails. String and byte columns are cast directly, so a missing key writes null and a
 * DBNull leaves the prior value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 业务名：Pub_MonMapInfo的业务实体
    /// </summary>
    [Serializable]
    public class Pub_MonMapInfo
    {
        public Pub_MonMapInfo()
        { }

        /// <summary>
        /// 用HashTable的值初始化实体
        /// </summary>
        /// <param name="dr">提供实体映像的数据表</param>
        public Pub_MonMapInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// 用IDataReader的值初始化实体
        /// </summary>
        /// <param name="dr">提供实体映像的数据库读取器</param>
        public Pub_MonMapInfo(IDataReader dr)
        {
            var ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // A second column with the same name makes Hashtable.Add throw ArgumentException
                // before any field is set.
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);

        }

        /// <summary>
        /// 用IList列表实体
        /// </summary>
        /// <param name="dt">提供列表映像的数据表</param>
        public static IList<Pub_MonMapInfo> GetList(DataTable dt)
        {
            IList<Pub_MonMapInfo> temp = new List<Pub_MonMapInfo>();
            // One entity per row in row order; an empty table returns an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);


                temp.Add(new Pub_MonMapInfo(ht));
            }
            return temp;
        }

        /// <summary>
        /// 用Hashtable的值初始化实体
        /// </summary>
        /// <param name="dr">提供实体映像的数据集中表结构的HashTable</param>
        public void ConvertEntity(Hashtable dr)
        {
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            try { _mapno = (string)dr["MapNo"]; }
            catch { }
            try { _mapname = (string)dr["MapName"]; }
            catch { }
            // ImgData takes the array object held in the Hashtable, and no copy is made here.
            // DBNull throws in the cast and leaves ImgData unchanged, which is null for a new
            // entity.
            try { _imgdata = (byte[]) dr["ImgData"]; }
            catch { }
            // A DeviceStructID of 7 loads as 7. DBNull or a missing column leaves 0 on a new
            // entity, the same as a stored 0.
            try { _devicestructid = Convert.ToInt32(dr["DeviceStructID"].ToString()); }
            catch { }
            // A missing ImgPath key overwrites the field with null, while DBNull keeps the
            // previous path.
            try { _imgpath = (string)dr["ImgPath"]; }
            catch { }
        }

        #region 业务字段

        private int _autoid;
        ///	<summary>
        ///
        ///	Int 4
        ///	</summary>
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        private string _mapno;
        ///	<summary>
        ///
        ///	WChar 20
        ///	</summary>
        public virtual string MapNo
        {
            get { return _mapno; }
            set { _mapno = value; }
        }

        private string _mapname;
        ///	<summary>
        ///
        ///	WChar 100
        ///	</summary>
        public virtual string MapName
        {
            get { return _mapname; }
            set { _mapname = value; }
        }

        private byte[] _imgdata;
        ///	<summary>
        ///
        ///	Image 16
        ///	</summary>
        public virtual byte[] ImgData
        {
            get { return _imgdata; }
            set { _imgdata = value; }
        }

        private int _devicestructid;
        ///	<summary>
        ///
        ///	Int 4
        ///	</summary>
        public virtual int DeviceStructID
        {
            get { return _devicestructid; }
            set { _devicestructid = value; }
        }

        private string _imgpath;
        ///	<summary>
        ///
        ///	WChar 500
        ///	</summary>
        public virtual string ImgPath
        {
            get { return _imgpath; }
            set { _imgpath = value; }
        }
        #endregion
    }
}

/*
 * Holds one stored audio file, with its number, name and raw bytes, and loads it from a Hashtable,
 * a reader row or each DataTable row through ConvertEntity. Only the Id is parsed from text. The
 * name fields and the byte content are cast directly, so DBNull leaves them null on a new entity,
 * and a missing key writes null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 业务名：Pub_AudioFile的业务实体
    /// </summary>
    [Serializable]
    public class Pub_AudioFile
    {
        public Pub_AudioFile()
        { }

        /// <summary>
        /// 用HashTable的值初始化实体
        /// </summary>
        /// <param name="dr">提供实体映像的数据表</param>
        public Pub_AudioFile(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// 用IDataReader的值初始化实体
        /// </summary>
        /// <param name="dr">提供实体映像的数据库读取器</param>
        public Pub_AudioFile(IDataReader dr)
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
        public static IList<Pub_AudioFile> GetList(DataTable dt)
        {
            // One entity per row in row order; an empty table returns an empty list.
            IList<Pub_AudioFile> temp = new List<Pub_AudioFile>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);


                temp.Add(new Pub_AudioFile(ht));
            }
            return temp;
        }

        /// <summary>
        /// 用Hashtable的值初始化实体
        /// </summary>
        /// <param name="dr">提供实体映像的数据集中表结构的HashTable</param>
        public void ConvertEntity(Hashtable dr)
        {
            // The lookup key is exactly AudoId, so a column named AudioId would not match and the
            // Id would stay 0 on a new entity.
            try { _audoid = Convert.ToInt32(dr["AudoId"].ToString()); }
            catch { }
            try { _audiono = (string)dr["AudioNo"]; }
            catch { }
            try { _filename = (string)dr["FileName"]; }
            catch { }
            // The cast stores the array object held in the Hashtable, and no copy is made here, so
            // changes to its contents are seen through every reference to that array. A DBNull
            // value throws InvalidCastException and leaves FileInfo as it was.
            try { _fileinfo = (byte[]) dr["FileInfo"]; }
            catch { }
        }

        #region 业务字段

        private int _audoid;
        ///	<summary>
        ///
        ///	Int 4
        ///	</summary>
        public virtual int AudoId
        {
            get { return _audoid; }
            set { _audoid = value; }
        }

        private string _audiono;
        ///	<summary>
        ///
        ///	WChar 20
        ///	</summary>
        public virtual string AudioNo
        {
            get { return _audiono; }
            set { _audiono = value; }
        }

        private string _filename;
        ///	<summary>
        ///
        ///	WChar 100
        ///	</summary>
        public virtual string FileName
        {
            get { return _filename; }
            set { _filename = value; }
        }

        private byte[] _fileinfo;
        ///	<summary>
        ///
        ///	Image 16
        ///	</summary>
        public virtual byte[] FileInfo
        {
            get { return _fileinfo; }
            set { _fileinfo = value; }
        }
        #endregion
    }
}

/*
 * Maps one row of the examine-file table onto an object with five fields, from a Hashtable, the
 * current IDataReader row or each row of a DataTable. The reader and DataTable paths first copy
 * the row into a Hashtable keyed by column name, and all three paths end in ConvertEntity.
 * ConvertEntity reads each field separately, so one bad or missing column does not stop the
 * others.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 表Gos_ExamineFile的实体类.
    /// </summary>
    [Serializable]
    public class Pub_ExamineFile
    {
        #region public construtor
        public Pub_ExamineFile()
        {
        }
        public Pub_ExamineFile(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        public Pub_ExamineFile(IDataReader dr)
        {
            // Copies only the reader's current row, so Read must already have returned true.
            // Hashtable.Add throws ArgumentException if two columns share a name, and that
            // exception is not caught here.
            Hashtable hdr = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hdr.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hdr);
        }

        /// <summary>
        /// 通过DataTable得到实体集Collection
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns>实体集Collection</returns>
        public static IList<Pub_ExamineFile> GetList(DataTable dt)
        {
            // Builds one entity per row, in row order; a table with no rows gives an empty list.
            IList<Pub_ExamineFile> list = new List<Pub_ExamineFile>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Pub_ExamineFile(dr));
            }
            return list;
        }

        /// <summary>
        /// 通过HasTable创建表Gos_ExamineFile的实体类
        /// </summary>
        /// <param name="dr">HashTable</param>
        public void ConvertEntity(Hashtable dr)
        {
            // Each field has its own try, so a failure leaves only that field at its prior value.
            // A missing key yields null and ToString throws. A DBNull becomes text that
            // Convert.ToInt32 rejects, so AutoID stays 0 on a new object.
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            // These string fields use ToString rather than a cast, so a DBNull in a present column
            // never sets them to null.
            try { _audiono = dr["AudioNo"].ToString(); }
            catch { }
            try { _filename = dr["FileName"].ToString(); }
            catch { }
            try { _filepath = dr["FilePath"].ToString(); }
            catch { }
            try { _fileinfo = dr["FileInfo"].ToString(); }
            catch { }
        }
        #endregion

        #region public property

        /// <summary>
        /// 自动编号
        /// </summary>
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        /// <summary>
        /// 音频编号
        /// </summary>
        public virtual string AudioNo
        {
            get { return _audiono; }
            set { _audiono = value; }
        }
        /// <summary>
        /// 文件名字
        /// </summary>
        public virtual string FileName
        {
            get { return _filename; }
            set { _filename = value; }
        }
        /// <summary>
        /// 文件路径
        /// </summary>
        public virtual string FilePath
        {
            get { return _filepath; }
            set { _filepath = value; }
        }
        /// <summary>
        /// 消息字符串JSON格式包含4个字段：AreaNo;CarNo;InOutTag;BackGradeID
        /// </summary>
        public virtual string FileInfo
        {
            get { return _fileinfo; }
            set { _fileinfo = value; }
        }
        #endregion

        #region private

        private int _autoid;
        private string _audiono;
        private string _filename;
        private string _filepath;
        private string _fileinfo;

        #endregion

    }
}

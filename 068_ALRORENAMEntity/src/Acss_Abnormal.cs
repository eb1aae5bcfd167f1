/*
 * Maps one row of abnormal-record data onto an Acss_Abnormal object that exposes each column as a
 * property. The IDataReader constructor and GetList both copy a row into a Hashtable keyed by
 * column name and pass it to ConvertEntity. ConvertEntity is the only place where column names are
 * matched to fields. It converts each column on its own and swallows any failure, so a missing,
 * DBNull or unparsable column leaves its field unchanged.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
namespace ALROREN.AM.Entity
{
    /// <summary>
    /// 异常记录
    /// </summary>
    [Serializable]
    public class Acss_Abnormal
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Acss_Abnormal()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Acss_Abnormal(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// 从IDataReader到实体
        /// </summary>
        public Acss_Abnormal(IDataReader dr)
        {
            // Copies only the row the reader is currently on, so the caller must position the
            // reader first. Hashtable.Add throws ArgumentException if two result columns share a
            // name, and that exception is not caught here.
            Hashtable hashTable = new Hashtable();
            for (int I = 0; I < dr.FieldCount; I++)
            {
                hashTable.Add(dr.GetName(I), dr[I]);
            }
            this.ConvertEntity(hashTable);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public static IList<Acss_Abnormal> GetList(DataTable dt)
        {
            IList<Acss_Abnormal> listReturn = new List<Acss_Abnormal>();
            // Builds one entity per row, in row order. A table with no rows gives an empty list,
            // never null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hTable = new Hashtable();
                foreach (DataColumn dataColumn in dt.Columns)
                {
                    // Keys keep the column's exact spelling. The default Hashtable compares keys
                    // case-sensitively, so a column named autoid would not fill AutoID.
                    hTable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
                }
                listReturn.Add(new Acss_Abnormal(hTable));
            }
            return listReturn;
        }

        /// <summary>
        /// 将dr转化为实体
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // Each column gets its own try, so one bad value does not stop the rest. A missing key
            // returns null, and calling ToString on null throws. DBNull turns into an empty
            // string, which Convert rejects. Both cases are swallowed, and the field keeps its
            // prior value: 0, null or DateTime.MinValue on a new object.
            try
            {
                // Read as 64-bit: a stored 5000000000 becomes the text "5000000000" and then
                // 5000000000L, which Convert.ToInt32 would reject with an overflow.
                this._autoid = Convert.ToInt64(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                this._controllerno = dr["ControllerNo"].ToString();
            }
            catch { }
            try
            {
                this._doorno = Convert.ToInt32(dr["DoorNo"].ToString());
            }
            catch { }
            try
            {
                this._abnormaltype = Convert.ToInt32(dr["AbnormalType"].ToString());
            }
            catch { }
            try
            {
                this._remark = dr["Remark"].ToString();
            }
            catch { }
            try
            {
                // The value is turned into text and parsed back under the current culture, so this
                // round trip relies on both steps using the same culture settings.
                this._occurdatetime = Convert.ToDateTime(dr["OccurDateTime"].ToString());
            }
            catch { }
            try
            {
                this._collectdatetime = Convert.ToDateTime(dr["CollectDateTime"].ToString());
            }
            catch { }
        }
        #endregion


        #region private Member Variables
        private long _autoid;
        private string _controllerno;
        private int _doorno;
        private int _abnormaltype;
        private string _remark;
        private DateTime _occurdatetime;
        private DateTime _collectdatetime;
        #endregion
        #region Public Properties

        /// <summary>
        /// 自动编号
        /// </summary>
        public virtual long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        /// <summary>
        /// 控制器编号
        /// </summary>
        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        /// <summary>
        /// 门编号
        /// </summary>
        public virtual int DoorNo
        {
            get { return _doorno; }
            set { _doorno = value; }
        }

        /// <summary>
        /// 异常类型
        /// </summary>
        public virtual int AbnormalType
        {
            get { return _abnormaltype; }
            set { _abnormaltype = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 发生日期时间
        /// </summary>
        public virtual DateTime OccurDateTime
        {
            get { return _occurdatetime; }
            set { _occurdatetime = value; }
        }

        /// <summary>
        /// 收到日期时间
        /// </summary>
        public virtual DateTime CollectDateTime
        {
            get { return _collectdatetime; }
            set { _collectdatetime = value; }
        }
        #endregion
    }
}

/*
 * Holds one category record loaded from query results. The Hashtable, IDataReader and DataTable
 * paths all reduce a row to a Hashtable keyed by column name and hand it to ConvertEntity.
 * ConvertEntity copies each known key into its field inside its own try block. A column that is
 * missing, DBNull or of another type therefore leaves just that field at its default, while the
 * rest still load. Selected is never read from data and stays false until a caller sets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    [Serializable]
    public class PLS_Category
    {
        #region Member Variables

        private long _autoid;
        private string _code;
        private string _fullname;
        private string _pids;
        private int _pid;
        private bool _isleaf;
        private string _remark;
        private DateTime _createtime;
        private string _imgpath;
        private byte[] _imgdata;
        private int _operid;
        private long _ordernum;
        private bool _selected;
        #endregion

        #region Constructors

        public PLS_Category() { }

        public PLS_Category(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public PLS_Category(IDataReader dr)
        {
            Hashtable htt = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws ArgumentException on a repeated key, so a query that
                // returns two columns with the same name makes this constructor fail. Keys are
                // also compared case-sensitively, so column names must match the names
                // ConvertEntity looks up exactly.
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
        public static IList<PLS_Category> GetList(System.Data.DataTable dt)
        {
            IList<PLS_Category> ls = new List<PLS_Category>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable temp = new Hashtable();
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    // Every column of the table is copied, including ones ConvertEntity ignores;
                    // only the names it looks up have any effect.
                    temp.Add(col.ColumnName, dt.Rows[i][col.ColumnName]);
                }
                ls.Add(new PLS_Category(temp));
            }
            return ls;
        }
        #endregion

        #region Methods

        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // Unboxing needs the stored object to be exactly a long, so a bigint column loads
                // but an int column throws InvalidCastException. A missing key yields null, whose
                // unboxing throws NullReferenceException. Either failure leaves AutoID at 0.
                _autoid = (long)dr["AutoID"];
            }
            catch { }

            try
            {
                // A missing key casts null to string without error, while a DBNull value fails the
                // cast; both leave Code null.
                _code = (string)dr["Code"];
            }
            catch { }

            try
            {
                _fullname = (string)dr["FullName"];
            }
            catch { }

            try
            {
                _pids = (string)dr["PIDS"];
            }
            catch { }

            try
            {
                // Going through ToString accepts any numeric column type: a smallint 7 becomes "7"
                // and then 7. DBNull gives an empty string, so ToInt32 throws FormatException and
                // PID stays 0.
                _pid = Convert.ToInt32(dr["PID"].ToString());
            }
            catch { }

            try
            {
                // Convert.ToBoolean on a string accepts only "True" or "False" in any case. A bit
                // column boxed as bool loads, but an integer 1 gives "1", throws, and leaves
                // IsLeaf false.
                _isleaf = Convert.ToBoolean(dr["IsLeaf"].ToString());
            }
            catch { }

            try
            {
                _remark = (string)dr["Remark"];
            }
            catch { }

            try
            {
                // The value round-trips through a string in the current culture. The default
                // DateTime format has no fractional seconds, so any milliseconds in the stored
                // time are dropped.
                _createtime = Convert.ToDateTime(dr["CreateTime"].ToString());
            }
            catch { }

            try
            {
                _imgpath = (string)dr["ImgPath"];
            }
            catch { }

            try
            {
                _imgdata = (byte[])dr["ImgData"];
            }
            catch { }

            try
            {
                _operid = Convert.ToInt32(dr["OperID"].ToString());
            }
            catch { }

            try
            {
                _ordernum = (long)dr["OrderNum"];
            }
            catch { }

        }

        #endregion
        #region Properties

        public virtual long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        public virtual string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public virtual string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }

        public virtual string PIDS
        {
            get { return _pids; }
            set { _pids = value; }
        }

        public virtual int PID
        {
            get { return _pid; }
            set { _pid = value; }
        }

        public virtual bool IsLeaf
        {
            get { return _isleaf; }
            set { _isleaf = value; }
        }

        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public virtual DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        public virtual string ImgPath
        {
            get { return _imgpath; }
            set { _imgpath = value; }
        }

        public virtual byte[] ImgData
        {
            get { return _imgdata; }
            set { _imgdata = value; }
        }

        public virtual int OperID
        {
            get { return _operid; }
            set { _operid = value; }
        }

        public virtual long OrderNum
        {
            get { return _ordernum; }
            set { _ordernum = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }
        #endregion
    }
}

/*
 * Holds one row of a view that combines map fields with category fields such as Code, FullName,
 * PIDS and OrderNum. The Hashtable, IDataReader and DataTable paths all reduce a row to a
 * Hashtable keyed by column name and pass it to ConvertEntity. Each column is loaded in its own
 * try block, so a missing, DBNull or mistyped value leaves just that field at its default. Two
 * conversion styles are mixed, and the style a field uses decides which column types it accepts.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Entity
{
    [Serializable]
    public class VW_Map
    {
        #region Member Variables

        private int _autoid;
        private string _mapno;
        private string _mappath;
        private string _mapname;
        private byte[] _imgdata;
        private long _pid;
        private string _parkcode;
        private string _alias;
        private long _cid;
        private long _listautoid;
        private long _listpid;
        private string _code;
        private string _fullname;
        private string _pids;
        private long _ordernum;
        private long _categoryautoid;
        private int _categorypid;
        private int _referencex;
        private int _referencey;
        private int _screenx;
        private int _screeny;

        #endregion

        #region Constructors

        public VW_Map() { }

        public VW_Map(Hashtable dr)
        {
            ConvertEntity(dr);
        }

		public VW_Map(IDataReader dr)
		{
			Hashtable htt = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				// Hashtable.Add throws on a repeated key, so a joined query that returns the same
				// column name twice makes the constructor fail before any field is set.
				htt.Add(dr.GetName(i),dr[i]);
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
        public static IList<VW_Map> GetList(System.Data.DataTable dt)
        {
            IList<VW_Map> ls = new List<VW_Map>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable temp = new Hashtable();
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    // Columns are copied whether or not ConvertEntity reads them, and unread ones
                    // are ignored.
                    temp.Add(col.ColumnName, dt.Rows[i][col.ColumnName]);
                }
                ls.Add(new VW_Map(temp));
            }
            return ls;
        }
        #endregion

        #region Methods

        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // AutoID, CategoryPID and the four coordinate fields go through ToString and
                // Convert.ToInt32, so any integer column type loads: bigint 42 becomes "42" and
                // then 42. Text outside the Int32 range throws OverflowException, and non-integer
                // text throws FormatException; both leave the field at 0.
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }

            try
            {
                // String columns come out null in both failure cases: a missing key casts null
                // without error, and a DBNull value fails the cast.
                _mapno = (string)dr["MapNo"];
            }
            catch { }

            try
            {
                _mappath = (string)dr["MapPath"];
            }
            catch { }

            try
            {
                _mapname = (string)dr["MapName"];
            }
            catch { }

            try
            {
                // A DBNull image fails the cast and a missing key casts null, so either way
                // ImgData stays null.
                _imgdata = (byte[])dr["ImgData"];
            }
            catch { }

            try
            {
                // PID, CID, ListAutoID, ListPID, OrderNum and CategoryAutoID instead unbox
                // directly, which succeeds only when the value is a boxed long. An int column
                // throws InvalidCastException and the field stays 0, so these columns must be
                // bigint or be cast to bigint by the query.
                _pid = (long)dr["PID"];
            }
            catch { }

            try
            {
                _parkcode = (string)dr["ParkCode"];
            }
            catch { }

            try
            {
                _alias = (string)dr["Alias"];
            }
            catch { }

            try
            {
                _cid = (long)dr["CID"];
            }
            catch { }

            try
            {
                _listautoid = (long)dr["ListAutoID"];
            }
            catch { }

            try
            {
                _listpid = (long)dr["ListPID"];
            }
            catch { }

            try
            {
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
                _ordernum = (long)dr["OrderNum"];
            }
            catch { }

            try
            {
                _categoryautoid = (long)dr["CategoryAutoID"];
            }
            catch { }

            try
            {
                // A DBNull CategoryPID converts to an empty string, which Convert.ToInt32 rejects
                // with FormatException. The field then stays 0, so a null and a stored 0 both read
                // as 0.
                _categorypid = Convert.ToInt32(dr["CategoryPID"].ToString());
            }
            catch { }

            try
            {
                // ReferenceX, ReferenceY, ScreenX and ScreenY load independently. A row with only
                // some of them present yields a mix of real values and zeros, and those zeros
                // cannot be told apart from a stored 0.
                _referencex = Convert.ToInt32(dr["ReferenceX"].ToString());
            }
            catch { }

            try
            {
                _referencey = Convert.ToInt32(dr["ReferenceY"].ToString());
            }
            catch { }

            try
            {
                _screenx = Convert.ToInt32(dr["ScreenX"].ToString());
            }
            catch { }

            try
            {
                _screeny = Convert.ToInt32(dr["ScreenY"].ToString());
            }
            catch { }

        }

        #endregion
        #region Properties

        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        public virtual string MapNo
        {
            get { return _mapno; }
            set { _mapno = value; }
        }

        public virtual string MapPath
        {
            get { return _mappath; }
            set { _mappath = value; }
        }

        public virtual string MapName
        {
            get { return _mapname; }
            set { _mapname = value; }
        }

        public virtual byte[] ImgData
        {
            get { return _imgdata; }
            set { _imgdata = value; }
        }

        public virtual long PID
        {
            get { return _pid; }
            set { _pid = value; }
        }

        public virtual string ParkCode
        {
            get { return _parkcode; }
            set { _parkcode = value; }
        }

        public virtual string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        public virtual long CID
        {
            get { return _cid; }
            set { _cid = value; }
        }

        public virtual long ListAutoID
        {
            get { return _listautoid; }
            set { _listautoid = value; }
        }

        public virtual long ListPID
        {
            get { return _listpid; }
            set { _listpid = value; }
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

        public virtual long OrderNum
        {
            get { return _ordernum; }
            set { _ordernum = value; }
        }

        public virtual long CategoryAutoID
        {
            get { return _categoryautoid; }
            set { _categoryautoid = value; }
        }

        public virtual int CategoryPID
        {
            get { return _categorypid; }
            set { _categorypid = value; }
        }

        public virtual int ReferenceX
        {
            get { return _referencex; }
            set { _referencex = value; }
        }

        public virtual int ReferenceY
        {
            get { return _referencey; }
            set { _referencey = value; }
        }

        public virtual int ScreenX
        {
            get { return _screenx; }
            set { _screenx = value; }
        }

        public virtual int ScreenY
        {
            get { return _screeny; }
            set { _screeny = value; }
        }
        #endregion
    }
}

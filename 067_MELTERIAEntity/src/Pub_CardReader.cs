/*
 * Builds card reader objects from database rows and holds their column values as properties. The
 * common input is a Hashtable keyed by column name: the IDataReader constructor copies the
 * reader's current row into one, GetList builds one per DataTable row, and every path ends in
 * ConvertEntity. ConvertEntity reads each known column in its own try/catch, so a missing column,
 * a DBNull or a value that fails to convert leaves only that field unchanged while the rest are
 * still filled. Values are stored in the table as read, DBNull included, so the conversion step
 * alone decides what reaches the fields.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace MELTERIA.Entity
{
    /// <summary>
    /// 空间对象: Pub_CardReader
    /// 数据库表：Pub_CardReader
    /// </summary>
    [Serializable]
    public class Pub_CardReader
    {
        /// <summary>
        /// Leaves every field at its type default (0, false, null, DateTime.MinValue); nothing is
        /// read from a data source.
        /// </summary>
        public Pub_CardReader()
        {

        }

        /// <summary>
        /// Fills the fields from an existing column-name-to-value table; keys must match the column
        /// names exactly, since Hashtable lookups are case-sensitive by default.
        /// </summary>
        public Pub_CardReader(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads only the row the reader is currently positioned on, so the caller must already
        /// have called Read; the reader is neither advanced nor closed here.
        /// </summary>
        public Pub_CardReader(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws ArgumentException if two result columns share a name, and
                // that exception is not caught; DBNull values are stored unchanged.
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// Returns one object per row in row order; an empty table yields an empty list, never
        /// null.
        /// </summary>
        public static IList<Pub_CardReader> GetList(DataTable dt)
        {
            IList<Pub_CardReader> list = new List<Pub_CardReader>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    ht.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                }
                list.Add(new Pub_CardReader(ht));
            }
            return list;
        }

        /// <summary>
        /// Can also be called on an existing object to refresh it; fields whose column is absent or
        /// unconvertible keep their current values rather than being reset.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            #region 私有成员赋值
            try
            {
                // The unboxing cast succeeds only when the value is a boxed Int64; an Int32 value
                // or DBNull throws InvalidCastException, which is swallowed and leaves AutoID as
                // it was.
                _autoid = (long)dr["AutoID"];
            }
            catch (Exception ex)
            {
            }
            try
            {
                // A missing column gives null, so ToString throws and the exception is caught;
                // DBNull.ToString() yields an empty string, so a database null becomes "".
                _cardreaderno = dr["CardReaderNo"].ToString();
            }
            catch (Exception ex)
            {
            }
            try
            {
                // Parsing goes through text, so DBNull (empty text) throws FormatException and
                // keeps the old value; a value of 12 becomes "12" and then 12.
                _deviceid = Convert.ToInt32(dr["DeviceID"].ToString());
            }
            catch (Exception ex)
            {
            }
            try
            {
                _pcno = dr["PCNo"].ToString();
            }
            catch (Exception ex)
            {
            }
            try
            {
                // Convert.ToInt16 limits the value to -32768..32767 even though the field is int;
                // a stored 40000 throws OverflowException and is ignored.
                _commtype = Convert.ToInt16(dr["CommType"].ToString());
            }
            catch (Exception ex)
            {
            }
            try
            {
                _channel = dr["Channel"].ToString();
            }
            catch (Exception ex)
            {
            }
            try
            {
                _address = dr["Address"].ToString();
            }
            catch (Exception ex)
            {
            }
            try
            {
                _readertype = Convert.ToInt32(dr["ReaderType"].ToString());
            }
            catch (Exception ex)
            {
            }
            try
            {
                // Any present value whose text is not "true" in some letter case sets false: a
                // boolean true gives "True" and so true, while "1" or DBNull gives false rather
                // than keeping the previous value.
                _autosend = (dr["AutoSend"].ToString().ToLower() == "true" ? true : false);
            }
            catch (Exception ex)
            {
            }
            try
            {
                _centercharge = (dr["CenterCharge"].ToString().ToLower() == "true" ? true : false);
            }
            catch (Exception ex)
            {
            }
            try
            {
                _remark = dr["Remark"].ToString();
            }
            catch (Exception ex)
            {
            }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch (Exception ex)
            {
            }
            try
            {
                // Requires a boxed DateTime; a date held as text, or DBNull, throws and leaves
                // CDateTime unchanged, which is DateTime.MinValue on a fresh object.
                _cdatetime = (DateTime)dr["CDateTime"];
            }
            catch (Exception ex)
            {
            }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch (Exception ex)
            {
            }
            try
            {
                // Same boxed DateTime rule as CDateTime.
                _lmdatetime = (DateTime)dr["LMDateTime"];
            }
            catch (Exception ex)
            {
            }
            try
            {
                // The BaudRate column fills the _baudRatel field behind the BaudRate property.
                _baudRatel = Convert.ToInt32(dr["BaudRate"].ToString());
            }
            catch (Exception ex)
            {
            }
            #endregion
        }
        #region 属性
        #region AutoID
        /// <summary>
        /// AutoID:
        /// </summary>		
        private long _autoid;
        public virtual long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        #endregion
        #region CardReaderNo
        /// <summary>
        /// CardReaderNo:
        /// </summary>		
        private string _cardreaderno;
        public virtual string CardReaderNo
        {
            get { return _cardreaderno; }
            set { _cardreaderno = value; }
        }
        #endregion
        #region DeviceID
        /// <summary>
        /// DeviceID:
        /// </summary>		
        private int _deviceid;
        public virtual int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }
        #endregion
        #region PCNo
        /// <summary>
        /// PCNo:
        /// </summary>		
        private string _pcno;
        public virtual string PCNo
        {
            get { return _pcno; }
            set { _pcno = value; }
        }
        #endregion
        #region CommType
        /// <summary>
        /// CommType:
        /// </summary>		
        private int _commtype;
        /// <summary>
        /// Declared int, but ConvertEntity only fills it from values that fit in Int16.
        /// </summary>
        public virtual int CommType
        {
            get { return _commtype; }
            set { _commtype = value; }
        }
        #endregion
        #region Channel
        /// <summary>
        /// Channel:
        /// </summary>		
        private string _channel;
        public virtual string Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        #endregion
        #region Address
        /// <summary>
        /// Address:
        /// </summary>		
        private string _address;
        public virtual string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        #endregion
        #region ReaderType
        /// <summary>
        /// ReaderType:
        /// </summary>		
        private int _readertype;
        public virtual int ReaderType
        {
            get { return _readertype; }
            set { _readertype = value; }
        }
        #endregion
        #region AutoSend
        /// <summary>
        /// AutoSend:
        /// </summary>		
        private bool _autosend;
        public virtual bool AutoSend
        {
            get { return _autosend; }
            set { _autosend = value; }
        }
        #endregion

        #region BaudRate
        private int _baudRatel;
        /// <summary>
        /// 波特率
        /// </summary>
        public virtual int BaudRate
        {
            get { return _baudRatel; }
            set { _baudRatel = value; }
        }
        #endregion
        #region CenterCharge
        /// <summary>
        /// CenterCharge:
        /// </summary>		
        private bool _centercharge;
        public virtual bool CenterCharge
        {
            get { return _centercharge; }
            set { _centercharge = value; }
        }
        #endregion
        #region Remark
        /// <summary>
        /// Remark:
        /// </summary>		
        private string _remark;
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        #endregion
        #region COperID
        /// <summary>
        /// COperID:
        /// </summary>		
        private int _coperid;
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        #endregion
        #region CDateTime
        /// <summary>
        /// CDateTime:
        /// </summary>		
        private DateTime _cdatetime;
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        #endregion
        #region LMOperID
        /// <summary>
        /// LM_Oper:
        /// </summary>		
        private int _lmoperid;
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        #endregion
        #region LMDateTime
        /// <summary>
        /// LM_DateTime:
        /// </summary>		
        private DateTime _lmdatetime;
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        #endregion
        #endregion

    }
}

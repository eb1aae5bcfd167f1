/*
 * Carries one blacklist entry: card number, device id, operator id, add time, sending operator and
 * time, blacklist type, the IsFree flag and a card record id. An entry is built from a Hashtable,
 * from the current row of an IDataReader, or from every row of a DataTable through GetList. All
 * three routes pass a column-name-to-value Hashtable to ConvertEntity, which matches columns by
 * exact, case-sensitive name.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    [Serializable]
    public class Pub_Blacklist
    {
        public Pub_Blacklist()
        {
        }
        public Pub_Blacklist(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Column names become Hashtable keys, so a result set that repeats a name makes Add throw
        /// ArgumentException out of the constructor.
        /// </summary>
        public Pub_Blacklist(IDataReader dr)
        {
            Hashtable _dr = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                _dr.Add(dr.GetName(i), dr[i]);

            }
            ConvertEntity(_dr);
        }

        /// <summary>
        /// 将行记录集转为实体列表
        /// </summary>
        public static IList<Pub_Blacklist> GetList(System.Data.DataTable dt)
        {
            IList<Pub_Blacklist> tempList = new List<Pub_Blacklist>();

            // Each row is copied into a fresh Hashtable; an empty table gives an empty list.
            for (int iRecord = 0; iRecord < dt.Rows.Count; iRecord++)
            {
                Hashtable _ht = new Hashtable();
                foreach (System.Data.DataColumn _dc in dt.Columns)
                {
                    _ht.Add(_dc.ColumnName, dt.Rows[iRecord][_dc.ColumnName]);
                }
                tempList.Add((Pub_Blacklist)new Pub_Blacklist(_ht));
            }
            return tempList;
        }

        /// <summary>
        /// Values are written to the private fields, not through the virtual properties, so a
        /// subclass that overrides a setter does not see these assignments. Each field sits in its
        /// own try/catch. A failure leaves that field at its prior value, which for a new object is
        /// null, 0, false or DateTime.MinValue.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        { 
            try
            {
                // This is a direct cast: a missing key gives null, but a DBNull or non-string
                // value throws InvalidCastException. That exception is swallowed, leaving CardNo
                // null on a new object. CardID below behaves the same way.
                this._cardno = (string)dr["CardNo"];

            }
            catch
            { }
            
            try
            {
                this._deviceid = Convert.ToInt32(dr["DeviceID"].ToString());

            }
            catch
            { }
            
            try
            {
                this._operid = Convert.ToInt32(dr["OperID"].ToString());

            }
            catch
            { }
            
            try
            {
                // Going through text drops sub-second precision, since DateTime.ToString uses the
                // culture's general format without fractions. For example, a stored 10:15:30.250
                // comes back as 10:15:30.
                this._adddatetime = Convert.ToDateTime(dr["AddDateTime"].ToString());

            }
            catch
            { }
            
            try
            {
                this._sendoperid = Convert.ToInt32(dr["SendOperID"].ToString());

            }
            catch
            { }
            
            try
            {
                this._senddatetime = Convert.ToDateTime(dr["SendDateTime"].ToString());

            }
            catch
            { }
            
            try
            {
                this._blacktype = Convert.ToInt32(dr["BlackType"].ToString());

            }
            catch
            { }
            
            try
            {
                // Convert.ToBoolean on text accepts only "True" or "False", ignoring case and
                // surrounding spaces. A bit column read as bool prints as "True" and works. A
                // value stored as the integer 1 prints as "1", throws FormatException, and IsFree
                // stays false.
                this._isfree = Convert.ToBoolean(dr["IsFree"].ToString());

            }
            catch
            { }
            
            try
            {
                this._cardid = (string)dr["CardID"];

            }
            catch
            { }
            }

        #region 实体属性

        private string _cardno;
        public virtual string CardNo
        {
            get
            {
                return _cardno;
            }
            set
            {
                _cardno = value;
            }
        }

        private int _deviceid;
        public virtual int DeviceID
        {
            get
            {
                return _deviceid;
            }
            set
            {
                _deviceid = value;
            }
        }

        private int _operid;
        public virtual int OperID
        {
            get
            {
                return _operid;
            }
            set
            {
                _operid = value;
            }
        }

        private DateTime _adddatetime;
        public virtual DateTime AddDateTime
        {
            get
            {
                return _adddatetime;
            }
            set
            {
                _adddatetime = value;
            }
        }

        private int _sendoperid;
        /// <summary>
        /// 发送者
        /// </summary>
        public virtual int SendOperID
        {
            get
            {
                return _sendoperid;
            }
            set
            {
                _sendoperid = value;
            }
        }

        private DateTime _senddatetime;
        /// <summary>
        /// 发送时间
        /// </summary>
        public virtual DateTime SendDateTime
        {
            get
            {
                return _senddatetime;
            }
            set
            {
                _senddatetime = value;
            }
        }

        private int _blacktype;
        /// <summary>
        /// 黑名单类型
        /// </summary>
        public virtual int BlackType
        {
            get
            {
                return _blacktype;
            }
            set
            {
                _blacktype = value;
            }
        }

        private bool _isfree;
        /// <summary>
        /// 是否执行过放行
        /// </summary>
        public virtual bool IsFree
        {
            get
            {
                return _isfree;
            }
            set
            {
                _isfree = value;
            }
        }

        private string _cardid;
        /// <summary>
        /// 特殊记录号
        /// </summary>
        public virtual string CardID
        {
            get
            {
                return _cardid;
            }
            set
            {
                _cardid = value;
            }
        }
    }
}
#endregion 实体属性

/*
 * Carries one audio-check row, with port, checker, memo, pass and SMS flags and SMS text, as a
 * serializable object. Rows from an IDataReader or a DataTable are first copied into a Hashtable
 * keyed by column name, and ConvertEntity then converts each known key on its own. Each conversion
 * sits in a try/catch that swallows the error, so an unusable column leaves only that field at its
 * default of 0, false or null on a new object. Booleans are read through their text form, which
 * limits what column values are accepted.
 */
using System;
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Pub_AudioCheck:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Pub_AudioCheck
    {
        public Pub_AudioCheck()
        { }
        #region Model
        private int _autoid;
        private string _audiono;
        private string _checkportno;
        private int _checkperson;
        private string _checkmemo;
        /// <summary>
        /// Each of the four bool fields stays false unless its column's text parses as a boolean.
        /// </summary>
        private bool _haschecked;
        private bool _checkpass;
        private bool _hassendsms;
        private bool _hasgetsms;
        private string _sms;
        private string _smstime;
        public virtual int AutoId
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public virtual string AudioNo
        {
            set { _audiono = value; }
            get { return _audiono; }
        }
        public virtual string CheckPortNo
        {
            set { _checkportno = value; }
            get { return _checkportno; }
        }
        public virtual int CheckPerson
        {
            set { _checkperson = value; }
            get { return _checkperson; }
        }
        public virtual string CheckMemo
        {
            set { _checkmemo = value; }
            get { return _checkmemo; }
        }
        public virtual bool HasChecked
        {
            set { _haschecked = value; }
            get { return _haschecked; }
        }
        public virtual bool CheckPass
        {
            set { _checkpass = value; }
            get { return _checkpass; }
        }
        public virtual bool HasSendSms
        {
            set { _hassendsms = value; }
            get { return _hassendsms; }
        }
        public virtual bool HasGetSms
        {
            set { _hasgetsms = value; }
            get { return _hasgetsms; }
        }
        public virtual string Sms
        {
            set { _sms = value; }
            get { return _sms; }
        }
        public virtual string SmsTime
        {
            set { _smstime = value; }
            get { return _smstime; }
        }
        #endregion Model
        #region 自动生成类转换

        /// <summary>
        /// Creates the specified dr.
        /// </summary>
        /// <param name="dr">The dr.</param>
        public Pub_AudioCheck(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Pub_AudioCheck"/> class.
        /// </summary>
        /// <param name="dr">The dr.</param>
        public Pub_AudioCheck(System.Data.IDataReader dr)
        {
            // Copies only the reader's current record, so the caller must have advanced it with
            // Read first; duplicate field names make Hashtable.Add throw.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns></returns>
        public static System.Collections.Generic.IList<Pub_AudioCheck> GetList(DataTable dt)
        {
            System.Collections.Generic.IList<Pub_AudioCheck> list = new System.Collections.Generic.List<Pub_AudioCheck>();
            // Produces one entity per row in table order; an empty table gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Pub_AudioCheck(ht));
            }
            return list;
        }

        /// <summary>
        /// Converts the entity.
        /// </summary>
        /// <param name="dr">The dr.</param>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // AutoId is matched with this exact casing; a column named AutoID is not found,
                // ToString on the null lookup throws, and the field keeps 0.
                this._autoid = Convert.ToInt32(dr["AutoId"].ToString());
            }
            catch { }
            try
            {
                this._audiono = (string)dr["AudioNo"];
            }
            catch { }
            try
            {
                this._checkportno = (string)dr["CheckPortNo"];
            }
            catch { }
            try
            {
                this._checkperson = Convert.ToInt32(dr["CheckPerson"].ToString());
            }
            catch { }
            try
            {
                this._checkmemo = (string)dr["CheckMemo"];
            }
            catch { }
            try
            {
                // Convert.ToBoolean(string) accepts only "True" or "False" in any letter case: a
                // boxed bool gives "True" and works, but an integer 1 gives "1", throws
                // FormatException and leaves false.
                this._haschecked = Convert.ToBoolean(dr["HasChecked"].ToString());
            }
            catch { }
            try
            {
                this._checkpass = Convert.ToBoolean(dr["CheckPass"].ToString());
            }
            catch { }
            try
            {
                this._hassendsms = Convert.ToBoolean(dr["HasSendSms"].ToString());
            }
            catch { }
            try
            {
                this._hasgetsms = Convert.ToBoolean(dr["HasGetSms"].ToString());
            }
            catch { }
            try
            {
                // Sms and SmsTime are plain string casts: a string value is copied, a missing key
                // sets null, and any other type such as DateTime or DBNull throws and leaves the
                // field untouched.
                this._sms = (string)dr["Sms"];
            }
            catch { }
            try
            {
                this._smstime = (string)dr["SmsTime"];
            }
            catch { }
        }

        #endregion
    }

}

/*
 * Maps one record of audio number, check port, checker, memo, check and SMS flags, and SMS text
 * and time between ADO.NET data and a plain object with virtual properties. The Hashtable
 * constructor, the IDataReader constructor and GetList all end in ConvertEntity; the reader
 * constructor and GetList first copy each column name and value of a row into a Hashtable.
 * ConvertEntity wraps every column in its own try/catch, so a missing, DBNull or wrongly typed
 * column leaves just that field as it was while the rest still load.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_AudioCheck 。
    /// </summary>	
    [Serializable]
    public class Pub_AudioCheck
    {
        public Pub_AudioCheck()
        { }
        #region Model
        public Pub_AudioCheck(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// The reader must already be on a row. A result set with two columns of the same name
        /// makes Hashtable.Add throw, and that exception is not caught here.
        /// </summary>
        public Pub_AudioCheck(IDataReader dr)
        {
            Hashtable obj = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                obj.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(obj);
        }

        /// <summary>
        /// A table with no rows gives an empty list; otherwise each row becomes one instance, in
        /// row order.
        /// </summary>
        public static IList<Pub_AudioCheck> GetList(DataTable dt)
        {
            IList<Pub_AudioCheck> obj = new List<Pub_AudioCheck>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable objHT = new Hashtable();

                foreach (DataColumn dc in dt.Columns)
                {
                    objHT.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                obj.Add(new Pub_AudioCheck(objHT));
            }
            return obj;
        }
        /// <summary>
        /// Keys match column names case-sensitively, so a column returned as AUTOID is skipped and
        /// AutoId keeps its value. Fields change only when their conversion succeeds, so calling
        /// this on an existing instance updates the matching fields and leaves the rest.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // A missing key gives null and ToString throws, while a DBNull prints as an empty
                // string that ToInt32 rejects; either way the id stays 0 on a new instance.
                _autoid = Convert.ToInt32(dr["AutoId"].ToString());
            }
            catch
            { }
            try
            {
                // Unlike the numeric fields, a missing key assigns null here, while a DBNull value
                // fails the cast and keeps the old string.
                _audiono = (string)dr["AudioNo"];
            }
            catch
            { }
            try
            {
                _checkportno = (string)dr["CheckPortNo"];
            }
            catch
            { }
            try
            {
                _checkperson = Convert.ToInt32(dr["CheckPerson"].ToString());
            }
            catch
            { }
            try
            {
                _checkmemo = (string)dr["CheckMemo"];
            }
            catch
            { }
            try
            {
                // Convert.ToBoolean on text accepts only True or False in any case. A bit column
                // therefore loads, but an int column holding 1 prints as 1, fails, and leaves the
                // flag false.
                _haschecked = Convert.ToBoolean(dr["HasChecked"].ToString());
            }
            catch
            { }
            try
            {
                _checkpass = Convert.ToBoolean(dr["CheckPass"].ToString());
            }
            catch
            { }
            try
            {
                _hassendsms = Convert.ToBoolean(dr["HasSendSms"].ToString());
            }
            catch
            { }
            try
            {
                _hasgetsms = Convert.ToBoolean(dr["HasGetSms"].ToString());
            }
            catch
            { }
            try
            {
                _sms = (string)dr["Sms"];
            }
            catch
            { }
            try
            {
                // Read as a string, so a column holding a DateTime fails the cast and SmsTime
                // keeps its previous value.
                _smstime = (string)dr["SmsTime"];
            }
            catch
            { }
        }
        private int _autoid;
        private string _audiono;
        private string _checkportno;
        private int _checkperson;
        private string _checkmemo;
        private bool _haschecked;
        private bool _checkpass;
        private bool _hassendsms;
        private bool _hasgetsms;
        private string _sms;
        private string _smstime;
        public virtual int AutoId
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        public virtual string AudioNo
        {
            get { return _audiono; }
            set { _audiono = value; }
        }
        public virtual string CheckPortNo
        {
            get { return _checkportno; }
            set { _checkportno = value; }
        }
        public virtual int CheckPerson
        {
            get { return _checkperson; }
            set { _checkperson = value; }
        }
        public virtual string CheckMemo
        {
            get { return _checkmemo; }
            set { _checkmemo = value; }
        }
        public virtual bool HasChecked
        {
            get { return _haschecked; }
            set { _haschecked = value; }
        }
        public virtual bool CheckPass
        {
            get { return _checkpass; }
            set { _checkpass = value; }
        }
        public virtual bool HasSendSms
        {
            get { return _hassendsms; }
            set { _hassendsms = value; }
        }
        public virtual bool HasGetSms
        {
            get { return _hasgetsms; }
            set { _hasgetsms = value; }
        }
        public virtual string Sms
        {
            get { return _sms; }
            set { _sms = value; }
        }
        public virtual string SmsTime
        {
            get { return _smstime; }
            set { _smstime = value; }
        }
        #endregion Model

    }
}

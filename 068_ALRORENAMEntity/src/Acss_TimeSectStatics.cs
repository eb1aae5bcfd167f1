/*
 * Builds a time-section record from one data reader row by copying each column into a hashtable
 * keyed by column name, then parsing the startTime, endTime and sectState entries into fields
 * exposed as virtual properties. Each field is parsed in its own try block, so a missing or
 * unparsable column leaves only that field at its default.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace ALROREN.AM.Entity
{
    /// <summary>
    /// 统计子系统类
    /// </summary>
    [Serializable]
    public class Acss_TimeSectStatics
    {
        #region DBFields
        private DateTime _startTime;
        private DateTime _endTime;
        private int _sectState;
        #endregion

        public Acss_TimeSectStatics(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0, j = dr.FieldCount; i < j; i++)
            {

                // Add throws if the row has two columns with the same name, and lookups later are
                // case-sensitive.
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }
        #region the Get and Set method of the DBFields
        /// <summary>
        /// Convert From Hashtable
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // A missing key yields null and throws on ToString, while a DBNull value becomes
                // an empty string that fails to parse; both are swallowed, leaving
                // DateTime.MinValue.
                _startTime = Convert.ToDateTime(dr["startTime"].ToString());

            }
            catch { }
            try
            {
                _endTime = Convert.ToDateTime(dr["endTime"].ToString());

            }
            catch { }
            try
            {
                _sectState = Convert.ToInt32(dr["sectState"].ToString());

            }
            catch { }

        }

        public virtual DateTime StartTime
        {
            get { return this._startTime; }
            set { this._startTime = value; }
        }
        public virtual DateTime EndTime
        {
            get { return this._endTime; }
            set { this._endTime = value; }
        }
        public virtual int SectState
        {
            get { return this._sectState; }
            set { this._sectState = value; }
        }
        #endregion
    }
}

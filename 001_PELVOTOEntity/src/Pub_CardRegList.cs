/*
 * Holds one record that ties a card number to a device ID with a download time. It is built from a
 * Hashtable, the current IDataReader row or each DataTable row, all by way of ConvertEntity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Pub_CardRegList
    /// </summary>
    [Serializable]
    public class Pub_CardRegList
    {

        private string _cardno;
        private int _deviceid;
        private DateTime _downloadtime;

        public Pub_CardRegList()
        {
        }

        public Pub_CardRegList(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads only the reader's current row. Duplicate column names make Hashtable.Add throw.
        /// </summary>
        public Pub_CardRegList(IDataReader dr)
        {
            Hashtable dr2 = new Hashtable();
            for (int n = 0; n < dr.FieldCount; n++)
            {
                dr2.Add(dr.GetName(n), dr[n]);
            }
            ConvertEntity(dr2);
        }
        public static IList<Pub_CardRegList> GetList(DataTable dt)
        {
            IList<Pub_CardRegList> md = new List<Pub_CardRegList>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                md.Add(new Pub_CardRegList(dr));
            }
            return md;
        }
        /// <summary>
        /// A missing CardNo key sets the card number to null, while DBNull leaves it unchanged.
        /// DeviceID stays 0 and DownloadTime stays DateTime.MinValue when their column is null or
        /// absent.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try { _cardno = (String)dr["CardNo"]; }
            catch { }
            try { _deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); }
            catch { }
            // DownloadTime goes through the default ToString format before parsing, so fractional
            // seconds are lost.
            try { _downloadtime = Convert.ToDateTime(dr["DownloadTime"].ToString()); }
            catch { }
        }

        public virtual string CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        public virtual int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }
        public virtual DateTime DownloadTime
        {
            get { return _downloadtime; }
            set { _downloadtime = value; }
        }
    }

}

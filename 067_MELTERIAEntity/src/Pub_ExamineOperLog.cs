/*
 * Maps one operation-log row, given as a Hashtable or each row of a DataTable, onto a serializable
 * object. There is no parameterless constructor, so every instance starts from a Hashtable. Unlike
 * its sibling entities, ConvertEntity tests each column against DBNull before writing and assigns
 * through the property setters. A null column therefore leaves its field at the type default
 * instead of throwing and being swallowed.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    [Serializable]
    public class Pub_ExamineOperLog
    {
        public Pub_ExamineOperLog(Hashtable dr)
        {
            // Each field keeps its default (0, null or DateTime.MinValue) when its column is
            // DBNull or fails to convert.
            ConvertEntity(dr);
        }
        /// <summary>
        /// 从创建的对象进行转换
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // A missing key returns null, which passes the DBNull test, and the ToString call
            // throws and is swallowed; a long 42 converts to 42.
            try { if (dr["AutoID"] != DBNull.Value) { this.AutoID = Convert.ToInt32(dr["AutoID"].ToString()); } }
            catch { }
            // For a missing key the cast of null succeeds, so AudioNo is assigned null.
            try { if (dr["AudioNo"] != DBNull.Value) { this.AudioNo = (string)dr["AudioNo"]; } }
            catch { }
            try { if (dr["OperName"] != DBNull.Value) { this.OperName = (string)dr["OperName"]; } }
            catch { }
            try { if (dr["VCtrlIP"] != DBNull.Value) { this.VCtrlIP = (string)dr["VCtrlIP"]; } }
            catch { }
            // The value goes to Convert.ToDateTime as an object, so a stored DateTime is kept as
            // it is, and a string is parsed. There is no lower limit on the date, unlike the card
            // entity.
            try { if (dr["OperTime"] != DBNull.Value) { this.OperTime = Convert.ToDateTime(dr["OperTime"]); } }
            catch { }
            try { if (dr["RecordTime"] != DBNull.Value) { this.RecordTime = Convert.ToDateTime(dr["RecordTime"]); } }
            catch { }
            try { if (dr["OperEvent"] != DBNull.Value) { this.OperEvent = (string)dr["OperEvent"]; } }
            catch { }


        }

        #region Model
        #region DataTable转换成List
        /// <summary>
        /// One entity per row in row order; an empty table gives an empty list.
        /// </summary>
        public static IList<Pub_ExamineOperLog> GetList(DataTable dt)
        {
            IList<Pub_ExamineOperLog> list = new List<Pub_ExamineOperLog>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable drtable = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    drtable.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Pub_ExamineOperLog(drtable));
            }
            return list;
        }
        #endregion

        /// <summary>
        /// Plain backing fields; the two DateTime fields stay DateTime.MinValue when their columns
        /// are DBNull.
        /// </summary>
        int _autoid;
        string _audiono;
        string _opername;
        string _vctrlip;
        DateTime _opertime;
        DateTime _recordtime;
        string _operevent;

        public int AutoID
        {
            get
            {
                return _autoid;
            }
            set
            {
                _autoid = value;
            }
        }
        public string AudioNo
        {
            get
            {
                return _audiono;
            }
            set
            {
                _audiono = value;
            }
        }
        public string OperName
        {
            get
            {
                return _opername;
            }
            set
            {
                _opername = value;
            }
        }
        public string VCtrlIP
        {
            get
            {
                return _vctrlip;
            }
            set
            {
                _vctrlip = value;
            }
        }
        public DateTime OperTime
        {
            get
            {
                return _opertime;
            }
            set
            {
                _opertime = value;
            }
        }
        public DateTime RecordTime
        {
            get
            {
                return _recordtime;
            }
            set
            {
                _recordtime = value;
            }
        }
        public string OperEvent
        {
            get
            {
                return _operevent;
            }
            set
            {
                _operevent = value;
            }
        }
        #endregion
    }
}

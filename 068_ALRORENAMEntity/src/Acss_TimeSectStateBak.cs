/*
 * Holds one door time-section record: door and controller identity, a WeekNo, a Start/End pair, a
 * State code, and the controller's SN and IP. Rows from a Hashtable, an IDataReader or a DataTable
 * all pass through ConvertEntity, which loads each of ten columns in its own try/catch. The
 * seven-argument constructor instead fills the values directly from its arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_TimeSectStateBak
    {
        public Acss_TimeSectStateBak()
        { }

        public Acss_TimeSectStateBak(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Assigns through the virtual properties. AutoID, GroupID and ControllerNo are not
        /// parameters, so they stay 0, 0 and null.
        /// </summary>
        public Acss_TimeSectStateBak(int doorNo, int weekNo, DateTime start, DateTime end, int state, string sn, string ip)
        {
            this.DoorNo = doorNo;
            this.WeekNo = weekNo;
            this.Start = start;
            this.End = end;
            this.State = state;
            this.SN = sn;
            this.IP = ip;
        }

        /// <summary>
        /// Copies only the reader's current row; the caller advances the reader. A repeated column
        /// name throws from Hashtable.Add.
        /// </summary>
        public Acss_TimeSectStateBak(IDataReader dr)
        {
            Hashtable hash = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hash.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(hash);
        }

        /// <summary>
        /// Maps rows in order; an empty DataTable gives an empty list.
        /// </summary>
        public static IList<Acss_TimeSectStateBak> GetList(DataTable dt)
        {
            IList<Acss_TimeSectStateBak> list = new List<Acss_TimeSectStateBak>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hash = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    hash.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Acss_TimeSectStateBak(hash));
            }
            return list;
        }

        /// <summary>
        /// Writes backing fields directly, bypassing the virtual setters, and key lookups are
        /// case-sensitive. A missing key makes ToString throw on null, and a DBNull Int32 or
        /// DateTime column yields an empty string that cannot be parsed. Either way that field
        /// keeps its value.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            { }
            try
            {
                this._controllerno = dr["ControllerNo"].ToString();
            }
            catch
            { }
            try
            {
                this._doorno = Convert.ToInt32(dr["DoorNo"].ToString());
            }
            catch
            { }
            // GroupID is loaded here but has no parameter in the seven-argument constructor, so
            // objects built that way need it set separately.
            try
            {
                this._groupid = Convert.ToInt32(dr["GroupID"].ToString());
            }
            catch
            { }
            try
            {
                this._weekno = Convert.ToInt32(dr["WeekNo"].ToString());
            }
            catch
            { }
            try
            {
                // Start and End go through text in the current culture, so sub-second parts are
                // lost: 07:00:00.500 reloads as 07:00:00.
                this._start = Convert.ToDateTime(dr["Start"].ToString());
            }
            catch
            { }
            try
            {
                this._end = Convert.ToDateTime(dr["End"].ToString());
            }
            catch
            { }
            try
            {
                // State is stored as the raw integer; nothing here checks it against the codes
                // listed on the property.
                this._state = Convert.ToInt32(dr["State"].ToString());
            }
            catch
            { }
            try
            {
                // A DBNull SN or IP becomes an empty string, while a missing key leaves the field
                // null.
                this._SN = dr["SN"].ToString();
            }
            catch
            { }
            try
            {
                this._IP = dr["IP"].ToString();
            }
            catch
            { }
        }


        #region Model
        private int _autoid;
        private int _groupid;
        private string _controllerno;
        private int _doorno;
        private int _weekno;
        private DateTime _start;
        private DateTime _end;
        private int _state;
        private string _SN;
        private string _IP;
        /// <summary>
        /// AutoID
        /// </summary>		
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        public virtual int GroupID
        {
            set { _groupid = value; }
            get { return _groupid; }
        }
        /// <summary>
        /// 控制系统编号
        /// </summary>		
        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }
        /// <summary>
        /// 门号
        /// </summary>		
        public virtual int DoorNo
        {
            get { return _doorno; }
            set { _doorno = value; }
        }
        /// <summary>
        /// 星期
        /// </summary>		
        public virtual int WeekNo
        {
            get { return _weekno; }
            set { _weekno = value; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>		
        public virtual DateTime Start
        {
            get { return _start; }
            set { _start = value; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>		
        public virtual DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }
        /// <summary>
        /// 状态(1,门常开,2,门常闭,3,刷卡开门)
        /// </summary>		
        public virtual int State
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// 控制器序列号
        /// </summary>		
        public virtual string SN
        {
            get { return _SN; }
            set { _SN = value; }
        }
        public virtual string IP
        {
            set { _IP = value; }
            get { return _IP; }
        }
        #endregion Model

    }
}

/*
 * Builds a duty record from a row given as a Hashtable, an IDataReader's current row or each row
 * of a DataTable, and all three paths end in ConvertEntity. The seven core columns convert in
 * separate try blocks, so a bad value leaves that field unchanged. The three third-party columns
 * and ThisLeader are copied only when their key exists, and Status is read last with a default of
 * 1. Because Status can throw, a malformed row can fail the whole construction, unlike the sibling
 * entities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Pub_HR_Duty
    {
        #region Member Variables
        private int _dutyid;
        private string _dutyname;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        #endregion

        #region Constructors
        /// <summary>
        /// A parameterless object has null strings, 0 numbers, DateTime.MinValue dates and a Status
        /// of 0, not the 1 that ConvertEntity supplies.
        /// </summary>
        public Pub_HR_Duty()
        { }

        public Pub_HR_Duty(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the current row; duplicate column names make Hashtable.Add throw, and
        /// nothing catches it.
        /// </summary>
        public Pub_HR_Duty(System.Data.IDataReader dr)
        {

            System.Collections.Hashtable _ht = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                _ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(_ht);

        }
        /// <summary>
        /// convert datatable to entity
        /// </summary>
        public static IList<Pub_HR_Duty> GetList(DataTable dt)
        {

            // An empty table gives an empty list. One row with a bad Status throws and aborts the
            // whole call, so no partial list comes back.
            IList<Pub_HR_Duty> _entitylist = new List<Pub_HR_Duty>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable _ht = new System.Collections.Hashtable();
                foreach (DataColumn _dt in dt.Columns)
                {
                    _ht.Add(_dt.ColumnName, dt.Rows[i][_dt.ColumnName]);
                }

                _entitylist.Add(new Pub_HR_Duty(_ht));
            }
            return _entitylist;

        }
        /// <summary>
        /// Reusable on an existing object: core fields whose conversion fails keep their earlier
        /// value. Missing keys give null and DBNull gives "" after ToString; both fail the integer
        /// parse and are caught.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                _dutyid = Convert.ToInt32(dr["DutyID"].ToString());
            }
            catch { }
            try
            {
                _dutyname = (String)dr["DutyName"];
            }
            catch { }
            try
            {
                _remark = (String)dr["Remark"];
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // Dates go through their string form, so Convert.ToDateTime parses with the
                // current culture. An empty string from DBNull throws, which leaves
                // DateTime.MinValue.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                // A plain int, so a NULL last modifier reads as 0.
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
            // Copied only when the column exists. DBNull turns into an empty string, so null means
            // the column was absent. A key holding a real null, possible only in a hand-built
            // Hashtable, makes ToString throw uncaught.
            if (dr.ContainsKey("ThirdpartyId"))
            {
                this.ThirdpartyId = dr["ThirdpartyId"].ToString();
            }
            if (dr.ContainsKey("ThirdpartyDataId"))
            {
                this.ThirdpartyDataId = dr["ThirdpartyDataId"].ToString();
            }
            if (dr.ContainsKey("ThirdpartyPID"))
            {
                this.ThirdpartyPID = dr["ThirdpartyPID"].ToString();
            }
            if (dr.ContainsKey("ThisLeader"))
            {
                this.ThisLeader = dr["ThisLeader"].ToString();
            }
            // With no Status column or a NULL value the duty counts as enabled (1). A present but
            // empty or non-numeric value throws out of ConvertEntity and out of the constructor,
            // unlike the columns above.
            this.Status = dr.ContainsKey("Status") && !Convert.IsDBNull(dr["Status"]) ? Convert.ToInt32(dr["Status"].ToString()) : 1;


        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Duty_ID
        /// </summary>		
        public virtual int DutyID
        {
            get { return _dutyid; }
            set { _dutyid = value; }
        }
        /// <summary>
        /// 职务名称
        /// </summary>		
        public virtual string DutyName
        {
            get { return _dutyname; }
            set { _dutyname = value; }
        }
        /// <summary>
        /// 备注信息
        /// </summary>		
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 创建者
        /// </summary>		
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>		
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        /// <summary>
        /// 最后更新者
        /// </summary>		
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        /// <summary>
        /// 最后更新时间
        /// </summary>		
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        /// <summary>
        /// 第三方平台id
        /// </summary>
        public virtual string ThirdpartyId
        {
            // Auto-properties: with no matching column they stay null.
            get;
            set;
        }
        /// <summary>
        /// 第三方平台数据Id
        /// </summary>
        public virtual string ThirdpartyDataId
        {
            get;
            set;
        }
        /// <summary>
        /// 第三方平台父Id
        /// </summary>
        public virtual string ThirdpartyPID
        {
            get;
            set;
        }
        /// <summary>
        /// 是否领导职务 0 领导职务 1非领导职务
        /// </summary>
        public virtual string ThisLeader
        {
            // Held as text exactly as read; nothing limits it to the two codes in its summary.
            get;
            set;
        }
        /// <summary>
        /// 状态 0 删除 1 启用
        /// </summary>
        public virtual int Status
        {
            // Setting this directly bypasses the default of 1 that ConvertEntity applies.
            get;
            set;
        }

        #endregion
    }
}

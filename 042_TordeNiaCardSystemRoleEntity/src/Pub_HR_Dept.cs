/*
 * Loads department rows into objects with a parent id in PDeptID, audit stamps, and optional
 * third-party, leader and attendance settings. GetList, the IDataReader constructor and the
 * Hashtable constructor all route through ConvertEntity; the first two copy the row into a
 * Hashtable keyed by column name. ConvertEntity reads the core columns inside separate try blocks
 * that swallow errors. It then reads the optional columns only when their key exists, with no try
 * block, so a bad value there throws out after the core fields are already set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Pub_HR_Dept
    {
        #region Model
        private int _deptid;
        private string _deptname;
        private int _pdeptid;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        #region Construct

        public Pub_HR_Dept()
        { }

        public Pub_HR_Dept(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Copies the reader's current row, so Read must already have returned true. Duplicate
        /// column names make Hashtable.Add throw.
        /// </summary>
        public Pub_HR_Dept(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        /// <summary>
        /// Returns one department per row in row order. Nothing links children to parents here, so
        /// PDeptID is only a number on each item.
        /// </summary>
        public static IList<Pub_HR_Dept> GetList(DataTable dt)
        {
            IList<Pub_HR_Dept> lit = new List<Pub_HR_Dept>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lit.Add(new Pub_HR_Dept(ht));
            }
            return lit;
        }

        /// <summary>
        /// The try blocks keep a field's prior value when its column is missing, DBNull or
        /// unparsable. On a new object, an empty DeptID leaves 0 and a bad CDateTime leaves
        /// DateTime.MinValue.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {

            try
            {
                _deptid = Convert.ToInt32(dr["DeptID"].ToString());
            }
            catch
            {
            }
            try
            {
                // This is a direct cast. DBNull throws and keeps the old name, while a missing key
                // yields null and sets DeptName to null.
                _deptname = (string)dr["DeptName"];
            }
            catch
            {
            }
            try
            {
                _pdeptid = Convert.ToInt32(dr["PDeptID"].ToString());
            }
            catch
            {
            }
            try
            {
                _remark = (string)dr["Remark"];
            }
            catch
            {
            }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch
            {
            }
            try
            {
                // Parsed back from default ToString text, so sub-second precision is lost.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch
            {
            }

            // From here on, columns are optional: ContainsKey skips absent ones, so a table
            // without these columns still loads. A present DBNull turns into an empty string
            // through ToString rather than null.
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
            if (dr.ContainsKey("SuperLeader"))
            {
                this.SuperLeader = dr["SuperLeader"].ToString();
            }
            // A missing OrgType gives 0. One that is present but null or DBNull also gives 0.
            this.OrgType = dr.ContainsKey("OrgType") && dr["OrgType"] != null && dr["OrgType"] != DBNull.Value ? Convert.ToInt32(dr["OrgType"].ToString()) : 0;
            if (dr.ContainsKey("CheckAttendance"))
            {
                // Only "1" or "true" in any letter case count as true, so a bool column's
                // "True" matches.
                bool checkAttendance = dr["CheckAttendance"].ToString() == "1" || string.Equals(dr["CheckAttendance"].ToString(), "true", StringComparison.OrdinalIgnoreCase);
                this.CheckAttendance = checkAttendance;
            }
            if (dr.ContainsKey("IsSubsidy"))
            {
                // Matches the same way as CheckAttendance: "1" or "true" in any letter case, so a
                // boxed bool true reads as true.
                bool isSubsidy = dr["IsSubsidy"].ToString() == "1" || string.Equals(dr["IsSubsidy"].ToString(), "true", StringComparison.OrdinalIgnoreCase);
                this.IsSubsidy = isSubsidy;
            }
        }
        #endregion

        /// <summary>
        /// 部门ID 
        /// </summary>
        public virtual int DeptID
        {
            set { _deptid = value; }
            get { return _deptid; }
        }
        /// <summary>
        /// 部门名称
        /// </summary>
        public virtual string DeptName
        {
            set { _deptname = value; }
            get { return _deptname; }
        }
        /// <summary>
        /// 上级部门ID
        /// </summary>
        public virtual int PDeptID
        {
            set { _pdeptid = value; }
            get { return _pdeptid; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }

        /// <summary>
        /// 最近修改人
        /// </summary>
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        /// <summary>
        /// 最近修改时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }

        /// <summary>
        /// 第三方部门Id
        /// </summary>
        public virtual string ThirdpartyId { get; set; }
        /// <summary>
        /// 第三方数据源Id
        /// </summary>
        public virtual string ThirdpartyDataId { get; set; }
        /// <summary>
        /// 第三方部门父Id
        /// </summary>
        public virtual string ThirdpartyPID { get; set; }
        /// <summary>
        /// 直属领导
        /// </summary>
        public virtual string ThisLeader { get; set; }
        /// <summary>
        /// 上级领导
        /// </summary>
        public virtual string SuperLeader { get; set; }

        /// <summary>
        /// ConvertEntity sets this to 0 whenever it runs without a usable OrgType, even if a value
        /// was assigned before. Text that is not an int, such as "A", throws FormatException.
        /// </summary>
        public int OrgType { get; set; }

        /// <summary>
        /// Left unchanged when the CheckAttendance column is absent. A DBNull value gives an empty
        /// string, which reads as false.
        /// </summary>
        public bool CheckAttendance { get; set; }

        /// <summary>
        /// 是否补助
        /// </summary>
        public bool IsSubsidy { get; set; }
        #endregion Model
    }
}

/*
 * Represents one operator account row, with login details, audit IDs and times, permission flags
 * and email settings, loaded through a Hashtable keyed by column name. The reader constructor and
 * GetList copy each row's columns into a Hashtable and pass it to ConvertEntity. Most columns are
 * read in their own try with an empty catch, so a bad value just leaves its field unchanged. The
 * last four settings are handled differently: AcceptEmail and QueryAuthority are read without a
 * guard, so a source lacking either column makes ConvertEntity, and with it the constructor,
 * throw.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
#endregion


namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class VW_Operator
    {
        #region Fields
        private string _userno;
        private int _operid;
        private string _operno;
        private string _opername;
        private string _psw;
        private int _status;
        private int _loginroleid;
        private DateTime _operdatetime;
        private int _langid;
        private int _loginmode;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private string _cardid;
        private int _logincount;
        private DateTime _lastlogintime;
        private string _lastloginip;
        private string _fullname;
        /// <summary>
        /// Booleans here are parsed from text by Convert.ToBoolean, so only "True" or "False" in
        /// any case succeed; a numeric 1 becomes "1", fails, and leaves false.
        /// </summary>
        private bool _isenable;
        private bool _checkSelfCharge;
        private int _OperMaxOpenCard;
        private bool _OnlySelfOperateCard;
        private int _AQReportScope;
        private int _AQReportDeptID;
        /// <summary>
        /// An int rather than a bool, and the only guarded field whose read failure is handled by
        /// explicitly setting 0.
        /// </summary>
        private int _CannotQueryRedList;
        private bool _notAllowViewVip;
        #endregion

        #region Constructors
        /// <summary>
        /// Unlike ConvertEntity, this leaves EmailAddress and SignKey null rather than "".
        /// </summary>
        public VW_Operator() { }

        public VW_Operator(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies the current row; duplicate column names make Hashtable.Add throw out of the
        /// constructor.
        /// </summary>
        public VW_Operator(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int loop = 0; loop < dr.FieldCount; loop++)
            {
                ht.Add(dr.GetName(loop), dr[loop]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// One entity per row, in row order; the table must contain AcceptEmail and QueryAuthority
        /// columns, or the first row throws and no list is returned.
        /// </summary>
        public static IList<VW_Operator> GetList(DataTable dt)
        {
            IList<VW_Operator> list = new List<VW_Operator>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new VW_Operator(ht));
            }
            return list;
        }
        /// <summary>
        /// Public so an instance can be reloaded. Guarded fields keep their old values on failure,
        /// CannotQueryRedList resets to 0, and QueryAuthority keeps its old text for DBNull or any
        /// code other than 0, 1 or 2.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // A missing key gives null without throwing; DBNull fails the cast and keeps the
                // previous value.
                _userno = (string)dr["UserNo"];
            }
            catch { }
            try
            {
                _operid = Convert.ToInt32(dr["OperID"].ToString());
            }
            catch { }
            try
            {
                _operno = (string)dr["OperNo"];
            }
            catch { }
            try
            {
                _opername = (string)dr["OperName"];
            }
            catch { }
            try
            {
                _psw = (string)dr["Psw"];
            }
            catch { }
            try
            {
                _status = Convert.ToInt32(dr["Status"].ToString());
            }
            catch { }
            try
            {
                _loginroleid = Convert.ToInt32(dr["LoginRoleID"].ToString());
            }
            catch { }
            try
            {
                // Dates round-trip through current-culture text, which drops milliseconds; DBNull
                // becomes "" and fails to parse.
                _operdatetime = Convert.ToDateTime(dr["OperDateTime"].ToString());
            }
            catch { }
            try
            {
                _langid = Convert.ToInt32(dr["LangID"].ToString());
            }
            catch { }
            try
            {
                _loginmode = Convert.ToInt32(dr["LoginMode"].ToString());
            }
            catch { }
            try
            {
                _remark = (string)dr["Remark"];
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
            try
            {
                _cardid = (string)dr["CardID"];
            }
            catch { }
            try
            {
                _logincount = Convert.ToInt32(dr["LoginCount"].ToString());
            }
            catch { }
            try
            {
                _lastlogintime = Convert.ToDateTime(dr["LastLoginTime"].ToString());
            }
            catch { }
            try
            {
                _lastloginip = (string)dr["LastLoginIP"];
            }
            catch { }
            try
            {
                _fullname = (string)dr["FullName"];
            }
            catch { }
            try
            {
                // A bit column arrives as a boxed bool whose text is "True" or "False", which
                // parses; DBNull gives "" and leaves the field unchanged.
                _isenable = Convert.ToBoolean(dr["IsEnable"].ToString());
            }
            catch { }
            try
            {
                _checkSelfCharge = Convert.ToBoolean(dr["CheckSelfCharge"].ToString());
            }
            catch { }
            try
            {
                _notAllowViewVip = Convert.ToBoolean(dr["NotAllowViewVip"].ToString());
            }
            catch { }

            try
            {
                _OperMaxOpenCard = Convert.ToInt32(dr["OperMaxOpenCard"].ToString());
            }
            catch { }

            try
            {
                _OnlySelfOperateCard = Convert.ToBoolean(dr["OnlySelfOperateCard"].ToString());
            }
            catch { }

            try
            {
                _AQReportScope = Convert.ToInt32(dr["AQReportScope"].ToString());
            }
            catch { }

            try
            {
                _AQReportDeptID = Convert.ToInt32(dr["AQReportDeptID"].ToString());
            }
            catch { }

            try
            {
                // When the value is missing or unparsable the catch sets 0 explicitly, so a reused
                // instance does not keep an earlier setting here.
                _CannotQueryRedList = Convert.ToInt32(dr["CannotQueryRedList"].ToString());
            }
            catch
            {
                _CannotQueryRedList = 0;
            }

            // Unguarded: DBNull maps to null and a boxed bool parses, but a missing key
            // (null.ToString) or text like "1" throws out of ConvertEntity.
            if (dr["AcceptEmail"] is System.DBNull)
            {
                AcceptEmail = null;
            }
            else
            {
                AcceptEmail = Convert.ToBoolean(dr["AcceptEmail"].ToString());
            }

            // DBNull maps to ""; a missing key also yields "", because Convert.ToString returns an
            // empty string for null.
            EmailAddress = dr["EmailAddress"] is System.DBNull ? "" : Convert.ToString(dr["EmailAddress"]);
            SignKey = dr["SignKey"] is System.DBNull ? "" : Convert.ToString(dr["SignKey"]);

            // Compares by reference against the single DBNull instance. The value's text is
            // matched exactly, so the int 2 gives "2" and matches, while "02" or a code outside 0
            // to 2 matches no case and leaves QueryAuthority as it was.
            if (System.DBNull.Value != dr["QueryAuthority"])
            {
                // Maps codes 0, 1 and 2 to display text for querying A-marked, B-marked, or both
                // A- and B-marked data.
                switch (dr["QueryAuthority"].ToString())
                {
                    case "0":
                        QueryAuthority = "查询A标记数据";
                        break;
                    case "1":
                        QueryAuthority = "查询B标记数据";
                        break;
                    case "2":
                        QueryAuthority = "查询A和B标记数据";
                        break;
                }
            }
        }

        #endregion

        #region Public Properties

        public virtual string UserNo
        {
            get { return _userno; }
            set { _userno = value; }
        }

        public virtual int OperID
        {
            get { return _operid; }
            set { _operid = value; }
        }

        public virtual string OperNo
        {
            get { return _operno; }
            set { _operno = value; }
        }

        public virtual string OperName
        {
            get { return _opername; }
            set { _opername = value; }
        }

        public virtual string Psw
        {
            get { return _psw; }
            set { _psw = value; }
        }

        public virtual int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public virtual int LoginRoleID
        {
            get { return _loginroleid; }
            set { _loginroleid = value; }
        }

        public virtual DateTime OperDateTime
        {
            get { return _operdatetime; }
            set { _operdatetime = value; }
        }

        public virtual int LangID
        {
            get { return _langid; }
            set { _langid = value; }
        }

        public virtual int LoginMode
        {
            get { return _loginmode; }
            set { _loginmode = value; }
        }

        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        public virtual string CardID
        {
            get { return _cardid; }
            set { _cardid = value; }
        }

        public virtual int LoginCount
        {
            get { return _logincount; }
            set { _logincount = value; }
        }

        public virtual DateTime LastLoginTime
        {
            get { return _lastlogintime; }
            set { _lastlogintime = value; }
        }

        public virtual string LastLoginIP
        {
            get { return _lastloginip; }
            set { _lastloginip = value; }
        }

        public virtual string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }

        public virtual bool IsEnable
        {
            get { return _isenable; }
            set { _isenable = value; }
        }

        /// <summary>
        /// Reads false both when the row said false and when its column could not be parsed.
        /// </summary>
        public virtual bool CheckSelfCharge
        {
            get { return _checkSelfCharge; }
            set { _checkSelfCharge = value; }
        }

        public virtual int OperMaxOpenCard
        {
            get { return _OperMaxOpenCard; }
            set { _OperMaxOpenCard = value; }
        }

        public virtual bool OnlySelfOperateCard
        {
            get { return _OnlySelfOperateCard; }
            set { _OnlySelfOperateCard = value; }
        }

        public virtual int AQReportScope
        {
            get { return _AQReportScope; }
            set { _AQReportScope = value; }
        }

        public virtual int AQReportDeptID
        {
            get { return _AQReportDeptID; }
            set { _AQReportDeptID = value; }
        }

        public virtual int CannotQueryRedList
        {
            get { return _CannotQueryRedList; }
            set { _CannotQueryRedList = value; }
        }
        public virtual bool NotAllowViewVip
        {
            get { return _notAllowViewVip; }
            set { _notAllowViewVip = value; }
        }

        /// <summary>
        /// Nullable so a database null stays distinguishable from false.
        /// </summary>
        public bool? AcceptEmail { get; set; }

        public string EmailAddress { get; set; }

        /// <summary>
        /// Holds the display text chosen from the QueryAuthority code, not the code itself.
        /// </summary>
        public string QueryAuthority { get; set; }

        /// <summary>
        /// Set to "" by ConvertEntity when the column is DBNull or absent; null only on an instance
        /// from the parameterless constructor that was never loaded.
        /// </summary>
        public string SignKey { get; set; }

        #endregion
    }
}

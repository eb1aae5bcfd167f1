/*
 * Holds one operation-log record as a serializable object and fills it by column name from either
 * a data reader positioned on a row or a DataRow. Both constructors run the same eleven guarded
 * reads, each independent of the others. A column that is absent, null in the database or of
 * another type leaves just that field at its default while the rest still load. The properties
 * only expose the fields for reading and writing.
 */
#region
using System;

using System.Data;
#endregion


namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Sys_OperLog
    {
        #region Fields
        /// <summary>
        /// Defaults matter here: any column a constructor cannot read leaves its field at 0, null
        /// or DateTime.MinValue, and nothing records that the read failed.
        /// </summary>
        private int _autoid;
        private int _operid;
        private DateTime _operdatetime;
        private string _workstationno;
        private string _logid1;
        private int _logid2;
        private int _logid3;
        private string _description;
        private int _operresult;
        private int _errorid;
        private string _errordesc;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every field at its default; callers set the properties themselves.
        /// </summary>
        public Sys_OperLog() {}

        /// <summary>
        /// Reads the reader's current row, so the caller must already have advanced it with Read.
        /// Each cast is an unboxing or reference cast that needs the exact stored type: a DBNull
        /// value, or a smallint column boxed as Int16, throws on the (int) cast, the empty catch
        /// swallows it, and the field stays 0.
        /// </summary>
        public Sys_OperLog(IDataReader dr)
        {
            try
            {
                _autoid = (int)dr["AutoID"];
            }
            catch {}
            try
            {
                _operid = (int)dr["OperID"];
            }
            catch {}
            try
            {
                _operdatetime = (DateTime)dr["OperDateTime"];
            }
            catch {}
            try
            {
                _workstationno = (string)dr["WorkStationNo"];
            }
            catch {}
            try
            {
                _logid1 = (string)dr["LogID1"];
            }
            catch {}
            try
            {
                _logid2 = (int)dr["LogID2"];
            }
            catch {}
            try
            {
                _logid3 = (int)dr["LogID3"];
            }
            catch {}
            try
            {
                _description = (string)dr["Description"];
            }
            catch {}
            try
            {
                _operresult = (int)dr["OperResult"];
            }
            catch {}
            try
            {
                _errorid = (int)dr["ErrorID"];
            }
            catch {}
            try
            {
                _errordesc = (string)dr["ErrorDesc"];
            }
            catch {}
        }

        /// <summary>
        /// Same mapping as the reader constructor but for a DataRow; a column name the table lacks
        /// makes the indexer throw, and that is swallowed per field too.
        /// </summary>
        public Sys_OperLog(DataRow dr)
        {
            try
            {
                _autoid = (int)dr["AutoID"];
            }
            catch {}
            try
            {
                _operid = (int)dr["OperID"];
            }
            catch {}
            try
            {
                _operdatetime = (DateTime)dr["OperDateTime"];
            }
            catch {}
            try
            {
                _workstationno = (string)dr["WorkStationNo"];
            }
            catch {}
            try
            {
                _logid1 = (string)dr["LogID1"];
            }
            catch {}
            try
            {
                _logid2 = (int)dr["LogID2"];
            }
            catch {}
            try
            {
                _logid3 = (int)dr["LogID3"];
            }
            catch {}
            try
            {
                _description = (string)dr["Description"];
            }
            catch {}
            try
            {
                _operresult = (int)dr["OperResult"];
            }
            catch {}
            try
            {
                _errorid = (int)dr["ErrorID"];
            }
            catch {}
            try
            {
                _errordesc = (string)dr["ErrorDesc"];
            }
            catch {}
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Properties are virtual so a subclass can override them; they do no validation, so any
        /// value set is kept as is.
        /// </summary>
        public virtual int AutoID
        {
            get {return _autoid;}
            set {_autoid=value;}
        }

        public virtual int OperID
        {
            get {return _operid;}
            set {_operid=value;}
        }

        public virtual DateTime OperDateTime
        {
            get {return _operdatetime;}
            set {_operdatetime=value;}
        }

        public virtual string WorkStationNo
        {
            get {return _workstationno;}
            set {_workstationno=value;}
        }

        public virtual string LogID1
        {
            get {return _logid1;}
            set {_logid1=value;}
        }

        public virtual int LogID2
        {
            get {return _logid2;}
            set {_logid2=value;}
        }

        public virtual int LogID3
        {
            get {return _logid3;}
            set {_logid3=value;}
        }

        public virtual string Description
        {
            get {return _description;}
            set {_description=value;}
        }

        public virtual int OperResult
        {
            get {return _operresult;}
            set {_operresult=value;}
        }

        public virtual int ErrorID
        {
            get {return _errorid;}
            set {_errorid=value;}
        }

        public virtual string ErrorDesc
        {
            get {return _errordesc;}
            set {_errordesc=value;}
        }
        #endregion
    }
}

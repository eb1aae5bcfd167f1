/*
 * Holds one audio order row as a serializable object of string, integer, DateTime and bool fields,
 * each exposed through a virtual property. Data takes the same route as the other entities here:
 * the IDataReader and DataTable paths each build a Hashtable keyed by column name and pass it to
 * ConvertEntity. ConvertEntity never lets a bad or absent value throw. It skips that column, so on
 * a new object 0, null, false and DateTime.MinValue may mean "not read" rather than a stored
 * value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Pub_AudioOrder
    /// </summary>
    [Serializable]
    public class Pub_AudioOrder
    {
        private string _audiono;
        private DateTime _applydate;
        private DateTime _usefuldate;
        private DateTime _invalidate;
        private string _applycomp;
        private string _applyperson;
        private string _telphone;
        private string _applycausation;
        private string _certificatetype;
        private string _certificateno;
        private string _plateno;
        private string _cardid;
        private int _linktype;
        private string _checkpressno;
        /// <summary>
        /// The bool fields start as false, and a value that fails Convert.ToBoolean leaves them at
        /// false, so false alone does not show the column was read.
        /// </summary>
        private bool _checkpass;
        private string _remark;
        private int _incheckcode;
        private string _incheckremark;
        private int _outcheckcode;
        private string _outcheckremark;
        private string _incontrolno;
        /// <summary>
        /// The entry and exit times are not nullable, so a database null for either reads back as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _indatetime;
        private string _outcontrolno;
        private DateTime _outdatetime;
        private string _inopername;
        private string _outopername;
        private bool _orderclose;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private string _driver;
        private string _destination;
        private bool _sendhrsms;
        private int _autoid;

        public Pub_AudioOrder()
        {
        }

        /// <summary>
        /// Any Hashtable works as long as its keys are spelled as ConvertEntity expects. Extra keys
        /// are ignored, and absent keys leave integer, bool and date fields at their defaults.
        /// </summary>
        public Pub_AudioOrder(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies only the reader's current row, so Read must already have returned true. A result
        /// with two columns of the same name makes Hashtable.Add throw ArgumentException.
        /// </summary>
        public Pub_AudioOrder(IDataReader dr)
        {
            Hashtable dr2 = new Hashtable();
            for (int n = 0; n < dr.FieldCount; n++)
            {
                dr2.Add(dr.GetName(n), dr[n]);
            }
            ConvertEntity(dr2);
        }
        /// <summary>
        /// Makes one object per row, in row order, each from its own Hashtable. A table with no
        /// rows gives an empty list.
        /// </summary>
        public static IList<Pub_AudioOrder> GetList(DataTable dt)
        {
            IList<Pub_AudioOrder> md = new List<Pub_AudioOrder>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                md.Add(new Pub_AudioOrder(dr));
            }
            return md;
        }
        /// <summary>
        /// ConvertEntity is public, so it can be called again on an existing object. In that case,
        /// integer, bool and date columns that cannot be read keep their earlier values.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // The string fields use a direct cast. A missing key sets the field to null, while
            // DBNull throws InvalidCastException, which is caught, and the previous value stays.
            try { _audiono = (String)dr["AudioNo"]; }
            catch { }
            // Each date is turned into text and parsed back in the current culture, and the
            // default format drops fractional seconds. For example, 09:00:00.500 becomes 09:00:00.
            try { _applydate = Convert.ToDateTime(dr["ApplyDate"].ToString()); }
            catch { }
            try { _usefuldate = Convert.ToDateTime(dr["UsefulDate"].ToString()); }
            catch { }
            // The key is looked up as "InvaliDate". Because Hashtable keys are case-sensitive, a
            // column named in any other way or case is not found and the field stays
            // DateTime.MinValue.
            try { _invalidate = Convert.ToDateTime(dr["InvaliDate"].ToString()); }
            catch { }
            try { _applycomp = (String)dr["ApplyComp"]; }
            catch { }
            try { _applyperson = (String)dr["ApplyPerson"]; }
            catch { }
            try { _telphone = (String)dr["Telphone"]; }
            catch { }
            try { _applycausation = (String)dr["ApplyCausation"]; }
            catch { }
            try { _certificatetype = (String)dr["CertificateType"]; }
            catch { }
            try { _certificateno = (String)dr["CertificateNo"]; }
            catch { }
            try { _plateno = (String)dr["PlateNo"]; }
            catch { }
            // The key is "CardId" with a lower-case d. A column named "CardID" would not match,
            // and the field would be set to null.
            try { _cardid = (String)dr["CardId"]; }
            catch { }
            // An integer column holding 3 becomes "3" and then 3. A DBNull becomes "", which
            // fails, so LinkType stays 0.
            try { _linktype = Convert.ToInt32(dr["LinkType"].ToString()); }
            catch { }
            try { _checkpressno = (String)dr["CheckPressNo"]; }
            catch { }
            // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case and
            // outer spaces. A bit column arrives as a bool and round-trips, but an integer 1
            // becomes "1", throws FormatException and leaves CheckPass false.
            try { _checkpass = Convert.ToBoolean(dr["CheckPass"].ToString()); }
            catch { }
            try { _remark = (String)dr["Remark"]; }
            catch { }
            try { _incheckcode = Convert.ToInt32(dr["InCheckCode"].ToString()); }
            catch { }
            try { _incheckremark = (String)dr["InCheckRemark"]; }
            catch { }
            try { _outcheckcode = Convert.ToInt32(dr["OutCheckCode"].ToString()); }
            catch { }
            try { _outcheckremark = (String)dr["OutCheckRemark"]; }
            catch { }
            try { _incontrolno = (String)dr["InControlNo"]; }
            catch { }
            try { _indatetime = Convert.ToDateTime(dr["InDateTime"].ToString()); }
            catch { }
            try { _outcontrolno = (String)dr["OutControlNo"]; }
            catch { }
            try { _outdatetime = Convert.ToDateTime(dr["OutDateTime"].ToString()); }
            catch { }
            try { _inopername = (String)dr["InOperName"]; }
            catch { }
            try { _outopername = (String)dr["OutOperName"]; }
            catch { }
            // Same rule as CheckPass: only text "True" or "False" sets OrderClose, and anything
            // else keeps its current value.
            try { _orderclose = Convert.ToBoolean(dr["OrderClose"].ToString()); }
            catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
            try { _driver = (String)dr["Driver"]; }
            catch { }
            try { _destination = (String)dr["Destination"]; }
            catch { }
            // SendHRSms follows the same Convert.ToBoolean rule, so a numeric column leaves it
            // false on a new object.
            try { _sendhrsms = Convert.ToBoolean(dr["SendHRSms"].ToString()); }
            catch { }
            // The reads do not depend on one another, so their order here does not change the
            // result.
            try { _autoid = Convert.ToInt32(dr["AutoId"].ToString()); }
            catch { }
        }

        /// <summary>
        /// The properties pass values straight to the fields with no checks, so a setter accepts
        /// any value. An empty AudioNo or a reversed pair of dates is stored as given.
        /// </summary>
        public virtual string AudioNo
        {
            get { return _audiono; }
            set { _audiono = value; }
        }
        public virtual DateTime ApplyDate
        {
            get { return _applydate; }
            set { _applydate = value; }
        }
        public virtual DateTime UsefulDate
        {
            get { return _usefuldate; }
            set { _usefuldate = value; }
        }
        public virtual DateTime InvaliDate
        {
            get { return _invalidate; }
            set { _invalidate = value; }
        }
        public virtual string ApplyComp
        {
            get { return _applycomp; }
            set { _applycomp = value; }
        }
        public virtual string ApplyPerson
        {
            get { return _applyperson; }
            set { _applyperson = value; }
        }
        public virtual string Telphone
        {
            get { return _telphone; }
            set { _telphone = value; }
        }
        public virtual string ApplyCausation
        {
            get { return _applycausation; }
            set { _applycausation = value; }
        }
        public virtual string CertificateType
        {
            get { return _certificatetype; }
            set { _certificatetype = value; }
        }
        public virtual string CertificateNo
        {
            get { return _certificateno; }
            set { _certificateno = value; }
        }
        public virtual string PlateNo
        {
            get { return _plateno; }
            set { _plateno = value; }
        }
        public virtual string CardId
        {
            get { return _cardid; }
            set { _cardid = value; }
        }
        public virtual int LinkType
        {
            get { return _linktype; }
            set { _linktype = value; }
        }
        public virtual string CheckPressNo
        {
            get { return _checkpressno; }
            set { _checkpressno = value; }
        }
        public virtual bool CheckPass
        {
            get { return _checkpass; }
            set { _checkpass = value; }
        }
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public virtual int InCheckCode
        {
            get { return _incheckcode; }
            set { _incheckcode = value; }
        }
        public virtual string InCheckRemark
        {
            get { return _incheckremark; }
            set { _incheckremark = value; }
        }
        public virtual int OutCheckCode
        {
            get { return _outcheckcode; }
            set { _outcheckcode = value; }
        }
        public virtual string OutCheckRemark
        {
            get { return _outcheckremark; }
            set { _outcheckremark = value; }
        }
        public virtual string InControlNo
        {
            get { return _incontrolno; }
            set { _incontrolno = value; }
        }
        public virtual DateTime InDateTime
        {
            get { return _indatetime; }
            set { _indatetime = value; }
        }
        public virtual string OutControlNo
        {
            get { return _outcontrolno; }
            set { _outcontrolno = value; }
        }
        public virtual DateTime OutDateTime
        {
            get { return _outdatetime; }
            set { _outdatetime = value; }
        }
        public virtual string InOperName
        {
            get { return _inopername; }
            set { _inopername = value; }
        }
        public virtual string OutOperName
        {
            get { return _outopername; }
            set { _outopername = value; }
        }
        public virtual bool OrderClose
        {
            get { return _orderclose; }
            set { _orderclose = value; }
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
        public virtual string Driver
        {
            get { return _driver; }
            set { _driver = value; }
        }
        public virtual string Destination
        {
            get { return _destination; }
            set { _destination = value; }
        }
        public virtual bool SendHRSms
        {
            get { return _sendhrsms; }
            set { _sendhrsms = value; }
        }
        public virtual int AutoId
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
    }

}

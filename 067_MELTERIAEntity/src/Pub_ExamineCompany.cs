/*
 * Maps one company row, given as a Hashtable, an IDataReader or each row of a DataTable, onto a
 * serializable object. Every path ends in ConvertEntity. ConvertEntity reads text columns through
 * ToString, so a value of any type is kept as text and a DBNull becomes an empty string. The
 * integer columns are parsed from that text. Each read is wrapped in its own try/catch, so a
 * missing key or a bad value leaves only that field unset. RoomIDS is not filled from any column;
 * only its setter assigns it.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    [Serializable]
    public class Pub_ExamineCompany
    {
        public Pub_ExamineCompany()
        { }
        #region Model
        public Pub_ExamineCompany(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// 创建实体类对象  
        /// </summary>
        public Pub_ExamineCompany(IDataReader dr)
        {
            // Hashtable.Add throws if the reader returns two columns with the same name, so such a
            // result set fails before any conversion.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        #region DataTable转换成List
        /// <summary>
        /// Builds one entity per row in row order; an empty table returns an empty list.
        /// </summary>
        public static IList<Pub_ExamineCompany> GetList(DataTable dt)
        {
            IList<Pub_ExamineCompany> list = new List<Pub_ExamineCompany>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable drtable = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    drtable.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Pub_ExamineCompany(drtable));
            }
            return list;

        }
        #endregion
        /// <summary>
        /// 从创建的对象进行转换
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // A value that does not fit in Int32, such as a large long, throws OverflowException
            // here and is swallowed, so AutoID stays 0.
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            // A missing key returns null, and calling ToString on it throws, so the field stays
            // null. A DBNull instead gives an empty string.
            try { _fullname = dr["FullName"].ToString(); }
            catch { }
            // A DBNull RoomID prints as an empty string, fails to parse and leaves RoomID at 0,
            // the same value as a real 0.
            try { _roomid = Convert.ToInt32(dr["RoomID"].ToString()); }
            catch { }
            try { _abbrcode = dr["AbbrCode"].ToString(); }
            catch { }
            try { _contactperson = dr["ContactPerson"].ToString(); }
            catch { }
            try { _fullname = dr["FullName"].ToString(); }
            catch { }
            try { _phoneno = dr["PhoneNo"].ToString(); }
            catch { }
            try { _ecotype = dr["EcoType"].ToString(); }
            catch { }
            // Kept as text in whatever form the column value prints, for example a decimal 100.50
            // becomes "100.50".
            try { _registeredmoney = dr["RegisteredMoney"].ToString(); }
            catch { }
            try { _registeredcounty = dr["RegisteredCounty"].ToString(); }
            catch { }
            try { _legalrepresentative = dr["LegalRepresentative"].ToString(); }
            catch { }
            try { _companyowner = dr["CompanyOwner"].ToString(); }
            catch { }
            try { _insway = dr["Insway"].ToString(); }
            catch { }
            try { _tradetype = dr["TradeType"].ToString(); }
            catch { }
            try { _unitnumber = dr["UnitNumber"].ToString(); }
            catch { }
            try { _companylicence = dr["CompanyLicence"].ToString(); }
            catch { }
            try { _otherid = dr["OtherID"].ToString(); }
            catch { }
        }
        #endregion

        #region 属性
        private int _autoid;
        private string _fullname;
        private int _roomid;
        /// <summary>
        /// No column feeds this field in ConvertEntity; it is set only through the RoomIDS
        /// property.
        /// </summary>
        private string _roomids;
        private string _abbrcode;
        private string _contactperson;
        private string _phoneno;
        private string _ecotype;
        private string _registeredmoney;
        private string _registeredcounty;
        private string _legalrepresentative;
        private string _companyowner;
        private string _insway;
        private string _tradetype;
        private string _unitnumber;
        private string _companylicence;
        private string _otherid;
        /// <summary>
        /// Only this property and the next three are virtual; the remaining properties cannot be
        /// overridden in a subclass.
        /// </summary>
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public virtual string FullName
        {
            set { _fullname = value; }
            get { return _fullname; }
        }
        public virtual int RoomID
        {
            set { _roomid = value; }
            get { return _roomid; }
        }
        public virtual string RoomIDS
        {
            set { _roomids = value; }
            get { return _roomids; }
        }
        /// <summary>
        /// Non-virtual from here to the end of the class.
        /// </summary>
        public string AbbrCode
        {
            set { _abbrcode = value; }
            get { return _abbrcode; }
        }
        public string ContactPerson
        {
            set { _contactperson = value; }
            get { return _contactperson; }
        }
        public string PhoneNo
        {
            set { _phoneno = value; }
            get { return _phoneno; }
        }
        public string EcoType
        {
            set { _ecotype = value; }
            get { return _ecotype; }
        }
        public string RegisteredMoney
        {
            set { _registeredmoney = value; }
            get { return _registeredmoney; }
        }
        public string RegisteredCounty
        {
            set { _registeredcounty = value; }
            get { return _registeredcounty; }
        }
        public string LegalRepresentative
        {
            set { _legalrepresentative = value; }
            get { return _legalrepresentative; }
        }
        public string CompanyOwner
        {
            set { _companyowner = value; }
            get { return _companyowner; }
        }
        public string Insway
        {
            set { _insway = value; }
            get { return _insway; }
        }
        public string TradeType
        {
            set { _tradetype = value; }
            get { return _tradetype; }
        }
        public string UnitNumber
        {
            set { _unitnumber = value; }
            get { return _unitnumber; }
        }
        public string CompanyLicence
        {
            set { _companylicence = value; }
            get { return _companylicence; }
        }
        public string OtherID
        {
            set { _otherid = value; }
            get { return _otherid; }
        }

        #endregion
    }
}

/*
 * Holds one VW_Park_IOMonitor row plus display-only values and builds it from a Hashtable, the
 * current IDataReader row or each DataTable row. ConvertEntity fills only the row-backed fields.
 * InOrOut and the display fields InTimeShow, UserImage, DeptShow, InOrOutShow, PicWidth and
 * PicHeight are never read from the data and must be set through their properties. Strings are
 * read with ToString and InDate and DeptID are nullable. As a result, a database null shows as an
 * empty string or null rather than as null or a default value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Drawing;


namespace PELVOTO.Entity
{
    /// <summary>
    /// VW_Park_IOMonitor
    /// </summary>
    [Serializable]
    public class VW_Park_IOMonitor
    {
        private long _autoid;
        private string _cardid;
        private int _cardmaterial;
        private string _licenseplateno;
        private string _licenseplatenocolorname;
        /// <summary>
        /// Nullable, so a missing or unparseable InDate stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _indate;
        private string _controllerno;
        private string _controllernofullname;
        private int _inorout;
        private byte[] _photo;
        private int? _deptid;
        private string _userno;
        private string _username;
        /// <summary>
        /// _InTimeShow starts as an empty string, while the other display fields start as null or
        /// 0.
        /// </summary>
        private string _InTimeShow = "";
        private Image _UserImage;
        private string _DeptShow;
        private string _InOrOutShow;
        private int _PicWidth;
        private int _PicHeight;


        public VW_Park_IOMonitor()
        {
        }

        public VW_Park_IOMonitor(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies only the reader's current row. A result with duplicate column names makes
        /// Hashtable.Add throw ArgumentException.
        /// </summary>
        public VW_Park_IOMonitor(IDataReader dr)
        {
            Hashtable dr2 = new Hashtable();
            for (int n = 0; n < dr.FieldCount; n++)
            {
                dr2.Add(dr.GetName(n), dr[n]);
            }
            ConvertEntity(dr2);
        }

        public void ConvertEntity(Hashtable dr)
        {
            // AutoID is read as a 64-bit value, so it does not overflow above Int32.MaxValue. Text
            // that is not a whole number leaves it at 0.
            try { _autoid = Convert.ToInt64(dr["AutoID"].ToString()); }
            catch { }
            // Reading strings with ToString turns DBNull into "". Only an absent key leaves the
            // field null, through a caught NullReferenceException.
            try { _controllerno = dr["ControllerNo"].ToString(); }
            catch { }
            try { _cardid = dr["CardID"].ToString(); }
            catch { }
            try { _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString()); }
            catch { }
            // Photo is filled from the UserPhoto column. DBNull fails the byte[] cast and a
            // missing key yields null, so both leave Photo null.
            try { _photo = (byte[])dr["UserPhoto"]; }
            catch { }
            // DBNull becomes "", Convert.ToInt32 throws, and DeptID stays null rather than 0.
            try { _deptid = Convert.ToInt32(dr["DeptID"].ToString()); }
            catch { }
            try { _userno = dr["UserNo"].ToString(); }
            catch { }
            try { _username = dr["UserName"].ToString(); }
            catch { }
            try { _licenseplateno = dr["LicensePlateNo"].ToString(); }
            catch { }
            try { _licenseplatenocolorname = dr["LicensePlateNoColorName"].ToString(); }
            catch { }
            // The date is formatted and parsed in the current culture, which drops fractional
            // seconds. A null InDate stays null because "" fails to parse.
            try { _indate = Convert.ToDateTime(dr["InDate"].ToString()); }
            catch { }
            try { _controllernofullname = dr["ControllerNoFullName"].ToString(); }
            catch { }
        }
        /// <summary>
        /// One object per row in row order, and a table with no rows gives an empty list.
        /// </summary>
        public static IList<VW_Park_IOMonitor> GetList(DataTable dt)
        {
            IList<VW_Park_IOMonitor> md = new List<VW_Park_IOMonitor>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                md.Add(new VW_Park_IOMonitor(dr));
            }
            return md;
        }

        public long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        public string CardID
        {
            get { return _cardid; }
            set { _cardid = value; }
        }
        public int CardMaterial
        {
            get { return _cardmaterial; }
            set { _cardmaterial = value; }
        }
        public string LicensePlateNo
        {
            get { return _licenseplateno; }
            set { _licenseplateno = value; }
        }
        public string LicensePlateNoColorName
        {
            get { return _licenseplatenocolorname; }
            set { _licenseplatenocolorname = value; }
        }
        public DateTime? InDate
        {
            get { return _indate; }
            set { _indate = value; }
        }
        public string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }
        public string ControllerNoFullName
        {
            get { return _controllernofullname; }
            set { _controllernofullname = value; }
        }
        /// <summary>
        /// Not set by ConvertEntity, so it stays 0 until assigned through this property.
        /// </summary>
        public int InOrOut
        {
            get { return _inorout; }
            set { _inorout = value; }
        }
        /// <summary>
        /// Holds the raw bytes from UserPhoto. UserImage is separate and is not built from these
        /// bytes here.
        /// </summary>
        public byte[] Photo
        {
            get { return _photo; }
            set { _photo = value; }
        }
        public int? DeptID
        {
            get { return _deptid; }
            set { _deptid = value; }
        }
        public string UserNo
        {
            get { return _userno; }
            set { _userno = value; }
        }
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }
        public string InTimeShow
        {
            get { return _InTimeShow; }
            set { _InTimeShow = value; }
        }
        public Image UserImage
        {
            get { return _UserImage; }
            set { _UserImage = value; }
        }
        public string DeptShow
        {
            get { return _DeptShow; }
            set { _DeptShow = value; }
        }
        public string InOrOutShow
        {
            get { return _InOrOutShow; }
            set { _InOrOutShow = value; }
        }
        public int PicWidth
        {
            get { return _PicWidth; }
            set { _PicWidth = value; }
        }
        public int PicHeight
        {
            get { return _PicHeight; }
            set { _PicHeight = value; }
        }
    }
}

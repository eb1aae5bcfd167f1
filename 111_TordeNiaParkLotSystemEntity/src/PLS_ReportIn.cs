/*
 * Holds one entry-report row, built from an IDataReader or a DataRow. Besides copying columns,
 * both constructors derive three values: a display text for the entry time, a stay duration
 * measured against a nowdate column from the same row, and a position text. Several strings come
 * through ToString, so DBNull becomes an empty string rather than null.
 */
using System;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    public class PLS_ReportIn
    {
        #region Member Variables

        private string _parklotname;
        private DateTime _indate;
        private string _indateshow;
        /// <summary>
        /// Public field as well as the backing store of IndateStay; both give the same value.
        /// </summary>
        public string _indatestay;
        private string _postion;
        private string _areaname;
        private string _plateno;
        /// <summary>
        /// AutoID is never filled by either constructor and stays 0 unless set.
        /// </summary>
        private int _autoid;
        private string _LicensePlateNo;
        private string _ImgDataPath;
        private string _ParkLotNo;
        #endregion

        #region Constructors

        public PLS_ReportIn() { }

        public PLS_ReportIn(IDataReader dr)
        {
            try
            {
                _parklotname = (string)dr["ParkLotName"];
            }
            catch { }
            _indatestay = "";
            try
            {
                // In this constructor a missing or null InDate is tolerated. The field stays
                // DateTime.MinValue, and the stay below is then measured from that value.
                _indate = (DateTime)dr["InDate"];
            }
            catch { }
            _indateshow = _indate.ToString();
            // nowdate is required in both constructors and is read from the row itself rather than
            // the local clock.
            DateTime nowdate = Convert.ToDateTime(dr["nowdate"].ToString());
            TimeSpan diff = nowdate - _indate;
            _indatestay = diff.ToString();

            // TimeSpan.ToString writes a days part only when it is nonzero, so this pads it to a
            // fixed shape. 02:30:00 has no dot, splits into one part and becomes "0.02:30:00",
            // while 1.02:30:00 splits into two parts and is kept as is.
            string[] spdiff = _indatestay.Split('.');
            if (spdiff.Length < 2)
            {
                _indatestay = "0." + _indatestay;
            }
            // Joins the two names with an arrow: FullName "B1" and MapName "East" give "B1->East".
            // Both columns are required here.
            _postion = dr["FullName"].ToString() + "->" + dr["MapName"].ToString();
            try
            {
                _areaname = (string)dr["AreaName"];
            }
            catch { }
            _plateno = dr["PlateNo"].ToString();
            try
            {
                _LicensePlateNo = dr["LicensePlateNo"].ToString();
            }
            catch { }
            try
            {
                _ImgDataPath = dr["ImgDataPath"].ToString();
            }
            catch { }
            try
            {
                _ParkLotNo = dr["ParkLotNo"].ToString();
            }
            catch { }
        }

        public PLS_ReportIn(DataRow dr)
        {
            try
            {
                _parklotname = (string)dr["ParkLotName"];
            }
            catch { }

            _indatestay = "";
            // Unlike the reader constructor, InDate is required here. The stay text is also not
            // padded with a zero days part, so a stay under a day reads like "02:30:00".
            _indate = (DateTime)dr["InDate"];
            _indateshow = _indate.ToString();
            DateTime nowdate = Convert.ToDateTime(dr["nowdate"].ToString());
            TimeSpan diff = nowdate - _indate;
            _indatestay = diff.ToString();
            _postion = dr["FullName"].ToString() + "->" + dr["MapName"].ToString();
            try
            {
                _areaname = (string)dr["AreaName"];
            }
            catch { }
            _plateno = dr["PlateNo"].ToString();
            try
            {
                _LicensePlateNo = dr["LicensePlateNo"].ToString();
            }
            catch { }
            try
            {
                _ImgDataPath = dr["ImgDataPath"].ToString();
            }
            catch { }
            try
            {
                _ParkLotNo = dr["ParkLotNo"].ToString();
            }
            catch { }
        }

        #endregion

        #region Properties

        public virtual string ParkLotName
        {
            get { return _parklotname; }
            set { _parklotname = value; }
        }

        public virtual DateTime InDate
        {
            get { return _indate; }
            set { _indate = value; }
        }

        public string IndateShow
        {
            get { return _indateshow; }
            set { _indateshow = value; }
        }

        public string IndateStay
        {
            get { return _indatestay; }
            set { _indatestay = value; }
        }

        public virtual string Postion
        {
            get { return _postion; }
            set { _postion = value; }
        }

        public virtual string AreaName
        {
            get { return _areaname; }
            set { _areaname = value; }
        }

        public virtual string PlateNo
        {
            get { return _plateno; }
            set { _plateno = value; }
        }

        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        public virtual string LicensePlateNo
        {
            get { return _LicensePlateNo; }
            set { _LicensePlateNo = value; }
        }

        public virtual string ImgDataPath
        {
            get { return _ImgDataPath; }
            set { _ImgDataPath = value; }
        }

        public virtual string ParkLotNo
        {
            get { return _ParkLotNo; }
            set { _ParkLotNo = value; }
        }
        #endregion
    }
}

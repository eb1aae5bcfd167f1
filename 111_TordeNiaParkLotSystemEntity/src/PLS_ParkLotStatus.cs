/*
 * Holds the status of one parking lot. Two constructors build it, one from an IDataReader record
 * and one from a DataRow, and both read the same columns in the same way. ParkLotNo and Status are
 * read without protection, so if either is missing, null or not of the exact expected type, the
 * constructor throws. Every other column is read in its own try block and left at its default on
 * failure.
 */
using System;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    [Serializable]
    public class PLS_ParkLotStatus
    {
        #region Member Variables

        private string _parklotno;
        private int _status;
        private bool _occupysplitline;
        /// <summary>
        /// StatusChanged, Occupysplitline and ImgUrl are never filled by either constructor; they
        /// hold only what callers assign.
        /// </summary>
        private bool _statuschanged;
        private string _licenseplateno;
        /// <summary>
        /// Stays null when InDate is absent or DBNull: DBNull's empty text makes Convert.ToDateTime
        /// throw, and the catch leaves the field unset.
        /// </summary>
        private DateTime? _indate;
        private byte[] _imgdata;
        private byte[] _imgthumsdata;
        private string _ImgDataPath;
        private string _imgurl;
        private string _parklotname;
        #endregion

        #region Constructors

        public PLS_ParkLotStatus() { }

        public PLS_ParkLotStatus(IDataReader dr)
        {
            _parklotno = (string)dr["ParkLotNo"];
            // Unboxing requires a boxed int, so a tinyint, smallint or bigint Status column throws
            // InvalidCastException out of the constructor.
            _status = (int)dr["Status"];
            try
            {
                // A column the reader does not return makes the indexer throw
                // IndexOutOfRangeException, which this catch absorbs, so optional columns may be
                // left out of the query.
                _licenseplateno = (string)dr["LicensePlateNo"];
            }
            catch { }

            try
            {
                _ImgDataPath = (string)dr["ImgDataPath"];
            }
            catch { }

            try
            {
                _indate = Convert.ToDateTime(dr["InDate"].ToString());
            }
            catch { }

            try
            {
                _imgdata = (byte[])dr["ImgData"];
            }
            catch { }

            try
            {
                _imgthumsdata = (byte[])dr["ImgThumsData"];
            }
            catch { }

            try
            {
                // Assigned through the virtual property rather than the field, unlike the other
                // columns.
                ParkLotName = (string)dr["ParkLotName"];
            }
            catch { }
        }

        public PLS_ParkLotStatus(DataRow dr)
        {
            _parklotno = (string)dr["ParkLotNo"];
            _status = (int)dr["Status"];
            try
            {
                // For a DataRow a missing column throws ArgumentException instead, and it is
                // caught the same way.
                _licenseplateno = (string)dr["LicensePlateNo"];
            }
            catch { }

            try
            {
                _ImgDataPath = (string)dr["ImgDataPath"];
            }
            catch { }

            try
            {
                _indate = Convert.ToDateTime(dr["InDate"].ToString());
            }
            catch { }

            try
            {
                _imgdata = (byte[])dr["ImgData"];
            }
            catch { }

            try
            {
                _imgthumsdata = (byte[])dr["ImgThumsData"];
            }
            catch { }

            try
            {
                ParkLotName = (string)dr["ParkLotName"];
            }
            catch { }
        }

        #endregion

        #region Properties

        public virtual string ParkLotNo
        {
            get { return _parklotno; }
            set { _parklotno = value; }
        }

        public virtual int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public virtual bool StatusChanged
        {
            get { return _statuschanged; }
            set { _statuschanged = value; }
        }


        public virtual bool Occupysplitline
        {
            get { return _occupysplitline; }
            set { _occupysplitline = value; }
        }

        public virtual string LicensePlateNo
        {
            get { return _licenseplateno; }
            set { _licenseplateno = value; }
        }

        public virtual DateTime? InDate
        {
            get { return _indate; }
            set { _indate = value; }
        }

        public virtual byte[] ImgData
        {
            get { return _imgdata; }
            set { _imgdata = value; }
        }

        public virtual byte[] ImgThumsData
        {
            get { return _imgthumsdata; }
            set { _imgthumsdata = value; }
        }

        public virtual string ImgDataPath
        {
            get { return _ImgDataPath; }
            set { _ImgDataPath = value; }
        }

        public virtual string ImgUrl
        {
            get { return _imgurl; }
            set { _imgurl = value; }
        }

        public virtual string ParkLotName
        {
            get { return _parklotname; }
            set { _parklotname = value; }
        }
        #endregion
    }
}

/*
 * Represents one parking log entry, loaded from an IDataReader or a DataRow, with lot, status,
 * entry and exit times, plate number, area and image data. Both constructors read AutoID,
 * ParkLotNo, Status and InDate by exact cast, so those columns must be present and non-null. Most
 * other columns are wrapped in their own try blocks. Only the reader path has a fallback for
 * OutDate, and only the DataRow path reads CarNo strictly and loads the four image byte arrays.
 */
using System;
using System.Data;
namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// VW_PLS_ReportLog entity.代表表[]的一个对象实体.
    /// </summary>
    [Serializable]
    public class VW_PLS_ReportLog:EntityBase<VW_PLS_ReportLog>
    {
        public VW_PLS_ReportLog()
        { }

        /// <summary>
        /// Reads the reader's current row. A null or missing required column throws out of the
        /// constructor.
        /// </summary>
        public VW_PLS_ReportLog(IDataReader dr)
        {
            _autoid = (int)dr["AutoID"];
            _parklotno = (string)dr["ParkLotNo"];
            _status = (int)dr["Status"];
            _indate = (DateTime)dr["InDate"];
            // A DBNull OutDate fails the cast and is caught, so the exit time becomes the fixed
            // date parsed from the literal instead of DateTime.MinValue. That parse uses the
            // current culture.
            try
            {
                _outdate = (DateTime)dr["OutDate"];
            }
            catch
            {
                _outdate = Convert.ToDateTime("2000-1-1");
            }
            try
            {
                // A DBNull string column fails the cast and is caught, leaving the field null
                // rather than empty.
                _areano = (string)dr["AreaNo"];
            }
            catch { }

            try
            {
                _ImgDataPathIn = (string)dr["ImgDataPathIn"];
            }
            catch { }

            try
            {
                _ImgDataPathOut = (string)dr["ImgDataPathOut"];
            }
            catch { }

            try
            {
                _areaname = (string)dr["AreaName"];
            }
            catch { }

            // ParkLotName, FullName and MapNo each fall back to null on their own.
            try
            {
                _ParkLotName = (string)dr["ParkLotName"];
            }
            catch { }

            try
            {
                _FullName = (string)dr["FullName"];
            }
            catch { }

            try
            {
                _MapNo = (string)dr["MapNo"];
            }
            catch { }

            try
            {
                // CarNo is optional on this path but required on the DataRow path.
                _carno = (string)dr["CarNo"];
            }
            catch { }

        }

        /// <summary>
        /// This path has no fallback for OutDate or CarNo, so a null exit time or plate number
        /// throws InvalidCastException and aborts the constructor.
        /// </summary>
        public VW_PLS_ReportLog(DataRow dr)
        {
            _autoid = (int)dr["AutoID"];
            _parklotno = (string)dr["ParkLotNo"];
            _status = (int)dr["Status"];
            _indate = (DateTime)dr["InDate"];
            _outdate = (DateTime)dr["OutDate"];
            _carno = (string)dr["CarNo"];
            try
            {
                _areano = (string)dr["AreaNo"];
            }
            catch { }
            try
            {
                _areaname = (string)dr["AreaName"];
            }
            catch { }
            try
            {
                _ImgDataPathIn = (string)dr["ImgDataPathIn"];
            }
            catch { }
            try
            {
                _ImgDataPathOut = (string)dr["ImgDataPathOut"];
            }
            catch { }
            try
            {
                // Image bytes are read only on this path, and the reader constructor leaves all
                // four arrays null.
                _inimgdata = (byte[])dr["InImgData"];
            }
            catch { }
            try
            {
                _inimgthumsdata = (byte[])dr["InImgThumsData"];
            }
            catch { }
            try
            {
                _outimgdata = (byte[])dr["OutImgData"];
            }
            catch { }
            try
            {
                _outimgthumsdata = (byte[])dr["OutImgThumsData"];
            }
            catch { }
            try
            {
                _ParkLotName = (string)dr["ParkLotName"];
            }
            catch { }

            try
            {
                _FullName = (string)dr["FullName"];
            }
            catch { }
            try
            {
                _MapNo = (string)dr["MapNo"];
            }
            catch { }
        }

        #region Attributes




        /// <summary>
        /// Backing fields for skipped guarded columns keep their defaults: strings and byte arrays
        /// stay null and numbers stay 0.
        /// </summary>
        private int _autoid;

        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }


        private string _parklotno;

        public virtual string ParkLotNo
        {
            get { return _parklotno; }
            set { _parklotno = value; }
        }


        private int _status;

        public virtual int Status
        {
            get { return _status; }
            set { _status = value; }
        }


        private DateTime _indate;

        public virtual DateTime InDate
        {
            get { return _indate; }
            set { _indate = value; }
        }


        private DateTime _outdate;

        public virtual DateTime OutDate
        {
            // Holds either the stored exit time or, on the reader path, the fallback date used
            // when the column was null.
            get { return _outdate; }
            set { _outdate = value; }
        }


        private byte[] _inimgdata;

        public virtual byte[] InImgData
        {
            // Null when the object is built from an IDataReader. When built from a DataRow, it is
            // null if InImgData is DBNull or not a byte array.
            get { return _inimgdata; }
            set { _inimgdata = value; }
        }


        private byte[] _inimgthumsdata;

        public virtual byte[] InImgThumsData
        {
            get { return _inimgthumsdata; }
            set { _inimgthumsdata = value; }
        }


        private byte[] _outimgdata;

        public virtual byte[] OutImgData
        {
            get { return _outimgdata; }
            set { _outimgdata = value; }
        }


        private byte[] _outimgthumsdata;

        public virtual byte[] OutImgThumsData
        {
            get { return _outimgthumsdata; }
            set { _outimgthumsdata = value; }
        }


        private string _carno;

        /// <summary>
        /// 车牌编号
        /// </summary>
        public virtual string CarNo
        {
            // Filled from the CarNo column. On the reader path it is null when that column is null
            // or absent.
            get { return _carno; }
            set { _carno = value; }
        }

        private string _areano;

        public virtual string AreaNo
        {
            get { return _areano; }
            set { _areano = value; }
        }


        private string _areaname;

        /// <summary>
        /// 区域名称
        /// </summary>
        public virtual string AreaName
        {
            get { return _areaname; }
            set { _areaname = value; }
        }

        private string _ImgDataPathIn;

        /// <summary>
        /// image放入的存储路径
        /// </summary>
        public virtual string ImgDataPathIn
        {
            get { return _ImgDataPathIn; }
            set { _ImgDataPathIn = value; }
        }

        private string _ImgDataPathOut;
        /// <summary>
        /// 出车的存储路径
        /// </summary>
        public virtual string ImgDataPathOut
        {
            get { return _ImgDataPathOut; }
            set { _ImgDataPathOut = value; }
        }

        private string _ParkLotName;
        public virtual string ParkLotName
        {
            get { return _ParkLotName; }
            set { _ParkLotName = value; }
        }

        private string _FullName;
        public virtual string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }

        private string _MapNo;
        public virtual string MapNo
        {
            get { return _MapNo; }
            set { _MapNo = value; }
        }
        private string _StatusShow;
        public virtual string StatusShow
        {
            // StatusShow and InDateShow are never set by either constructor, so they stay null
            // until assigned.
            get { return _StatusShow; }
            set { _StatusShow = value; }
        }

        private string _InDateShow;
        public virtual string InDateShow
        {
            get { return _InDateShow; }
            set { _InDateShow = value; }
        }
        #endregion
    }
}

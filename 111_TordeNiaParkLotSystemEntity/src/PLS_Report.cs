/*
 * Holds one parking record with entry and exit data. It can be built by its IDataReader or DataRow
 * constructor, or through the inherited EntityBase methods, which use the parameterless
 * constructor and set properties by reflection. The two paths treat a null OutDate differently.
 * The constructors replace a missing or null OutDate with 1 January 2000, whereas EntityBase skips
 * a DBNull and leaves OutDate at DateTime.MinValue.
 */
using System;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    [Serializable]
    public class PLS_Report : EntityBase<PLS_Report>
    {
        #region Member Variables

        private int _autoid;
        private string _parklotno;
        private int _status;
        private DateTime _indate;
        private DateTime _outdate;
        private byte[] _inimgdata;
        private byte[] _inimgthumsdata;
        private byte[] _outimgdata;
        private byte[] _outimgthumsdata;
        private string _carno;
        private string _areano;
        private string _areaname;
        private string _ImgDataPathIn;
        private string _ImgDataPathOut;
        #endregion

        #region Constructors

        public PLS_Report() { }

		public PLS_Report(IDataReader dr)
		{
			// AutoID, ParkLotNo, Status, InDate and CarNo are read without try blocks, so each
			// must be present and unbox to exactly int, string or DateTime. A bigint AutoID or a
			// null InDate throws out of the constructor.
			_autoid = (int)dr["AutoID"];
			_parklotno = (string)dr["ParkLotNo"];
			_status = (int)dr["Status"];
			_indate = (DateTime)dr["InDate"];
            try
            {
                // A DBNull OutDate fails this cast, and the catch then stores the date parsed from
                // "2000-1-1". On this path OutDate is therefore never DateTime.MinValue.
                _outdate = (DateTime)dr["OutDate"];
            }
            catch { _outdate = Convert.ToDateTime("2000-1-1"); }
			_carno=(string)dr["CarNo"];
			try{_areano=(string)dr["AreaNo"];}catch{}
            try { _ImgDataPathIn = (string)dr["ImgDataPathIn"]; }catch{}
            try { _ImgDataPathOut = (string)dr["ImgDataPathOut"]; }catch{}
            // This constructor loads no image byte arrays. Only the DataRow constructor reads
            // InImgData, InImgThumsData, OutImgData and OutImgThumsData, so all four stay null
            // here.
            try { _areaname = (string)dr["AreaName"]; }
            catch { }
		}

		public PLS_Report(DataRow dr)
		{
			_autoid = (int)dr["AutoID"];
			_parklotno = (string)dr["ParkLotNo"];
			_status = (int)dr["Status"];
			_indate = (DateTime)dr["InDate"];
            try
            {
                _outdate = (DateTime)dr["OutDate"];
            }
            catch { _outdate = Convert.ToDateTime("2000-1-1"); }
			_carno=(string)dr["CarNo"];
			try{_areano=(string)dr["AreaNo"];}catch{}
            try { _areaname = (string)dr["AreaName"]; }
            catch { }
            try { _ImgDataPathIn = (string)dr["ImgDataPathIn"]; }catch{}
            try { _ImgDataPathOut = (string)dr["ImgDataPathOut"]; }catch{}
            // Each image column is optional: a missing column or a DBNull value leaves the array
            // null.
            try{_inimgdata=(byte[])dr["InImgData"];}catch{}
            try{_inimgthumsdata=(byte[])dr["InImgThumsData"];}catch{}
            try{_outimgdata=(byte[])dr["OutImgData"];}catch{}
            try { _outimgthumsdata = (byte[])dr["OutImgThumsData"]; }catch{}
		}

        #endregion

        #region Properties

        public virtual int AutoID
        {
            get{ return _autoid; }
            set{ _autoid = value; }
        }

        public virtual string ParkLotNo
        {
            get{ return _parklotno; }
			set{ _parklotno = value; }
        }

        public virtual int Status
        {
            get{ return _status; }
            set{ _status = value; }
        }

        public virtual DateTime InDate
        {
            get{ return _indate; }
			set{ _indate = value; }
        }

        public virtual DateTime OutDate
        {
            get{ return _outdate; }
			set{ _outdate = value; }
        }

        public virtual byte[] InImgData
        {
            get{ return _inimgdata; }
			set{ _inimgdata = value; }
        }

        public virtual byte[] InImgThumsData
        {
            get{ return _inimgthumsdata; }
			set{ _inimgthumsdata = value; }
        }

        public virtual byte[] OutImgData
        {
            get{ return _outimgdata; }
			set{ _outimgdata = value; }
        }

        public virtual byte[] OutImgThumsData
        {
            get{ return _outimgthumsdata; }
			set{ _outimgthumsdata = value; }
        }

        public virtual string CarNo
        {
            get{ return _carno; }
			set{ _carno = value; }
        }

        public virtual string AreaNo
        {
            get{ return _areano; }
			set{ _areano = value; }
        }

        public virtual string AreaName
        {
            get { return _areaname; }
            set { _areaname = value; }
        }

        public virtual string ImgDataPathIn
        {
            get { return _ImgDataPathIn; }
            set { _ImgDataPathIn = value; }
        }

        public virtual string ImgDataPathOut
        {
            get { return _ImgDataPathOut; }
            set { _ImgDataPathOut = value; }
        }
        #endregion
    }
}

/*
 * Builds a device status entity from an IDataReader row or a DataRow; Status is required, while
 * DevNo and ImgDataPath are optional.
 */
using System;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
	[Serializable]
	public class PLS_ParkLotStatus_Dev
	{
		#region Constructor

		public PLS_ParkLotStatus_Dev()
		{
		}

		public PLS_ParkLotStatus_Dev(IDataReader dr)
		{
			// Status is read outside any try. A missing column, or a value that is not a boxed
			// Int32, throws and aborts construction; this includes DBNull or a smallint or bigint
			// column.
			_status=(int)dr["Status"];
            try
            {
                // A DBNull or missing column here is caught and leaves DevNo null; ImgDataPath
                // below behaves the same way.
                _DevNo = (string)dr["DevNo"];
            }
            catch { }
            try
            {
                _ImgDataPath = (string)dr["ImgDataPath"];
            }
            catch { }

		}
		public PLS_ParkLotStatus_Dev(DataRow dr)
		{
			_status=(int)dr["Status"];
            try
            {
                _DevNo = (string)dr["DevNo"];
            }
            catch { }
            try
            {
                _ImgDataPath = (string)dr["ImgDataPath"];
            }
            catch { }
		}
		#endregion

		#region Properties

		public virtual int Status
		{
			get { return _status; }
			set { _status = value; }
		}

        public virtual string DevNo
        {
            get { return _DevNo; }
            set { _DevNo = value; }
        }

        public virtual string ImgDataPath
        {
            get { return _ImgDataPath; }
            set { _ImgDataPath = value; }
        }
		#endregion

		#region Private Members

		private int _status;
        private string _DevNo;
        private string _ImgDataPath;
		#endregion

	}
}

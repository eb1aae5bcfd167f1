/*
 * Builds an entity holding an auto id and parking lot, area, probe and plate numbers. It reads
 * from an IDataReader row or a DataRow, and both constructors read the same five columns the same
 * way.
 */
using System;
using System.Data;
namespace TordeNia.ParkLotSystem.Entity
{
    [Serializable]
	public class PLS_ParkLotX
	{
        public PLS_ParkLotX()
		{ }

		public PLS_ParkLotX(IDataReader dr)
		{
            // Each column is read in its own try, so any failure leaves only that field at its
            // default (0 or null) and construction still succeeds. Failures include a DBNull, a
            // type mismatch or a missing column.
            try
            {
                // The (int) cast unboxes and needs an exact Int32; a column returned as Int64 or
                // Decimal throws, and AutoID stays 0.
                _autoid = (int)dr["AutoID"];
            }
            catch { }
            try
            {
                _parklotno = (string)dr["ParkLotNo"];
            }
            catch { }
            try
            {
                _areano = (string)dr["AreaNo"];
            }
            catch { }
            try
            {
                _probeno = (string)dr["ProbeNo"];
            }
            catch { }

            try
            {
                _plateno = (string)dr["PlateNo"];
            }
            catch { }
		}
		/// <summary>
		/// DataRow throws ArgumentException for an unknown column name, and the try blocks absorb
		/// it just as on the reader path.
		/// </summary>
		public PLS_ParkLotX(DataRow dr)
		{
            try
            {
                _autoid = (int)dr["AutoID"];
            }
            catch { }
            try
            {
                _parklotno = (string)dr["ParkLotNo"];
            }
            catch { }
            try
            {
                _areano = (string)dr["AreaNo"];
            }
            catch { }
            try
            {
                _probeno = (string)dr["ProbeNo"];
            }
            catch { }
            try
            {
                _plateno = (string)dr["PlateNo"];
            }
            catch { }
		}
		#region Properties
		public int AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}
		public string ParkLotNo
		{
			get { return _parklotno; }
			set { _parklotno = value; }
		}
        public string AreaNo
        {
            get { return _areano; }
            set { _areano = value; }
        }
		public string ProbeNo
		{
			get { return _probeno; }
			set { _probeno = value; }
		}

        public string PlateNo
        {
            get { return _plateno; }
            set { _plateno = value; }
        }
		#endregion

		#region Private Members

		private int _autoid;
        private String _parklotno;
        private String _areano;
        private String _probeno;
        private String _plateno;
		#endregion

	}
}

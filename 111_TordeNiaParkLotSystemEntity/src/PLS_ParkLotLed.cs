/*
 * Maps a row holding a parking lot number and an LED number into an entity. Reader and table rows
 * are copied into a Hashtable keyed by column name and then passed to ConvertEntity, as in
 * PLS_LedInfo.
 */
using System;
namespace TordeNia.ParkLotSystem.Entity
{
	[Serializable]
	public class PLS_ParkLotLed
	{
		#region Constructor

		public PLS_ParkLotLed()
		{
		}

		public PLS_ParkLotLed(System.Collections.Hashtable dr)
		{
			this.ConvertEntity(dr);
		}

		public PLS_ParkLotLed(System.Data.IDataReader dr)
		{
			System.Collections.Hashtable hash = new System.Collections.Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				hash.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(hash);
		}
		#endregion

		/// <summary>
		/// Returns one entity per row in row order, or an empty list for an empty table.
		/// </summary>
		public static System.Collections.Generic.IList<PLS_ParkLotLed> GetList(System.Data.DataTable dt)
		{
			System.Collections.Generic.IList<PLS_ParkLotLed> result = new System.Collections.Generic.List<PLS_ParkLotLed>();

			for (int i = 0; i < dt.Rows.Count; i++)
			{
				System.Collections.Hashtable hash = new System.Collections.Hashtable();

				foreach (System.Data.DataColumn tc in dt.Columns)
				{
					hash.Add(tc.ColumnName, dt.Rows[i][tc.ColumnName]);
				}

				result.Add(new PLS_ParkLotLed(hash));
			}

			return result;
		}

        /// <summary>
        /// Each of the three keys is read in its own try, so a missing or unconvertible value
        /// leaves only that field unchanged. A DBNull in ParkLotNo or LedNo becomes an empty
        /// string.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                _parklotno = dr["ParkLotNo"].ToString();
            }
            catch { }
            try
            {
                _ledno = dr["LedNo"].ToString();
            }
            catch { }
        }

		#region Properties

		public virtual int AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}

        public virtual string ParkLotNo
        {
            get { return _parklotno; }
            set { _parklotno = value; }
        }
		public virtual string LedNo
		{
			get { return _ledno; }
			set { _ledno = value; }
		}
		#endregion

		#region Private Members

		private int _autoid;
        private string _parklotno;
		private string _ledno;
		#endregion

	}
}

/*
 * Builds a status entity from an IDataReader row or a DataRow, reading all four columns with
 * direct casts and no guard.
 */
using System;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    [Serializable]
	public class PLS_StatusInfo
	{
		#region Constructor

		public PLS_StatusInfo()
		{
		}

		public PLS_StatusInfo(IDataReader dr)
		{
			// A DBNull in any column, Remark included, fails the cast with InvalidCastException,
			// and a missing column also throws, so no object is produced. AutoID must be a boxed
			// Int32.
			_autoid=(int)dr["AutoID"];
			_statusno=(string)dr["StatusNo"];
			_statuspath=(string)dr["StatusPath"];
			_remark=(string)dr["Remark"];
		}
		public PLS_StatusInfo(DataRow dr)
		{
			_autoid=(int)dr["AutoID"];
			_statusno=(string)dr["StatusNo"];
			_statuspath=(string)dr["StatusPath"];
			_remark=(string)dr["Remark"];
		}
		#endregion

		#region Properties

		public int AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}

		public string StatusNo
		{
			get { return _statusno; }
			set { _statusno = value; }
		}

		public string StatusPath
		{
			get { return _statuspath; }
			set { _statuspath = value; }
		}

		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}

		#endregion

		#region Private Members

		private int _autoid;
		private string _statusno;
		private string _statuspath;
		private string _remark;
		#endregion

	}
}

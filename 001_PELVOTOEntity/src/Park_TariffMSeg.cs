/*
 * Carries a tariff segment: area, car type, and the creating and last-modifying operators with
 * their times. There is no conversion constructor or ConvertEntity, so every value must be set
 * through the properties, and unlike the other entities its properties are not virtual.
 */
using System;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Park_TariffMSeg entity.
	/// </summary>
	[Serializable]
	public class Park_TariffMSeg
	{
		#region Member Variables

		private int _TariffID;
		private string _AreaNo;
		private int _CarType;
		private string _CarTypeName;
		private int _COperID;
		/// <summary>
		/// CDateTime and LMDateTime are not nullable, so an unset value holds DateTime.MinValue
		/// rather than null.
		/// </summary>
		private DateTime _CDateTime;
		private int _LMOperID;
		private DateTime _LMDateTime;
		private string _Remark;

		#endregion

		public int TariffID
		{
			get { return _TariffID; }
			set { _TariffID = value; }
		}
		public string AreaNo
		{
			get { return _AreaNo; }
			set { _AreaNo = value; }
		}
		public int CarType
		{
			get { return _CarType; }
			set { _CarType = value; }
		}
		public string CarTypeName
		{
			get { return _CarTypeName; }
			set { _CarTypeName = value; }
		}
		public int COperID
		{
			get { return _COperID; }
			set { _COperID = value; }
		}
		public DateTime CDateTime
		{
			get { return _CDateTime; }
			set { _CDateTime = value; }
		}
		public int LMOperID
		{
			get { return _LMOperID; }
			set { _LMOperID = value; }
		}
		public DateTime LMDateTime
		{
			get { return _LMDateTime; }
			set { _LMDateTime = value; }
		}
		public string Remark
		{
			get { return _Remark; }
			set { _Remark = value; }
		}
	}
}

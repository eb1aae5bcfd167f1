/*
 * Holds one period row of a charging plan, keyed by TariffID and SeqNo, with the period's time
 * window, section lengths and charges, caps and audit fields. Every property is a plain get/set
 * over a private field, with no validation or calculation. The meaning and units of the section
 * fields are applied by whatever code reads this row.
 */
using System;
using System.Data.Common;
using tordenia.os.Common;

namespace tordenia.os.Park.Tariff
{
	/// <summary>
	/// 收费方案明细
	/// </summary>
	public class TariffDetailModel
	{
	    private int _SeqNo;
		/// <summary> 
		/// SeqNo
		/// </summary>
		public int SeqNo
		{
			get { return _SeqNo; }
			set { _SeqNo = value; }
		}

	    private int _TariffID;
		/// <summary> 
		/// TariffID
		/// </summary>
		public int TariffID
		{
			get { return _TariffID; }
			set { _TariffID = value; }
		}

	    private string _PeriodName;
		/// <summary> 
		/// PeriodName
		/// </summary>
		public string PeriodName
		{
			get { return _PeriodName; }
			set { _PeriodName = value; }
		}

	    /// <summary>
	    /// StTime and EndTime are stored as full DateTime values. Nothing here checks that EndTime
	    /// follows StTime or extracts the time of day from either.
	    /// </summary>
	    private DateTime _StTime;
		/// <summary> 
		/// StTime
		/// </summary>
		public DateTime StTime
		{
			get { return _StTime; }
			set { _StTime = value; }
		}

	    private DateTime _EndTime;
		/// <summary> 
		/// EndTime
		/// </summary>
		public DateTime EndTime
		{
			get { return _EndTime; }
			set { _EndTime = value; }
		}

	    /// <summary>
	    /// The first-section fields sit beside the repeating SectTime/SectCharge pair and are
	    /// stored independently. Charges are ints, so fractional amounts cannot be held here.
	    /// </summary>
	    private int _FstSectTime;
		/// <summary> 
		/// FstSectTime
		/// </summary>
		public int FstSectTime
		{
			get { return _FstSectTime; }
			set { _FstSectTime = value; }
		}

	    private int _FstSectCharge;
		/// <summary> 
		/// FstSectCharge
		/// </summary>
		public int FstSectCharge
		{
			get { return _FstSectCharge; }
			set { _FstSectCharge = value; }
		}

	    private int _SectTime;
		/// <summary> 
		/// SectTime
		/// </summary>
		public int SectTime
		{
			get { return _SectTime; }
			set { _SectTime = value; }
		}

	    private int _SectCharge;
		/// <summary> 
		/// SectCharge
		/// </summary>
		public int SectCharge
		{
			get { return _SectCharge; }
			set { _SectCharge = value; }
		}

	    private int _FixCharge;
		/// <summary> 
		/// FixCharge
		/// </summary>
		public int FixCharge
		{
			get { return _FixCharge; }
			set { _FixCharge = value; }
		}

	    private int _FixMin;
		/// <summary> 
		/// FixMin
		/// </summary>
		public int FixMin
		{
			get { return _FixMin; }
			set { _FixMin = value; }
		}

	    /// <summary>
	    /// MaxCharge is only stored; no charge computed here is limited by it.
	    /// </summary>
	    private int _MaxCharge;
		/// <summary> 
		/// MaxCharge
		/// </summary>
		public int MaxCharge
		{
			get { return _MaxCharge; }
			set { _MaxCharge = value; }
		}

	    private string _Remark;
		/// <summary> 
		/// Remark
		/// </summary>
		public string Remark
		{
			get { return _Remark; }
			set { _Remark = value; }
		}

	    private int _CreateOperID;
		/// <summary> 
		/// CreateOperID
		/// </summary>
		public int CreateOperID
		{
			get { return _CreateOperID; }
			set { _CreateOperID = value; }
		}

	    /// <summary>
	    /// Creation and update stamps are not filled in automatically. Callers set them along with
	    /// the matching operator IDs.
	    /// </summary>
	    private DateTime _CreateDate;
		/// <summary> 
		/// CreateDate
		/// </summary>
		public DateTime CreateDate
		{
			get { return _CreateDate; }
			set { _CreateDate = value; }
		}

	    private int _UpdateOperID;
		/// <summary> 
		/// UpdateOperID
		/// </summary>
		public int UpdateOperID
		{
			get { return _UpdateOperID; }
			set { _UpdateOperID = value; }
		}

	    private DateTime _UpdateDate;
		/// <summary> 
		/// UpdateDate
		/// </summary>
		public DateTime UpdateDate
		{
			get { return _UpdateDate; }
			set { _UpdateDate = value; }
		}
	}
}

namespace PELVOTO.Recharge.Chargers
{
	public class ChargeContext
	{
		/// <summary>
		/// Invoice type defaults to 1 until the caller sets it.
		/// </summary>
		public ChargeContext()
		{
			this.InvoiceType = 1;
		}
		/// <summary>
		/// 票据来源
		/// </summary>
		public string Source { get; set; }

		/// <summary>
		/// 票据来源类型
		/// </summary>
		public int SourceType { get; set; }

		/// <summary>
		/// 收费方式
		/// </summary>
		public int PayType { get; set; }

		/// <summary>
		/// 操作员标识
		/// </summary>
		public int OperId { get; set; }

		/// <summary>
		/// 发票类型
		/// </summary>
		public int InvoiceType { get; set; }

		/// <summary>
		/// 发票抬头
		/// </summary>
		public string InvoicePayer { get; set; }

		/// <summary>
		/// 备注
		/// </summary>
		public string Memo { get; set; }

		/// <summary>
		/// Unlike the other properties, this one is not limited to invoice details and carries no
		/// note of its own.
		/// </summary>
		public string WorkstationNo { get; set; }
	}
}

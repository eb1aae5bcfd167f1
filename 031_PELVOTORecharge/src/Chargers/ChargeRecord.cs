/*
 * Charge record data: the base holds operator, card, time, flow id and amount, and the subclass
 * adds expiry before and after, receivable and a berth value defaulting to 1.
 */
using System;

namespace PELVOTO.Recharge.Chargers
{
	public abstract class ChargeRecord
	{
		public int OperId { get; set; }

		public string CardNo { get; set; }

		public DateTime ChargeTime { get; set; }

		public long FlowId { get; set; }

		public decimal PayAmount { get; set; }
	}

	public class MChargeRecord : ChargeRecord
	{
		public MChargeRecord()
		{
			this.Berth = 1;
		}

		public DateTime PreExpire { get; set; }

		public DateTime PostExpire { get; set; }

		public decimal Receivable { get; set; }

		public int Berth { get; set; }
	}
}

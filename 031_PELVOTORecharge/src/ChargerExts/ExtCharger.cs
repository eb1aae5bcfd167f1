/*
 * Base for extra steps run on a charge record, with helpers that render values as SQL literal
 * text; strings and dates are quoted with inner single quotes doubled.
 */
using System;
using System.Text;
using PELVOTO.Recharge.Chargers;

namespace PELVOTO.Recharge.ChargerExts
{
	public abstract class ExtCharger<T> where T : ChargeRecord
	{

		public abstract void Handle(T record);

		protected string ToSqlValue(object value)
		{
			if (value == null)
				return "null";

			if (value is byte[])
				return ConvertByteArray(value as byte[]);

			if (value is bool)
				return (bool)value ? "1" : "0";

			if (value is string || value is DateTime)
				return "'" + value.ToString().Replace("'", "''") + "'";

			return value.ToString();
		}

		protected string ConvertByteArray(byte[] arr)
		{
			if (arr == null || arr.Length == 0)
				return "0x";

			var sb = new StringBuilder();
			sb.Append("0x");
			foreach (var by in arr)
			{
				// Each byte gives two lowercase hex digits, so {0x0A, 0xFF} gives 0x0aff.
				sb.AppendFormat("{0:x2}", by);
			}
			return sb.ToString();
		}
	}
}

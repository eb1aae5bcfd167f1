/*
 * Request 0x5006 using the same 64-bit layout as 0x5005: numbers 1–64 are ignored outside that
 * range and set bits from the last byte backward.
 */
namespace TordeNia.CardSystem.Server.Packages.ParkLot
{
	public class X5006ReqPackage : ReqPackage
	{
		public X5006ReqPackage()
			: base()
		{
			Command = 0x5006;
			ReqRes = 0;
			Data = new byte[8];
		}

		/// <summary>
		/// 根据下标启动
		/// </summary>
		/// <param name="index">启动编号,1开始</param>
		public int this[int index]
		{
			set
			{
				if (index < 1 || index > Data.Length * 8) { return; }

				index--;

				// Number n sets bit (n-1) mod 8 of byte 7-(n-1)/8, so 16 is bit 7 of byte 6; a
				// value other than 1 leaves that bit unchanged.
				int index8 = 7 - ((63 - index) % 8);
				int index5 = 7 - (index / 8); ;

				byte b = Data[index5];
				Data[index5] = (byte)((uint)b | ((value == 1 ? 1 : 0) << index8));
			}
		}
	}
}

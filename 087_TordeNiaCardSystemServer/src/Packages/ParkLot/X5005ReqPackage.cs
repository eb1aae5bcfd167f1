/*
 * Request 0x5005 with an 8-byte bitmap, where the one-based indexer sets one bit per number.
 */
namespace TordeNia.CardSystem.Server.Packages.ParkLot
{
	public class X5005ReqPackage : ReqPackage
	{
		public X5005ReqPackage()
			: base()
		{
			Command = 0x5005;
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

				// index8 works out to (n-1) mod 8 and index5 to 7-(n-1)/8, so number 1 is bit 0 of
				// byte 7 and number 9 is bit 0 of byte 6. Bits are only ever set; a value other
				// than 1 leaves them as they are.
				int index8 = 7 - ((63 - index) % 8);
				int index5 = 7 - (index / 8); ;

				byte b = Data[index5];
				Data[index5] = (byte)((uint)b | ((value == 1 ? 1 : 0) << index8));
			}
		}
	}
}

/*
 * Response to 0x2081 whose payload packs four 2-bit values per byte, read through a one-based
 * indexer.
 */
namespace TordeNia.CardSystem.Server.Packages.ParkLot
{
	public class X2081ResPackage : ResPackage
	{
		public X2081ResPackage()
			: base()
		{
			Command = 0x2081;
			ReqRes = 2;
		}

		public void SetUnKnown()
		{
			// Fills 15 bytes with 0xFF, so all 60 entries read as 3.
			Data = new byte[15];
			int i = 0;
			var l = Data.Length;
			for (; i < l; i++)
			{
				Data[i] = 0xFF;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="index">1开始</param>
		/// <returns></returns>
		public int this[int index]
		{
			get
			{
				index--;
				int v = 0;
				if (index < 0 || index >= Data.Length * 4)
				{
					return -1;
				}
				byte d = Data[index / 4];
				var p = index % 4;
				// Entry 1 is the top two bits of byte 0. For index 6, the code reads byte 1, p is
				// 1 and the shift is 4. An index outside 1 to four times the data length returns
				// -1.
				v = (d >> ((3 - p) * 2)) & 0x03;
				return v;
			}
		}

	}
}

/*
 * Request 0x1203 with a 12-byte payload holding three 32-bit values: physical address in bytes
 * 0–3, logical address in bytes 4–7 and remote address in bytes 8–11.
 */
namespace TordeNia.CardSystem.Server.Packages.ParkLot
{
	/// <summary>
	/// 设置ip地址包
	/// </summary>
	public class X1203ReqPackage : ReqPackage
	{
		public X1203ReqPackage()
			: base()
		{
			Data = new byte[12];
			Command = 0x1203;
			ReqRes = 0;
		}

		/// <summary>
		/// 设置本地物理地址。
		/// </summary>
		public ulong PhysicAddress
		{
			set
			{
				// Only the low 32 bits are kept, written high byte first: 0x01020304 gives 01 02
				// 03 04. All three setters use this layout.
				Data[0] = (byte)((value >> 24) & 0x00FF);
				Data[1] = (byte)((value >> 16) & 0x00FF);
				Data[2] = (byte)((value >> 8) & 0x00FF);
				Data[3] = (byte)(value & 0x00FF);
			}
		}

		/// <summary>
		/// 设置本地逻辑地址。
		/// </summary>
		public ulong LogicAddress
		{
			set
			{
				Data[4] = (byte)((value >> 24) & 0x00FF);
				Data[5] = (byte)((value >> 16) & 0x00FF);
				Data[6] = (byte)((value >> 8) & 0x00FF);
				Data[7] = (byte)(value & 0x00FF);
			}
		}

		/// <summary>
		/// 设置远程IP地址。
		/// </summary>
		public ulong RemoteAddress
		{
			set
			{
				Data[8] = (byte)((value >> 24) & 0x00FF);
				Data[9] = (byte)((value >> 16) & 0x00FF);
				Data[10] = (byte)((value >> 8) & 0x00FF);
				Data[11] = (byte)(value & 0x00FF);
			}
		}
	}
}

/*
 * Request 0x500E whose payload is a fixed 0x01 byte, a length byte and up to 120 data bytes.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.ParkLot
{
	/// <summary>
	/// 广播
	/// </summary>
	public class X500EFixReqPackage : ReqPackage
	{
		public X500EFixReqPackage()
			: base()
		{
			Data = new byte[1];
			ReqRes = 0;
			Command = 0x500E;
		}

		public byte[] ComData
		{
			set
			{
				// The length byte counts only the data bytes, so Data is two bytes longer than
				// value; more than 120 bytes throws.
				if (value.Length > 120) { throw new Exception("x5002的数据长度不能超过120个字节"); }
				byte[] bytes = value;
				Data = new byte[bytes.Length + 2];
				Data[0] = 0x01;  //数据高100,宽120的图片 固定值
				Data[1] = (byte)bytes.Length;
				Array.Copy(bytes, 0, Data, 2, bytes.Length);
			}
		}
	}
}

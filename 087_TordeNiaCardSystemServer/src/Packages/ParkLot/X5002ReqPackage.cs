/*
 * Request 0x5002 whose payload is a one-byte length followed by the bytes given to ComData.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.ParkLot
{
	public class X5002ReqPackage : ReqPackage
	{
		public X5002ReqPackage()
			: base()
		{
			Data = new byte[1];
			ReqRes = 0;
			Command = 0x5002;
		}

		public byte[] ComData
		{
			set
			{
				// At most 59 bytes are accepted, so Data is at most 60 bytes; a longer array
				// throws and leaves Data unchanged.
				if (value.Length > 59) { throw new Exception("x5002的数据长度不能超过60个字节"); }
				byte[] bytes = value;
				Data = new byte[bytes.Length + 1];
				Data[0] = (byte)bytes.Length;
				Array.Copy(bytes, 0, Data, 1, bytes.Length);
			}
		}
	}
}

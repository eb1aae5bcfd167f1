/*
 * Request 0x500E that copies the first given byte, then a length byte, then the remaining bytes.
 * CustomResPackage is a response that carries an arbitrary object.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.ParkLot
{
	public class X500EReqPackage : ReqPackage
	{
		public X500EReqPackage()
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
				if (value.Length > 120) { throw new Exception("x5002的数据长度不能超过120个字节"); }
				byte[] bytes = value;
				// For value A B C, Data becomes A, 2, B, C, because the length byte counts the
				// bytes after the first. An empty array throws at bytes[0].
				Data = new byte[bytes.Length + 1];
				Data[0] = bytes[0];
				Data[1] = (byte)(bytes.Length - 1);
				Array.Copy(bytes, 1, Data, 2, bytes.Length - 1);
			}
		}
	}

	/// <summary>
	/// 数据包，自定义实体类
	/// </summary>
	public class CustomResPackage : ResPackage
	{
		/// <summary>
		/// 返回对象
		/// </summary>
		public object Custom { get; set; }

		public CustomResPackage() : base() { }
	}
}

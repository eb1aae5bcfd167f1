/*
 * Request 0x5003 with a six-byte payload: byte 0 is the node position, byte 1 the first encoded
 * byte of the position text, byte 2 the light colour and bytes 3–5 the display text.
 */
using System;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages.ParkLot
{
	public class X5003ReqPackage : ReqPackage
	{
		public X5003ReqPackage()
			: base()
		{
			Data = new byte[6];
			Command = 0x5003;
			ReqRes = 0;
		}

		///<summary>
		///节点位置（高无效，低6位表示传感器节点在模块中的序号，0-列表示6个序号，1-列表6个序号）
		///</summary>
		public int NodePlace
		{
			set
			{
				// Only the low byte of value is kept.
				Data[0] = (byte)value;
			}
		}
		/// <summary>
		/// 设置车位序号及方向(需要字母大写传过来)
		/// </summary>
		public String PosAndDirect
		{
			set
			{
				// Only the first encoded byte is stored, so empty text leaves byte 1 as it was.
				byte[] vs = System.Text.Encoding.Default.GetBytes(value);
				if (vs != null && vs.Length > 0)
				{
					Data[1] = vs[0];
				}
			}
		}
		/// <summary>
		/// 车位提示灯颜色
		/// </summary>
		public byte Color
		{
			set
			{
				Data[2] = value;
			}
		}
		/// <summary>
		/// 显示文本
		/// </summary>
		public String DisplayText
		{
			set
			{
				byte[] bs = StringToBytes(value, 3);

				Data[3] = bs[0];
				Data[4] = bs[1];
				Data[5] = bs[2];
			}
		}

		/// <summary>
		/// Right-aligns the encoded text into num bytes: shorter text gets leading zero bytes, and
		/// longer text keeps only its last num bytes. With an ASCII-compatible encoding, "AB" gives
		/// 00 41 42 and "ABCD" gives 42 43 44.
		/// </summary>
		private byte[] StringToBytes(string value, int num)
		{
			byte[] bytes = new byte[num];

			byte[] _bytes = Encoding.Default.GetBytes(value);
			if (_bytes != null && _bytes.Length > 0)
			{
				for (int i = bytes.Length - 1, j = _bytes.Length - 1; i >= 0 && j >= 0; i--, j--)
				{
					bytes[i] = _bytes[j];
				}
			}
			return bytes;
		}

	}
}

/*
 * Static helpers for the device protocol: a date ceiling, result-code constants, and plain
 * mappings from device codes to display names or to the server's own comparison-type numbers. Each
 * mapping returns a fallback value for codes it does not know, null for names and 0 for types, so
 * callers must check for that value.
 */
using System;
using Newtonsoft.Json.Linq;
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 门禁协议工具方法
	/// </summary>
	public class YFPackageUtility
	{
		/// <summary>
		/// 适用于门禁终端的日期边界
		/// </summary>
		public static readonly DateTime MAX_DATE = new DateTime(2037, 12, 31, 23, 59, 59);

		/// <summary>
		/// YFService 人员/人脸命令的返回码：0 成功，1 设备拒绝（2 设备无应答，3 人员已存在）
		/// </summary>
		public const int RETCODE_SUCCESS = 0;
		public const int RETCODE_FAILURE = 1;

		/// <summary>
		/// 根据韦根输出类型转换成出名称
		/// </summary>
		/// <param name="code">韦根输出类型编码</param>
		/// <returns>韦根输出类型名称</returns>
		public static string GetWGProtocolName(int code)
		{
			// Codes 1 to 14 map to a name; any other code leaves null, and null is returned.
			string wgName = null;
			switch (code)
			{
				case 1:
					wgName = "不输出";
					break;
				case 2:
					wgName = "WG26";
					break;
				case 3:
					wgName = "WG34";
					break;
				case 4:
					wgName = "WG50";
					break;
				case 5:
					wgName = "WG66";
					break;
				case 6:
					wgName = "WG24";
					break;
				case 7:
					wgName = "WG32";
					break;
				case 8:
					wgName = "WG37";
					break;
				case 9:
					wgName = "WG40";
					break;
				case 10:
					wgName = "WG42";
					break;
				case 11:
					wgName = "WG48";
					break;
				case 12:
					wgName = "WG56";
					break;
				case 13:
					wgName = "WG58";
					break;
				case 14:
					wgName = "WG64";
					break;
			}
			return wgName;
		}

		/// <summary>
		/// 从门禁终端类型转换成服务器类型 
		/// </summary>
		/// <param name="type">终端类型</param>
		/// <returns>服务器类型</returns>
		public static short ConvertTypeToLocalCompareType(string type)
		{
			short result = 0;
			// Only the part before the first '_' is compared, and the match is case-sensitive, so
			// "face_x" gives 1 and "Face" gives 0. A null type throws NullReferenceException at
			// Split.
			string[] arrType = type.Split('_');
			switch (arrType[0])
			{
				case "face":
					result = 1;
					break;
				case "card":
					result = 2;
					break;
				case "faceAndcard":
					result = 3;
					break;
				case "idcard":
					result = 4;
					break;
				case "password":
					result = 6;
					break;
			}
			return result;
		}

		/// <summary>
		/// 从门禁识别模式转换成服务器类型 
		/// </summary>
		/// <param name="model">识别模式</param>
		/// <returns>服务器类型</returns>
		public static short ConvertModelToLocalCompareType(int model)
		{
			// Mapping: 0→1, 1→3, 2→5, 3→2, 12→4; any code not listed below leaves 0.
			short result = 0;
			switch (model)
			{
				case 0:
					result = 1;
					break;

				case 1:
					result = 3;
					break;

				case 2:
					result = 5;
					break;

				case 3:
					result = 2;
					break;

				case 4:	// 闪屏
				case 5:	// 直立
				case 6:	// 横屏
				case 7:	// 下屏
				case 8:	// 备用1
				case 9:	// 备用2
				case 10:// 备用3
				case 11:// 备用4
				case 13:// 备用5
					// These codes are offset by 100, so 7 becomes 107, which keeps them apart from
					// the 1 to 5 results.
					result = (short)(100 + model);
					break;

				case 12:    // 身份证
					result = 4;
					break;
			}
			return result;
		}

		/// <summary>
		/// 反转卡号
		/// </summary>
		public static long ReverseCardNo(long cardNo)
		{
			// Works on the binary text: the string is padded to an even length and then every bit
			// is flipped. For example, 5 is "101", which is padded to "0101", flipped to "1010",
			// and returned as 10.
			string cardNoBin = Convert.ToString(cardNo, 2);
			System.Text.StringBuilder binBuilder = new System.Text.StringBuilder();

			//如果卡号二进制走来不是偶数位，前面补0
			if (cardNoBin.Length % 2 == 1)
			{
				cardNoBin = "0" + cardNoBin;
			}

			for (int i = 0; i < cardNoBin.Length; i++)
			{
				if (cardNoBin[i] == '1')
				{
					binBuilder.Append("0");
				}
				else
				{
					binBuilder.Append("1");
				}
			}
			// The flipped string is parsed as UInt32. Any input below 2^32 fits, but a flipped
			// string wider than 32 significant bits throws OverflowException.
			return Convert.ToUInt32(binBuilder.ToString(), 2);
		}
	}
}

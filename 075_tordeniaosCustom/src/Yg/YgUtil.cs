/*
 * Maps plate-colour text to a numeric code by substring tests in a fixed order. Null, empty,
 * whitespace-only or unmatched text yields 5.
 */
using System;

using tordenia.os.Util;

namespace tordenia.os.Custom.Yg
{
	public class YgUtil
	{
		/// <summary>
		/// 根据车牌颜色，转换为合川颜色代码
		/// </summary>
		/// <param name="color"></param>
		/// <returns></returns>
		public static int GetPlateColorCode(string color)
		{
			if (string.IsNullOrEmpty(color))
			{
				return 5;
			}
			int intcolor = 5;
			if (!string.IsNullOrWhiteSpace(color))
			{
				// 黄绿 is tested before 绿 and 黄, so text containing both gives 6 and not 4 or 1. For
				// example, "蓝牌" gives 0.
				if (color.Contains("黄绿"))
				{
					intcolor = 6;
				}
				else if (color.Contains("蓝"))
				{
					intcolor = 0;
				}
				else if (color.Contains("绿"))
				{
					intcolor = 4;
				}
				else if (color.Contains("黄"))
				{
					intcolor = 1;
				}
				else if (color.Contains("黑"))
				{
					intcolor = 3;
				}
				else if (color.Contains("白"))
				{
					intcolor = 2;
				}
			}
			return intcolor;
		}
		
	}
}

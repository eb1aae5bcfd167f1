
/*
 * Turns SK pass records into local values: a readable label for card type plus pass result, a
 * local open-mode code, and a card id rewritten as hex.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 硕科解析工具方法 
    /// </summary>
    public class SKPackageUtility
    {
        public static string GetOpenModeName(int type, int property)
        {
            // Labels join with no separator, so type 1 with property 2 gives "IC卡超出截止时间". Unknown
            // values add nothing, and if both are unknown the result is "".
            string label = "";
            switch (type)
            {
                case 1:
                    label += "IC卡";
                    break;
                case 2:
                    label += "APP ID";
                    break;
                case 3:
                    label += "二维码";
                    break;
            }
            switch (property)
            {
                case 0:
                    label += "正常通过";
                    break;
                case 1:
                    label += "不存在白名单";
                    break;
                case 2:
                    label += "超出截止时间";
                    break;
                case 3:
                    label += "未到有效时间";
                    break;
                case 4:
                    label += "超过访问次数";
                    break;
                case 5:
                    label += "温度异常";
                    break;
            }
            return label;
        }

        public static int ConvertToLocalOpenMode(int type, int property)
        {
            // -1 is returned for any unlisted property, and for property 0 with an unlisted type.
            int result = -1;
            // Only property 0 consults type: 1 gives 1, 2 gives 280, 3 gives 255. Properties 1 to
            // 5 map regardless of type, with 2 and 3 both giving 39.
            switch (property)
            {
                case 0:
                    switch (type)
                    {
                        case 1:
                            result = 1;
                            break;
                        case 2:
                            result = 280;
                            break;
                        case 3:
                            result = 255;
                            break;
                    }
                    break;
                case 1:
                    result = 119;
                    break;
                case 2:
                case 3:
                    result = 39;
                    break;
                case 4:
                    result = 259;
                    break;
                case 5:
                    result = 263;
                    break;
            }
            return result;
        }

        public static string ConvertToLocalCardID(string skCardID)
        {
            // Input must be decimal integer text; long.Parse throws on null, non-numeric or
            // out-of-range text.
            long cardID = long.Parse(skCardID);
            // Formats the number as 16 uppercase, zero-padded hex digits: "305419896" gives
            // "0000000012345678", and "-1" gives "FFFFFFFFFFFFFFFF".
            return cardID.ToString("X16");
        }
    }
}

/*
 * Two static lookups over the same device status codes from 0x30 to 0x58. The first gives a
 * Chinese label for display. The second maps a code onto the application's own open-mode numbers,
 * which come from both OpenModeType and CommunityLocalOpenMode cast to int. A code that a switch
 * does not list falls through to that method's default value.
 */
using TordeNia.CardSystem.Server.Models;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    public class CounsPackageUtility
    {
        /// <summary>
        /// 通过开门方式的ID获取对应的文字
        /// </summary>
        /// <param name="openModeID"></param>
        /// <returns></returns>
        public static string GetOpenModeName(int openModeID)
        {
            // An unlisted code, such as 0x33 or 0x36, returns an empty string.
            string name = "";
            switch (openModeID)
            {
                case 0x30:
                    name = "主用户卡开门";
                    break;
                case 0x31:
                    name = "用户读卡开门";
                    break;
                case 0x32:
                    name = "次数卡开门";
                    break;
                case 0x34:
                    name = "按键开门";
                    break;
                case 0x35:
                    name = "密码开门";
                    break;
                case 0x38:
                    name = "紧急状态拒绝开门";
                    break;
                case 0x39:
                    name = "用户卡已过期";
                    break;
                case 0x3a:
                    name = "使用次数已满";
                    break;
                case 0x3c:
                    name = "节假日拒绝开门";
                    break;
                case 0x3d:
                    name = "禁行时段";
                    break;
                case 0x3f:
                    name = "非法卡";
                    break;
                case 0x51:
                    name = "门磁异常报警";
                    break;
                case 0x52:
                    name = "安全模式10次非法卡报警";
                    break;
                case 0x53:
                    name = "防拆报警";
                    break;
                case 0x54:
                    name = "安全模式5次错误密码报警";
                    break;
                case 0x58:
                    name = "开机复位";
                    break;
            }
            return name;
        }

        /// <summary>
        /// 将东方开门方式ID转为本地开门方式ID
        /// </summary>
        /// <param name="openModeID"></param>
        /// <returns></returns>
        public static int ConvertToLocalOpenMode(int openModeID)
        {
            // -1 marks a code that has no local equivalent. 0x58 has a label in GetOpenModeName
            // but no mapping here, so it returns -1.
            int re = -1;
            switch (openModeID)
            {
                // The three card codes collapse into one CardOpen value, so the local number no
                // longer says which kind of card was used, though GetOpenModeName still does.
                case 0x30:
                case 0x31:
                case 0x32:
                    re = (int)OpenModeType.CardOpen;
                    break;
                case 0x34:
                    re = (int)OpenModeType.KeyOpen;
                    break;
                case 0x35:
                    re = (int)OpenModeType.PwdOpen;
                    break;
                case 0x38:
                    re = (int)CommunityLocalOpenMode.EmergencyRefuse;
                    break;
                case 0x39:
                    re = (int)CommunityLocalOpenMode.OutofDate;
                    break;
                case 0x3a:
                    re = (int)CommunityLocalOpenMode.ErrorTimes;
                    break;
                // 0x3c, labelled as a holiday refusal, and 0x3d, the blocked time period, both map
                // to ForbidenPeriod.
                case 0x3c:
                    re = (int)CommunityLocalOpenMode.ForbidenPeriod;
                    break;
                case 0x3d:
                    re = (int)CommunityLocalOpenMode.ForbidenPeriod;
                    break;
                case 0x3f:
                    re = (int)OpenModeType.IllegalCard;
                    break;
                case 0x51:
                    re = (int)CommunityLocalOpenMode.DoorExceptionInClose;
                    break;
                // The alarm for ten illegal cards maps to the same IllegalCard value as 0x3f.
                case 0x52:
                    re = (int)OpenModeType.IllegalCard;
                    break;
                case 0x53:
                    re = (int)CommunityLocalOpenMode.AntiDemolitionAlarm;
                    break;
                // The alarm for five wrong passwords becomes WrongPassword.
                case 0x54:
                    re = (int)OpenModeType.WrongPassword;
                    break;
            }
            return re;
        }
    }
}

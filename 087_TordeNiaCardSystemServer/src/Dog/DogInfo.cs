/*
 * Holds one area's card-system settings. They load either from a fixed-position 86-character
 * string or from a JSON object, and ToString writes them back in the string form. Most flags are
 * single characters, dates are yyyyMMdd, sectors and the city card are two-digit numbers, and
 * passwords are 12 characters. The string constructor and ToString use the same offsets, so a
 * layout change must be made in both places together. Unparsable sector and city card values fall
 * back to defaults, and the trailing flag block is optional in the string form.
 */
using System;
using Newtonsoft.Json.Linq;
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Dog
{
    /// <summary>
    /// 对应上层数据库中的dog表
    /// </summary>
    public class DogInfo
    {
        /// <summary>
        /// 地区代码
        /// </summary>
        public int CompanyID { get; set; }
        /// <summary>
        /// 允许空白卡标志
        /// </summary>
        public string AllowBlank { get; set; }
        /// <summary>
        /// 允许使用者卡标志
        /// </summary>
        public string AllowUser { get; set; }
        /// <summary>
        /// iCAS系统安全标志
        /// </summary>
        public string ICASID { get; set; }
        /// <summary>
        /// 出厂口令
        /// </summary>
        public string InitPsw { get; set; }
        /// <summary>
        /// 使用者口令
        /// </summary>
        public string UserPsw { get; set; }
        /// <summary>
        /// 出入口时段卡有效标志
        /// </summary>
        public string PValid { get; set; }
        /// <summary>
        /// 出入口时段卡结束日
        /// </summary>
        public DateTime PExpiryDate { get; set; }
        /// <summary>
        /// 公司符号
        /// </summary>
        public string PSymbol { get; set; }
        /// <summary>
        /// 扇区代码
        /// </summary>
        public int PSector1 { get; set; }
        /// <summary>
        /// 城市公交卡标记
        /// </summary>
        public int PCityCard { get; set; }
        /// <summary>
        /// 用车里程计算标志
        /// </summary>
        public string PDistance { get; set; }
        /// <summary>
        /// 空车空中存卡标志
        /// </summary>
        public string PDetector { get; set; }
        /// <summary>
        /// 监控卡有效标志
        /// </summary>
        public string VideoCard { get; set; }
        /// <summary>
        /// 卡片准入识别标志
        /// </summary>
        public string PCIdentify { get; set; }
        /// <summary>
        /// 月票读写标志
        /// </summary>
        public string PMonthPsw { get; set; }
        /// <summary>
        /// 月票充值类型
        /// </summary>
        public string PMPswMutex { get; set; }
        /// <summary>
        /// 维修保养卡有效标志
        /// </summary>
        public string AValid { get; set; }
        /// <summary>
        /// 维保卡结束日
        /// </summary>
        public DateTime? AExpiryDate { get; set; }
        /// <summary>
        /// 维保卡扇区号1
        /// </summary>
        public int ASector1 { get; set; }
        /// <summary>
        /// 维保卡扇区号2
        /// </summary>
        public int ASector2 { get; set; }
        /// <summary>
        /// 收费单位系统卡片标志
        /// </summary>
        public string TValid { get; set; }
        /// <summary>
        /// 当地公司系统卡片标志
        /// </summary>
        public string NValid { get; set; }
        /// <summary>
        /// 软件配置卡片标志
        /// </summary>
        public string SoftSetCard { get; set; }
        /// <summary>
        /// 充值机构系统卡片标志
        /// </summary>
        public string GValid { get; set; }
        /// <summary>
        /// 停车场有效标志
        /// </summary>
        public string EValid { get; set; }
        /// <summary>
        /// 检查站有效标志
        /// </summary>
        public string CValid { get; set; }
        /// <summary>
        /// 保安系统有效标志
        /// </summary>
        public string BValid { get; set; }
        /// <summary>
        /// 收费机构口令
        /// </summary>
        public string TollPsw { get; set; }
        /// <summary>
        /// 过期提醒时间
        /// </summary>
        public int ExpiredReminderTime { get; set; }
        /// <summary>
        /// 过期提醒间隔
        /// </summary>
        public int ExpiredReminderInterval { get; set; }

        public DogInfo()
        {
        }

        /// <summary>
        /// 数据库中的dog字段, 86位字符
        /// </summary>
        /// <param name="info"></param>
        public DogInfo(string info)
        {
            // The first four characters must be digits, since Convert throws otherwise; "0571"
            // gives 571.
            CompanyID = Convert.ToInt32(info.Substring(0, 4));
            AllowBlank = info.Substring(4, 1);
            AllowUser = info.Substring(5, 1);
            ICASID = info.Substring(6, 1);
            InitPsw = info.Substring(7, 12);
            // Both passwords are taken as 12 raw characters with no trimming.
            UserPsw = info.Substring(19, 12);

            PValid = info.Substring(31, 1);
            // Offsets 32-39 are read as year, month and day. This is not guarded, so an invalid
            // date throws out of the constructor.
            PExpiryDate = new DateTime(int.Parse(info.Substring(32, 4)), int.Parse(info.Substring(36, 2)), int.Parse(info.Substring(38, 2)));
            PSymbol = info.Substring(40, 4);
            try
            {
                // Sector text that is not a number falls back to 0.
                PSector1 = Convert.ToInt32(info.Substring(44, 2));
            }
            catch
            {
                PSector1 = 0;
            }
            try
            {
                PCityCard = Convert.ToInt32(info.Substring(46, 2));
            }catch
            {
                // Unlike the sectors, a bad city card value becomes -1. ToString writes it back as
                // "-1", which still fills two characters.
                PCityCard = -1;
            }
            // Offsets 48-53 each hold one flag character.
            PDistance = info.Substring(48, 1);
            PDetector = info.Substring(49, 1);
            VideoCard = info.Substring(50, 1);
            PCIdentify = info.Substring(51, 1);
            PMonthPsw = info.Substring(52, 1);
            PMPswMutex = info.Substring(53, 1);

            AValid = info.Substring(54, 1);
            // The maintenance expiry date at offsets 55-62 is parsed the same way and is also
            // unguarded.
            AExpiryDate = new DateTime(int.Parse(info.Substring(55, 4)), int.Parse(info.Substring(59, 2)), int.Parse(info.Substring(61, 2)));
            try
            {
                ASector1 = Convert.ToInt32(info.Substring(63, 2));
            }
            catch
            {
                ASector1 = 0;
            }
            try
            {
                ASector2 = Convert.ToInt32(info.Substring(65, 2));
            }
            catch
            {
                ASector2 = 0;
            }
            // Offsets 67-85 are optional. A shorter string throws inside this block and all eight
            // tail fields become empty, so a 67-character string gives a 67-character ToString.
            try
            {
                TValid = info.Substring(67, 1);
                NValid = info.Substring(68, 1);
                SoftSetCard = info.Substring(69, 1);
                GValid = info.Substring(70, 1);
                EValid = info.Substring(71, 1);
                CValid = info.Substring(72, 1);
                BValid = info.Substring(73, 1);
                TollPsw = info.Substring(74, 12);
            }catch
            {
                TValid = "";
                NValid = "";
                SoftSetCard = "";
                GValid = "";
                EValid = "";
                CValid = "";
                BValid = "";
                TollPsw = "";
            }
        }

        public DogInfo(JObject info)
        {
            // areaId must be present, because its value is converted without a null check.
            CompanyID = Convert.ToInt32(info["areaId"].ToString());
            // Values the JSON form does not carry get fixed values here: both allow flags "1", an
            // empty ICASID, 12-character password constants and later "0000" for PSymbol.
            AllowBlank = "1";
            AllowUser = "1";
            ICASID = "";
            InitPsw = "123456789012";
            UserPsw = "123456789012";

            //1
            if (info["pValid"] != null)
            {
                PValid = info["pValid"].ToString();
            }
            //8 00000000
            if (info["pExpiryDate"] != null)
            {
                // The value is converted by DateUtil.FromLong. Without the key the property stays
                // DateTime.MinValue, and ToString writes that in yyyyMMdd form.
                PExpiryDate = DateUtil.FromLong(info["pExpiryDate"].ToString());
            }
            PSymbol = "0000";
            try
            {
                // A missing key leaves 0, and a value that cannot be converted also gives 0.
                if (info["pSector1"] != null)
                {
                    PSector1 = Convert.ToInt32(info["pSector1"]);
                }
            }
            catch
            {
                PSector1 = 0;
            }
            try
            {
                // A missing key leaves 0, but an unconvertible value gives -1, as in the string
                // form.
                if (info["pCityCard"] != null)
                {
                    PCityCard = Convert.ToInt32(info["pCityCard"]);
                }
            }
            catch
            {
                PCityCard = -1;
            }
            //1
            if (info["pDistance"] != null)
            {
                // A flag whose key is missing stays null and adds no characters to ToString.
                PDistance = info["pDistance"].ToString();
            }
            //1
            if (info["pDetector"] != null)
            {
                PDetector = info["pDetector"].ToString();
            }
            //1
            if (info["videoCard"] != null)
            {
                VideoCard = info["videoCard"].ToString();
            }
            //1
            if (info["pcIdentify"] != null)
            {
                PCIdentify = info["pcIdentify"].ToString();
            }
            //1
            if (info["pMonthPsw"] != null)
            {
                PMonthPsw = info["pMonthPsw"].ToString();
            }
            //1
            if (info["pMPswMutex"] != null)
            {
                PMPswMutex = info["pMPswMutex"].ToString();
            }
            //1
            if (info["aValid"] != null)
            {
                AValid = info["aValid"].ToString();
            }
            //8 00000000
            if (info["aExpiryDate"] != null)
            {
                AExpiryDate = DateUtil.FromLong(info["aExpiryDate"].ToString());
            }
            try
            {
                if (info["aSector1"] != null)
                {
                    ASector1 = Convert.ToInt32(info["aSector1"].ToString());
                }
            }
            catch
            {
                ASector1 = 0;
            }
            try
            {
                if (info["aSector2"] != null)
                {
                    ASector2 = Convert.ToInt32(info["aSector2"].ToString());
                }
            }
            catch
            {
                ASector2 = 0;
            }
            // The tail flags start empty so that each missing key gives an empty string, like a
            // string without the optional tail.
            TValid = "";
            NValid = "";
            SoftSetCard = "";
            GValid = "";
            EValid = "";
            CValid = "";
            BValid = "";
            TollPsw = "";
            if (info["tValid"] != null)
            {
                TValid = info["tValid"].ToString();
            }
            if (info["nValid"] != null)
            {
                NValid = info["nValid"].ToString();
            }
            if (info["softSetCard"] != null)
            {
                SoftSetCard = info["softSetCard"].ToString();
            }
            if (info["gValid"] != null)
            {
                GValid = info["gValid"].ToString();
            }
            if (info["eValid"] != null)
            {
                EValid = info["eValid"].ToString();
            }
            if (info["cValid"] != null)
            {
                CValid = info["cValid"].ToString();
            }
            if (info["bValid"] != null)
            {
                BValid = info["bValid"].ToString();
            }
            if (info["tollPsw"] != null)
            {
                TollPsw = info["tollPsw"].ToString();
            }
            if(info["expiredReminderTime"] != null)
            {
                // The two reminder values exist only in the JSON form and are not written by
                // ToString. Their conversion is not guarded, so a non-numeric value throws.
                ExpiredReminderTime = Convert.ToInt32(info["expiredReminderTime"].ToString());
            }

            if(info["expiredReminderInterval"] != null)
            {
                ExpiredReminderInterval = Convert.ToInt32(info["expiredReminderInterval"].ToString());
            }

        }
        /// <summary>
        /// 将各个部分连成字符串,实际86个字符
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Fields are written in the order and widths the string constructor reads. For example
            // CompanyID 571 gives "0571", PSector1 3 gives "03", and a null AExpiryDate gives
            // "00000000". The result is 86 characters only when every field has its expected
            // width.
            return CompanyID.ToString().PadLeft(4, '0') +
                AllowBlank + AllowUser + ICASID
                + InitPsw + UserPsw
                + PValid + PExpiryDate.ToString("yyyyMMdd") + PSymbol +
                PSector1.ToString().PadLeft(2, '0') + PCityCard.ToString().PadLeft(2, '0') + PDistance + PDetector + VideoCard + PCIdentify + PMonthPsw + PMPswMutex
                + AValid + (AExpiryDate != null ? AExpiryDate.Value.ToString("yyyyMMdd") : "00000000") + ASector1.ToString().PadLeft(2, '0') + ASector2.ToString().PadLeft(2, '0')
                + TValid + NValid + SoftSetCard + GValid + EValid + CValid + BValid + TollPsw;
        }
    }
}

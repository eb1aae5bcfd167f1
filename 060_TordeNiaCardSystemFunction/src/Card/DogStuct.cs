/*
 * Holds the settings read from an encryption dongle and fills them from one fixed-width text
 * record, where character positions alone decide each field. The parameterless constructor leaves
 * every member at its default. The string constructor slices the record from left to right. A
 * record that ends before a slice throws from Substring unless that slice sits in one of the try
 * blocks. The two dates are read as a four-digit year, then a two-digit month and a two-digit day,
 * and an invalid date throws out of the constructor.
 */
using System;

namespace TordeNia.CardSystem.Function.Card
{
    /// <summary>
    /// 加密狗信息
    /// </summary>
    public class DogStuct
    {
        /// <summary>
        /// 企业ID
        /// </summary>
        public int CompanyID
        {
            get;
            set;
        }
        /// <summary>
        /// 加密狗内部允许空白卡数量
        /// </summary>
        public string AllowBlank
        {
            get;
            set;
        }
        /// <summary>
        /// 用户允许生成用户卡数量
        /// </summary>
        public string AllowUser
        {
            get;
            set;
        }
        /// <summary>
        /// 加密狗默认ICASID
        /// </summary>
        public string ICASID
        {
            get;
            set;
        }
        /// <summary>
        /// 初次登录口令
        /// </summary>
        public string InitPsw
        {
            get;
            set;
        }
        /// <summary>
        /// 加密狗登录口令
        /// </summary>
        public string UserPsw
        {
            get;
            set;
        }


        /*
         * 定位卡基本信息
         */
        /// <summary>
        /// 定位卡的有效性
        /// </summary>
        public string PValid
        {
            get;
            set;
        }
        /// <summary>
        /// 定位卡衍射日期
        /// </summary>
        public DateTime PExpiryDate
        {
            get;
            set;
        }
        /// <summary>
        /// 参数标识
        /// </summary>
        public string PSymbol
        {
            get;
            set;
        }

        /// <summary>
        /// 定位模式
        /// </summary>
        public int PSector1
        {
            get;
            set;
        }
        /// <summary>
        /// 城市代码
        /// </summary>
        public int PCityCard
        {
            get;
            set;
        }
        /// <summary>
        /// 测距模式
        /// </summary>
        public string PDistance
        {
            get;
            set;
        }
        /// <summary>
        /// 视频监控检测
        /// </summary>
        public string PDetector
        {
            get;
            set;
        }
        /// <summary>
        /// 视频监控地址
        /// </summary>
        public string VideoCard
        {
            get;
            set;
        }
        /// <summary>
        /// 终端鉴权
        /// </summary>
        public string PCIdentify
        {
            get;
            set;
        }
        /// <summary>
        /// 按月口令
        /// </summary>
        public string PMonthPsw
        {
            get;
            set;
        }
        /// <summary>
        /// 按月口令互斥
        /// </summary>
        public string PMPswMutex
        {
            get;
            set;
        }


        /*
         * 授时卡基本信息
         */
        /// <summary>
        /// 授时卡有效性
        /// </summary>
        public string AValid
        {
            get;
            set;
        }
        /// <summary>
        /// 授时卡衍射日期
        /// </summary>
        public DateTime? AExpiryDate
        {
            get;
            set;
        }
        /// <summary>
        /// 授时模式
        /// </summary>
        public int ASector1
        {
            get;
            set;
        }
        /// <summary>
        /// 校准时间类型
        /// </summary>
        public int ASector2
        {
            get;
            set;
        }


        /*
         * 权限卡信息
         */
        /// <summary>
        /// 特权卡
        /// </summary>
        public string TValid
        {
            get;
            set;
        }
        /// <summary>
        /// 管理卡
        /// </summary>
        public string NValid
        {
            get;
            set;
        }
        /// <summary>
        /// 软件设防监控管理卡
        /// </summary>
        public string SoftSetCard
        {
            get;
            set;
        }
        /// <summary>
        /// GPRS定制卡
        /// </summary>
        public string GValid
        {
            get;
            set;
        }
        /// <summary>
        /// 环境配置卡
        /// </summary>
        public string EValid
        {
            get;
            set;
        }
        /// <summary>
        /// 软件配置卡
        /// </summary>
        public string CValid
        {
            get;
            set;
        }
        /// <summary>
        /// 代理商卡
        /// </summary>
        public string BValid
        {
            get;
            set;
        }
        /// <summary>
        /// 收费口令
        /// </summary>
        public string TollPsw
        {
            get;
            set;
        }

        public DogStuct()
        {

        }

        /// <summary>
        /// Layout by character index: 0-3 company ID; 4, 5 and 6 one character each; 7-18 and 19-30
        /// two 12-character passwords; 31 flag; 32-39 first date; 40-43 symbol; 44-45 and 46-47 two
        /// 2-digit numbers; 48-54 seven one-character fields; 55-62 second date; 63-64 and 65-66
        /// two 2-digit numbers; 67-73 seven flags; 74-85 a 12-character password. A complete record
        /// is therefore 86 characters. A null info throws NullReferenceException at the first
        /// Substring.
        /// </summary>
        public DogStuct(string info)
        {
            // This slice has no fallback, so text such as "12A4" makes Convert.ToInt32 throw and
            // the whole constructor fails.
            this.CompanyID = Convert.ToInt32(info.Substring(0, 4));
            this.AllowBlank = info.Substring(4, 1);
            this.AllowUser = info.Substring(5, 1);
            this.ICASID = info.Substring(6, 1);
            this.InitPsw = info.Substring(7, 12);
            this.UserPsw = info.Substring(19, 12);
            this.PValid = info.Substring(31, 1);
            // A month slice of "13", or a day that the month does not have, makes the DateTime
            // constructor throw ArgumentOutOfRangeException, and nothing catches it.
            this.PExpiryDate = new DateTime( int.Parse(info.Substring(32, 4)),
            int.Parse(info.Substring(36, 2)), int.Parse(info.Substring(38, 2)));
            this.PSymbol = info.Substring(40, 4);
            // A slice that is not a number, for example "--", makes Convert.ToInt32 throw a
            // FormatException, and the field then falls back to 0 instead of failing the
            // constructor.
            try
            {
                this.PSector1 = Convert.ToInt32(info.Substring(44, 2));
            }
            catch
            { 
                this.PSector1 = 0;
            }
            try
            {
                this.PCityCard = Convert.ToInt32(info.Substring(46, 2));
            }
            catch
            { 
                // The fallback here is -1, not the 0 used by the other numeric slices, so a failed
                // parse can be told apart from a parsed "00".
                this.PCityCard = -1;
            }
            this.PDistance = info.Substring(48, 1);
            this.PDetector = info.Substring(49, 1);
            this.VideoCard = info.Substring(50, 1);
            this.PCIdentify = info.Substring(51, 1);
            this.PMonthPsw = info.Substring(52, 1);
            this.PMPswMutex = info.Substring(53, 1);
            this.AValid = info.Substring(54, 1);
            // The property is nullable, but this constructor always assigns it. Only an object
            // built with the parameterless constructor has it null.
            this.AExpiryDate = new DateTime(
                    int.Parse(info.Substring(55, 4)),
                    int.Parse(info.Substring(59, 2)),
                    int.Parse(info.Substring(61, 2))
                    );
            try
            {
                this.ASector1 = Convert.ToInt32(info.Substring(63, 2));
            }
            catch 
            {
                this.ASector1 = 0;
            }
            try
            {
                this.ASector2 = Convert.ToInt32(info.Substring(65, 2));
            }
            catch 
            {
                this.ASector2 = 0;
            }
            // The seven flags and the toll password share one try. If any slice fails, every one
            // of them is reset to "". Example: an 80-character record fills all seven flags, then
            // Substring(74, 12) throws, and the catch blanks the flags that had already been read.
            try
            {
                this.TValid = info.Substring(67, 1);
                this.NValid = info.Substring(68, 1);
                this.SoftSetCard = info.Substring(69, 1);
                this.GValid = info.Substring(70, 1);
                this.EValid = info.Substring(71, 1);
                this.CValid = info.Substring(72, 1);
                this.BValid = info.Substring(73, 1);
                this.TollPsw = info.Substring(74, 12);
            }
            catch
            {
                this.TValid = "";
                this.NValid = "";
                this.SoftSetCard = "";
                this.GValid = "";
                this.EValid = "";
                this.CValid = "";
                this.BValid = "";
                this.TollPsw = "";
            }
        }
    }
}

/*
 * Describes one cash-handling kiosk as a DeviceBase record. It covers station identity and
 * address, receipt header and footer, note and coin counts in and out, change-box upper and lower
 * limits, reserve coins, card-reader and audio settings. Data annotations carry the form labels
 * and validation rules. The DeviceBase overrides supply the name, type label, IP, prefix and type
 * id. The reader-type lookup is loaded once into a static dictionary shared by every instance.
 * Saving a new device first rejects a duplicate WorkStationNo and then hands the object to the
 * repository; deleting goes straight to the repository.
 */
using PELVOTO.BLL;
using PELVOTO.DeviceDeploy.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// 自助机
    /// </summary>
    public class SelfServiceDevice : DeviceBase
    {
        /// <summary>
        /// The displayed name is the station number WorkStationNo, not WorkName, so two kiosks with
        /// the same WorkName still show distinct names.
        /// </summary>
        public override string Name
        {
            get
            {
                return this.WorkStationNo;
            }
        }
        /// <summary>
        /// Fixed type label returned for every instance.
        /// </summary>
        public override string TypeName
        {
            get
            {
                return "自助机";
            }
        }
        public override string Ip
        {
            get
            {
                return this.IP;
            }
        }
        /// <summary>
        /// Fixed prefix "AU" exposed to the base class through this override.
        /// </summary>
        protected override string Prefix
        {
            get
            {
                return "AU";
            }
        }

        /// <summary>
        /// 自助机ID
        /// </summary>
        [Display(Name = "编号")]
        public short ATMID { get; set; }

        /// <summary>
        /// 自助机名称
        /// </summary>

        [RegularExpression(@"^[\w\W]{1,8}$", ErrorMessage = "名称不能多于4个汉字")]
        [Display(Name = "自助机名称")]
        public string WorkName { get; set; }

        /// <summary>
        /// 当前版本号
        /// </summary>
        [Display(Name = "自助机版本号")]
        public string VerNumber { get; set; }

        /// <summary>
        /// 是否计费
        /// </summary>
        [Display(Name = "是否收费")]
        public bool? IsToll { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        [RegularExpression(@"^[\w\W]{1,20}$", ErrorMessage = "不能为空,且最多20个字符")]
        [Display(Name = "编号")]
        [Required]
        public string WorkStationNo { get; set; }

        /// <summary>
        /// 所属站点
        /// </summary>
        [Display(Name = "场所")]
        public short SiteID { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        [Required]
        [RegularExpression(@"^([1-9]|[1-9][0-9]|1\d{1,2}|2[0-1][0-9]|22[0-3])\.([0-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-5])\.([0-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-5])\.([1-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-4])$", ErrorMessage = "IP地址格式错误,例如192.168.1.100")]
        [Display(Name = "IP地址")]
        public string IP { get; set; }

        /// <summary>
        /// 通讯地址
        /// </summary>
        [RegularExpression(@"^\d{3,5}$", ErrorMessage = "格式错误,请输入3-5个数字")]
        [Display(Name = "通讯地址")]
        [Required]
        public short Addr { get; set; }

        /// <summary>
        /// 小票头
        /// </summary>
        [Display(Name = "小票标题", Prompt = "小票打印头部")]
        [RegularExpression(@"^[\w\W]{1,20}$", ErrorMessage = "最多20个字符")]
        public string Header { get; set; }

        /// <summary>
        /// 小票尾
        /// </summary>
        [Display(Name = "小票结尾", Prompt = "小票打印尾部")]
        [RegularExpression(@"^[\w\W]{1,20}$", ErrorMessage = "最多20个字符")]
        public string Footer { get; set; }

        /// <summary>
        /// 收费员
        /// </summary>
        [Display(Name = "收费员")]
        public Int16? TollOperID { get; set; }

        /// <summary>
        /// 收费工作站
        /// </summary>
        [Display(Name = "收费工作站")]
        public string ChargeWorkStationNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [RegularExpression(@"^[\w\W]{0,50}$", ErrorMessage = "最多50个字符")]
        [Display(Name = "备注")]
        public string Remark { get; set; }

        /// <summary>
        /// 纸币入口100张数
        /// </summary>
        [Display(Name = "100元纸币张数")]
        public Int16? Cash_In_100 { get; set; }

        /// <summary>
        /// 纸币入口50张数
        /// </summary>
        [Display(Name = "50元纸币张数")]
        public Int16? Cash_In_50 { get; set; }

        /// <summary>
        /// 纸币入口20张数
        /// </summary>
        [Display(Name = "20元纸币张数")]
        public Int16? Cash_In_20 { get; set; }

        /// <summary>
        /// 纸币入口10张数
        /// </summary>
        [Display(Name = "10元纸币张数")]
        public Int16? Cash_In_10 { get; set; }

        /// <summary>
        /// 纸币入口5张数
        /// </summary>
        [Display(Name = "5元纸币张数")]
        public Int16? Cash_In_5 { get; set; }

        /// <summary>
        /// 纸币入口2张数
        /// </summary>
        [Display(Name = "2元纸币张数")]
        public Int16? Cash_In_2 { get; set; }

        /// <summary>
        /// 纸币入口1张数
        /// </summary>
        [Display(Name = "1元纸币张数")]
        public Int16? Cash_In_1 { get; set; }

        /// <summary>
        /// 纸币入口5角张数
        /// </summary>
        [Display(Name = "5角纸币张数")]
        public Int16? Cash_In_05 { get; set; }

        /// <summary>
        /// 硬币入口1张数
        /// </summary>
        [Display(Name = "1元硬币个数")]
        public Int16? Coin_In_1 { get; set; }

        /// <summary>
        /// 硬币入口0.5张数
        /// </summary>
        [Display(Name = "5角硬币个数")]
        public Int16? Coin_In_05 { get; set; }

        /// <summary>
        /// 纸币出口100张数
        /// </summary>

        public Int16? Cash_Out_100 { get; set; }

        /// <summary>
        /// 纸币出口50张数
        /// </summary>
        [Display(Name = "50元纸币张数")]
        public Int16? Cash_Out_50 { get; set; }

        /// <summary>
        /// 纸币出口20张数
        /// </summary>
        [Display(Name = "20元纸币张数")]
        public Int16? Cash_Out_20 { get; set; }

        /// <summary>
        /// 纸币出口10张数
        /// </summary>
        [Display(Name = "10元纸币张数")]
        public Int16? Cash_Out_10 { get; set; }

        /// <summary>
        /// 纸币出口5张数
        /// </summary>
        [Display(Name = "5元纸币张数")]
        public Int16? Cash_Out_5 { get; set; }

        /// <summary>
        /// 纸币出口2张数
        /// </summary>
        [Display(Name = "2元纸币张数")]
        public Int16? Cash_Out_2 { get; set; }

        /// <summary>
        /// 纸币出口1张数
        /// </summary>
        [Display(Name = "1元纸币张数")]
        public Int16? Cash_Out_1 { get; set; }

        /// <summary>
        /// 纸币出口5角张数
        /// </summary>

        [Display(Name = "5角纸币张数")]
        public Int16? Cash_Out_05 { get; set; }

        /// <summary>
        /// 硬币出口1张数
        /// </summary>
        [Display(Name = "1元硬币个数")]
        public Int16? Coin_Out_1 { get; set; }

        /// <summary>
        /// 硬币出口0.5张数
        /// </summary>
        [Display(Name = "5角硬币个数")]
        public Int16? Coin_Out_05 { get; set; }


        /// <summary>
        /// 纸币找零箱50上限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "纸币50元找零箱上限")]
        public Int16? Cash_Out_U_50 { get; set; }

        /// <summary>
        /// 纸币找零箱20上限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "纸币20元找零箱上限")]
        public Int16? Cash_Out_U_20 { get; set; }

        /// <summary>
        /// 纸币找零箱10上限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "纸币10元找零箱上限")]
        public Int16? Cash_Out_U_10 { get; set; }

        /// <summary>
        /// 纸币找零箱5上限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "纸币5元找零箱上限")]
        public Int16? Cash_Out_U_5 { get; set; }

        /// <summary>
        /// 纸币找零箱1上限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "纸币1元找零箱上限")]
        public Int16? Cash_Out_U_1 { get; set; }

        /// <summary>
        /// 硬币找零箱1上限
        /// </summary>
        [RegularExpression(@"^[1-9]$|^[1-9]\d$|^[1-5]\d{2}$|^600$", ErrorMessage = "找零上限1元硬币数量1至600之间")]
        [Display(Name = "硬币1元找零箱上限")]
        public Int16? Coin_Out_U_1 { get; set; }

        /// <summary>
        /// 硬币找零箱0.5上限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "硬币0.5元找零箱上限")]
        public Int16? Coin_Out_U_05 { get; set; }

        /// <summary>
        /// 纸币找零箱50下限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "纸币50元找零箱报警下限")]
        public Int16? Cash_Out_L_50 { get; set; }

        /// <summary>
        /// 纸币找零箱20下限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "纸币20元找零箱报警下限")]
        public Int16? Cash_Out_L_20 { get; set; }

        /// <summary>
        /// 纸币找零箱10下限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "纸币10元找零箱报警下限")]
        public Int16? Cash_Out_L_10 { get; set; }

        /// <summary>
        /// 纸币找零箱5下限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "纸币5元找零箱报警下限")]
        public Int16? Cash_Out_L_5 { get; set; }

        /// <summary>
        /// 纸币找零箱1下限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "纸币1元找零箱报警下限")]
        public Int16? Cash_Out_L_1 { get; set; }

        /// <summary>
        /// 硬币找零箱1下限
        /// </summary>
        [RegularExpression(@"^[2-9]\d$|^[1-5]\d{2}$|^600$", ErrorMessage = "找零下限1元硬币数量不能小于20个且不能大于600个")]
        [Display(Name = "硬币1元找零箱报警下限")]
        public Int16? Coin_Out_L_1 { get; set; }

        /// <summary>
        /// 硬币找零箱0.5下限
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "硬币0.5元找零箱报警下限")]
        public Int16? Coin_Out_L_05 { get; set; }

        /// <summary>
        /// 纸币钱箱上限
        /// </summary>
        [Display(Name = "钱箱最大纸币张数")]
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        public Int16? Cash_In_U { get; set; }

        /// <summary>
        /// 1元硬币备用金
        /// </summary>
        [Display(Name = "1元硬币备用金个数")]
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        public Int32? ReserveMoneyOne { get; set; }

        /// <summary>
        /// 0.5元硬币备用金
        /// </summary>
        [Display(Name = "5毛硬币备用金个数")]
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        public Int32? ReserveMoneyFiveAngle { get; set; }

        /// <summary>
        /// 读卡器类型
        /// </summary>
        [Display(Name = "读卡器类型")]
        public Int16? ReaderType { get; set; }

        /// <summary>
        /// 吞卡器超时时间
        /// </summary>
        [Display(Name = "吞卡超时时间")]
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        public Int16? CardTimeOut { get; set; }

        /// <summary>
        /// 音频服务地址
        /// </summary>
        [RegularExpression(@"^[\w\W]{1,20}$", ErrorMessage = "最多20个字符")]
        [Display(Name = "音频服务地址")]
        public string AudioIP { get; set; }

        /// <summary>
        /// 音频服务端口
        /// </summary>
        [Display(Name = "音频服务端口")]
        public Int32? AudioPort { get; set; }

        /// <summary>
        /// 车牌前缀
        /// </summary>
        [Display(Name = "车牌默认前缀")]
        [RegularExpression(@"^[\w\W]{1,10}$", ErrorMessage = "最多10个字符")]
        public string PlatePrefix { get; set; }

        /// <summary>
        /// 一元找零最高警戒值
        /// </summary>
        [Display(Name = "1元找零最高警戒值")]
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        public Int16? MaxAlertValue_1 { get; set; }

        /// <summary>
        /// 0.5元找零最高警戒值
        /// </summary>
        [Display(Name = "0.5元找零最高警戒值")]
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        public Int16? MaxAlertValue_05 { get; set; }

        /// <summary>
        /// 1元找零最低警戒值
        /// </summary>
        [Display(Name = "1元找零最低警戒值")]
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        public Int16? MinAlertValue_1 { get; set; }

        /// <summary>
        /// 0.5元找零最低警戒值
        /// </summary>
        [RegularExpression(@"^\d{1,4}$", ErrorMessage = "最多4个数字")]
        [Display(Name = "0.5元找零最低警戒值")]
        public Int16? MinAlertValue_05 { get; set; }

        /// <summary>
        /// 日志文件的共享目录
        /// </summary>
        [Display(Name = "日志文件的共享目录")]
        [RegularExpression(@"^[\w\W]{1,200}$", ErrorMessage = "最多200个字符")]
        public string LogDirectory { get; set; }

        /// <summary>
        /// Starts the note change-box upper limits, all change-box lower limits and the coin output
        /// counts Coin_Out_1 and Coin_Out_05 at 0. Every other nullable field, including
        /// Coin_Out_U_1 and Coin_Out_U_05, starts as null.
        /// </summary>
        public SelfServiceDevice()
        {
            Cash_Out_U_50 = 0;
            Cash_Out_U_20 = 0;
            Cash_Out_U_10 = 0;
            Cash_Out_U_5 = 0;
            Cash_Out_U_1 = 0;
            Coin_Out_1 = 0;
            Coin_Out_05 = 0;

            //纸币找零箱报警下限
            Cash_Out_L_50 = 0;
            // The remaining note lower limits and both coin lower limits are zeroed the same way.
            Cash_Out_L_20 = 0;
            Cash_Out_L_10 = 0;
            Cash_Out_L_5 = 0;
            Cash_Out_L_1 = 0;
            Coin_Out_L_1 = 0;
            Coin_Out_L_05 = 0;
        }

        /// <summary>
        /// Static lock object shared by all instances, used only to guard the first load of the
        /// reader-type dictionary.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Static cache shared across instances; it stays null until ReaderTypes is first read.
        /// </summary>
        private static Dictionary<int, string> _readerTypes;

        /// <summary>
        /// 读卡器类型集合
        /// </summary>
        public Dictionary<int, string> ReaderTypes
        {
            // Double-checked loading. The outer null check skips the lock on every read after the
            // first. The inner check stops a second thread that was waiting on the lock from
            // loading the list again.
            get
            {
                if (_readerTypes == null)
                {
                    lock (_lock)
                    {
                        if (_readerTypes == null)
                        {
                            // Keeps only Sys_TypeList entries whose SysType is "ReaderType" and
                            // LangID is 1, keyed by ItemID with ItemValue as the text.
                            // ToDictionary throws ArgumentException on a repeated ItemID; in that
                            // case the field stays null and the next read retries.
                            _readerTypes = Sys_TypeList.Instance()
                                .GetList()
                                .Where(i => i.SysType == "ReaderType" && i.LangID == 1)
                                .ToDictionary(i => i.ItemID, i => i.ItemValue);
                        }
                    }
                }
                // Later changes to the type list are not seen, because the dictionary is built
                // once per process and never refreshed.
                return _readerTypes;
            }
        }

        /// <summary>
        /// Fixed type id 1200 reported to the base class.
        /// </summary>
        protected override int TypeID
        {
            get
            {
                return 1200;
            }
        }

        /// <summary>
        /// Computes a suggested station number from the numbers already in use.
        /// </summary>
        public override string GetDefaultNo()
        {
            // Gathers the WorkStationNo of every stored SelfServiceDevice so that the base
            // overload can produce a number based on them.
            var list = Gets<SelfServiceDevice>().Select(i => i.WorkStationNo);
            return base.GetDefaultNo(list);
        }

        /// <summary>
        /// Persists this device and returns the repository's success flag.
        /// </summary>
        protected override bool SaveDevice()
        {
            // The duplicate check runs only for a new record; an existing record goes straight to
            // Save.
            if (IsNew)
            {
                // Uses string == between station numbers, which is ordinal and case-sensitive, so
                // "AU01" and "au01" are treated as different numbers.
                bool exist = Gets<SelfServiceDevice>().Any(i => i.WorkStationNo == this.WorkStationNo);
                // Throwing here stops the method before the repository call, so nothing is written
                // for a duplicate number.
                if (exist) throw new Exception("编号不能重复");
            }
            // A fresh repository for SelfServiceDevice is created on each call and writes this
            // instance.
            return RepositoryService.Create<SelfServiceDevice>().Save(this);
        }

        /// <summary>
        /// Removes this device through a repository created for SelfServiceDevice and returns its
        /// result.
        /// </summary>
        internal override bool DeleteDevice()
        {
            return RepositoryService.Create<SelfServiceDevice>().Delete(this);
        }
    }
}

namespace TordeNia.Touch.Models
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Kiosk configuration mapped from the device table; the cash and coin fields count notes and
    /// coins per denomination, split into intake, change, vault and low-level groups.
    /// </summary>
    public class Model_SelfServiceDevice
    {
        /// <summary>
        /// Static lock and reader-type map shared by all instances; neither is used by the members
        /// shown.
        /// </summary>
        static readonly object _lock = new object();

        static Dictionary<int, string> _readerTypes;
        /// <summary>
        /// DB：self_service_device_3
        /// ATMID 
        /// </summary>
        public Int16 ATMID { get; set; }
        /// <summary>
        /// Read from the application config on every access, not from the database, so it is null
        /// when the "wsNo" key is missing and cannot be set.
        /// </summary>
        public string WorkStationNo {
            get {
                return System.Configuration.ConfigurationManager.AppSettings["wsNo"];
            } }
        /// <summary>
        /// DB：Device_ID
        /// 设备逻辑ID
        /// </summary>
        public Int16 DeviceID { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 部门ID
        /// </summary>
        public Int16 SiteID { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// IP
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 车道地址
        /// </summary>
        public Int16 Addr { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 收费小票抬头
        /// </summary>
        public string Header { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 尾
        /// </summary>
        public string Footer { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 收费员
        /// </summary>
        public Int16? TollOperID { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 设备工作站号 PC NO
        /// </summary>
        public string ChargeWorkStationNo { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 设备备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币进箱 100
        /// </summary>
        public Int16? Cash_In_100 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币进箱 50
        /// </summary>
        public Int16? Cash_In_50 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币进箱 20
        /// </summary>
        public Int16? Cash_In_20 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币进箱 10
        /// </summary>
        public Int16? Cash_In_10 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币进箱 5
        /// </summary>
        public Int16? Cash_In_5 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币进箱 2
        /// </summary>
        public Int16? Cash_In_2 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币进箱 1
        /// </summary>
        public Int16? Cash_In_1 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币进箱 0.5
        /// </summary>
        public Int16? Cash_In_05 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 硬币进箱 1
        /// </summary>
        public Int16? Coin_In_1 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 硬币进箱 0.5
        /// </summary>
        public Int16? Coin_In_05 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币找零 100
        /// </summary>
        public Int16? Cash_Out_100 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币找零 50
        /// </summary>
        public Int16? Cash_Out_50 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币找零 20
        /// </summary>
        public Int16? Cash_Out_20 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币找零 10
        /// </summary>
        public Int16? Cash_Out_10 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币找零 5
        /// </summary>
        public Int16? Cash_Out_5 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币找零 2
        /// </summary>
        public Int16? Cash_Out_2 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币找零 1
        /// </summary>
        public Int16? Cash_Out_1 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币找零 0.5
        /// </summary>
        public Int16? Cash_Out_05 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 硬币找零 1
        /// </summary>
        public Int16? Coin_Out_1 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 硬币找零 0.5
        /// </summary>
        public Int16? Coin_Out_05 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币金库 50
        /// </summary>
        public Int16? Cash_Out_U_50 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币金库 20
        /// </summary>
        public Int16? Cash_Out_U_20 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币金库 10
        /// </summary>
        public Int16? Cash_Out_U_10 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币金库 5
        /// </summary>
        public Int16? Cash_Out_U_5 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币金库 1
        /// </summary>
        public Int16? Cash_Out_U_1 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 硬币金库 1
        /// </summary>
        public Int16? Coin_Out_U_1 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 硬币金库 0.5
        /// </summary>
        public Int16? Coin_Out_U_05 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币低币 50
        /// </summary>
        public Int16? Cash_Out_L_50 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币低币 20
        /// </summary>
        public Int16? Cash_Out_L_20 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币低币 10
        /// </summary>
        public Int16? Cash_Out_L_10 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币低币 5
        /// </summary>
        public Int16? Cash_Out_L_5 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 纸币低币 1
        /// </summary>
        public Int16? Cash_Out_L_1 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 硬币低币 1
        /// </summary>
        public Int16? Coin_Out_L_1 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 硬币低币 0.5
        /// </summary>
        public Int16? Coin_Out_L_05 { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 尾币存量
        /// </summary>
        public Int16? Cash_In_U { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 读卡器类型
        /// </summary>
        public Int16? ReaderType { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 读卡超时
        /// </summary>
        public Int16? CardTimeOut { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 语音服务器IP
        /// </summary>
        public string AudioIP { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 语音服务器端口
        /// </summary>
        public Int32? AudioPort { get; set; }
        /// <summary>
        /// 车牌前缀
        /// </summary>
        public string PlatePrefix { get; set; }
        /// <summary>
        /// DB：self_service_device_3
        /// 状态
        /// </summary>
        public Int16? CurrentState { get; set; }

        /// <summary>
        /// DB：Work_Name
        /// 程式名称
        /// </summary>
        public string WorkName { get; set; }

        /// <summary>
        /// DB：Ver_Number
        /// 程式编号
        /// </summary>
        public string VerNumber { get; set; }

        /// <summary>
        /// DB：Reserve_Money_One
        /// 预留零钱-1元
        /// </summary>
        public int ReserveMoneyOne { get; set; }
        /// <summary>
        /// DB：Reserve_Money_Five_Angle
        /// 预留零钱-5角
        /// </summary>
        public int ReserveMoneyFiveAngle { get; set; }
        /// <summary>
        /// DB：Is_Toll
        /// 是否计费
        /// </summary>
        public bool IsToll { get; set; }
        /// <summary>
        /// 一元硬币正常工作最大数量
        /// </summary>
        public Int16? MaxAlertValue_1 { get; set; }
        /// <summary>
        /// 五角硬币正常工作最大数量
        /// </summary>
        public Int16? MaxAlertValue_05 { get; set; }
        /// <summary>
        /// 一元硬币正常工作最小数量
        /// </summary>
        public Int16? MinAlertValue_1 { get; set; }
        /// <summary>
        /// 五角硬币正常工作最小数量
        /// </summary>
        public Int16? MinAlertValue_05 { get; set; }
        /// <summary>
        /// 是否立即开票 0关闭，1开启
        /// </summary>
        public bool TaxFlag { get; set; }

        /// <summary>
        /// Only the vault, coin change and low-level counts start at 0; every other nullable count,
        /// including the note change counts and all intake counts, stays null until loaded, so code
        /// that sums them must handle null.
        /// </summary>
        public Model_SelfServiceDevice()
        {
            this.Cash_Out_U_50 = 0;
            this.Cash_Out_U_20 = 0;
            this.Cash_Out_U_10 = 0;
            this.Cash_Out_U_5 = 0;
            this.Cash_Out_U_1 = 0;
            
            // Coin change counts start at 0 here, but the note change counts (Cash_Out_100 to
            // Cash_Out_05) keep their null default.
            this.Coin_Out_1 = 0;
            this.Coin_Out_05 = 0;
            
            // Low-level counts start at 0, so a device whose thresholds are never loaded reads as
            // having no low limit.
            this.Cash_Out_L_50 = 0;
            this.Cash_Out_L_20 = 0;
            this.Cash_Out_L_10 = 0;
            this.Cash_Out_L_5 = 0;
            this.Cash_Out_L_1 = 0;
           
            this.Coin_Out_L_1 = 0;
            this.Coin_Out_L_05 = 0;
        }


       
    }
}

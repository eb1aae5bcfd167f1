/*
 * Loads the card-center connection settings and the parking indicator light colors from the data
 * service into static state. It also maps a light status to one of those colors and to a display
 * name. InitData must run first; until then both colors stay at 0. Each load step logs its own
 * failure as a warning, so one failing step does not stop the other.
 */
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Server.Services;
using System;

namespace TordeNia.ParkLotSystem.Server
{
    /// <summary>
    /// 系统通用类
    /// </summary>
    public static class SystemUtil
    {
        /// <summary>
        /// Holds the color code loaded by InitData; it stays 0 if loading fails.
        /// </summary>
        private static int _parkingLightColorOnFullParking = 0;
        /// <summary>
        /// 车位满位时指示灯颜色
        /// </summary>
        public static int ParkingLightColorOnFullParking
        {
            get
            {
                return _parkingLightColorOnFullParking;
            }
            set
            {
                _parkingLightColorOnFullParking = value;
            }
        }

        private static int _parkingLightColorOnUnfullParking = 0;
        /// <summary>
        /// 车位未满位时指示灯颜色
        /// </summary>
        public static int ParkingLightColorOnUnfullParking
        {
            get
            {
                return _parkingLightColorOnUnfullParking;
            }
            set
            {
                _parkingLightColorOnUnfullParking = value;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public static bool InitData()
        {
            // Declared outside the try blocks so the second block can reuse the service created in
            // the first; if creating it throws, dataService stays null and the color step is
            // skipped.
            ServiceFactory serviceFactory = null;
            IDataService dataService = null;
            try
            {
                serviceFactory = new ServiceFactory();
                dataService = serviceFactory.CreateDataService();

                #region 一卡通接口信息

                SDK.CaCenter.CaCenterUtil.ServerAddress = dataService.GetCenterServerAddress();
                if (!String.IsNullOrEmpty(SDK.CaCenter.CaCenterUtil.ServerAddress))
                {
                    SDK.CaCenter.CaCenterUtil.ServerAddress = "http://" + SDK.CaCenter.CaCenterUtil.ServerAddress;
                }
                SDK.CaCenter.CaCenterUtil.PrivateKey = dataService.GetCenterPrivateKey();

                #endregion 一卡通接口信息
            }
            catch (Exception e)
            {
                Log.Warn("获取一卡通接口配置时出现错误：", e);
            }

            try
            {
                if (dataService != null)
                {
                    ParkingLightColorOnFullParking = dataService.GetParkingLightColorOnFullParking();
                    ParkingLightColorOnUnfullParking = dataService.GetParkingLightColorOnUnfullParking();
                }
            }
            catch (Exception e)
            {
                Log.Warn("获取车位指示灯颜色时出现错误：", e);
            }

            // Returns true even when both steps failed, so errors show up only in the log.
            return true;
        }

        public static int GetParkingLightColor(int lightStatus)
        {
            // Status 0 selects the not-full color, and any other value, including negative ones,
            // selects the full color.
            return lightStatus == 0 ? ParkingLightColorOnUnfullParking : ParkingLightColorOnFullParking;
        }

        public static string GetParkingLightColorName(int lightStatus)
        {
            string colorName = null;
            //1：红 2：黄 0：绿
            switch (GetParkingLightColor(lightStatus))
            {
                case ParkingLightColorType.Green:
                    colorName = "绿色";
                    break;

                case ParkingLightColorType.Red:
                    colorName = "红色";
                    break;

                case ParkingLightColorType.Yellow:
                    colorName = "黄色";
                    break;

                // Any color code that matches none of the three constants is shown as the light
                // being off.
                default:
                    colorName = "熄灭";
                    break;
            }
            return colorName;
        }
    }
}

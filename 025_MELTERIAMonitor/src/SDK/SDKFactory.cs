/*
 * Picks device-integration implementations by vendor code and exposes settings read from the
 * application's appSettings. The settings properties re-read configuration on every access and
 * fall back to a default when a key is missing or cannot be parsed.
 */
using MELTERIA.BLL;
using MELTERIA.Unity;
using MELTERIA.Unity.Common;
using System;
using System.Configuration;
using MELTERIA.Entity;

namespace MELTERIA.Monitor.SDK
{
    public static class SDKFactory
    {
        /// <summary>
        /// 温度数据平台
        /// </summary>
        /// <param name="lCommand"></param>
        /// <param name="pAlarmInfo"></param>
        public delegate void DeviceTemperatureRecordCallBack(int lCommand, TemperatureRecord pAlarmInfo);

        /// <summary>
        /// 是否上报闸机进出记录到卡点
        /// </summary>
        public static bool UploadGateIORecordCat
        {
            get
            {
                // Stays false when the key is missing, empty, or not a value bool.Parse accepts
                // such as "true" or "False".
                var v = false;
                if (!string.IsNullOrEmpty(Get("UploadGateIORecordCat")))
                {
                    try
                    {
                        v = bool.Parse(Get("UploadGateIORecordCat"));
                    }
                    catch
                    {
                    }
                }
                return v;
            }
        }
        /// <summary>
        /// [人脸设备] 输出的韦根的卡号类型，0高位在前，1低位在前
        /// </summary>
        public static int FaceWGCardNoType
        {
            get
            {
                // Any integer that parses is returned, not just 0 or 1; ParseCardRequest treats
                // every nonzero value as the zero-padding case.
                var type = Get("FaceWGCardNoType");
                if (!string.IsNullOrEmpty(type))
                {
                    try
                    {
                        return int.Parse(type);
                    }
                    catch { }
                }
                return 0;
            }
        }

        #region 人脸服务工厂

        /// <summary>
        /// 获取人脸服务实例
        /// </summary>
        /// <param name="vendor">产商代码</param>
        /// <returns></returns>
        public static IFaceService GetFaceService(string vendor)
        {
            // Vendor codes are matched case-sensitively, and an unknown code returns null, so
            // callers must check the result.
            IFaceService IService = null;
            switch (vendor)
            {
                case "HQ":
                    IService = new HaiqingFaceService();
                    break;
                case "ZS":
                    IService = new ZSFaceService();
                    break;
            }
            return IService;
        }
        /// <summary>
        /// 获取SDK实例
        /// </summary>
        /// <param name="vendor">产商代码 1:海康, 2:航兴</param>
        /// <returns></returns>
        public static ISdkHanddler GetSdkHanddler(string vendor)
        {
            // Unlike GetFaceService, an unknown code throws NotImplementedException instead of
            // returning null.
            switch (vendor)
            {
                case "1": return new MELTERIA.Monitor.SDK.HK.HkSdkHanddler();
                case "2": return new MELTERIA.Monitor.SDK.HX.HxSdkHanddler();
            }
            throw new NotImplementedException("未实现的设备接口");
        }
        public static string Get(string key)
        {
            // AppSettings returns null for a missing key, which the properties above treat the
            // same as an empty value.
            return System.Configuration.ConfigurationManager.AppSettings[key];
        }
        #endregion
    }
}

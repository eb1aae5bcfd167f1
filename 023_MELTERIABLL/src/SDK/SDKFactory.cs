/*
 * Central point for configuration reads and vendor object creation in the SDK layer. appSettings
 * values are read fresh on every access through Get. FaceVerifyMode is loaded once from the system
 * settings store and then kept in a static field for the rest of the process. GetFaceService maps
 * a short vendor code to a face-service object and returns null for an unknown code, while
 * GetSdkHanddler maps a numeric string to an SDK handler and throws for an unknown one.
 */
using System;
using MELTERIA.Unity.Common;
using System.Configuration;

namespace MELTERIA.BLL.SDK
{
    public static class SDKFactory
    {
        #region 设备温度记录的推送回调方法定义
        public delegate void DeviceTemperatureRecordCallBack(int lCommand, MELTERIA.Entity.TemperatureRecord pAlarmInfo);
        #endregion

        #region 比中记录事件的推送回调方法定义
        public delegate void FaceComparisonRecordCallBack(int lCommand, MELTERIA.Entity.HkHumanAttribute pAlarmInfo);
        #endregion

        #region 配置项

        /// <summary>
        /// Reads the setting on each access. bool.Parse accepts only 'true' or 'false' in any
        /// letter case, so any other text or a missing key yields false.
        /// </summary>
        public static bool UploadGateIORecordCat
        {
            get
            {
                bool result = false;
                if (!string.IsNullOrEmpty(Get("UploadGateIORecordCat")))
                {
                    try
                    {
                        result = bool.Parse(Get("UploadGateIORecordCat"));
                    }
                    catch
                    { 
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// A missing, empty or non-integer setting yields 0.
        /// </summary>
        public static int FaceWGCardNoType
        {
            get
            {
                string faceWgcardMode = Get("FaceWGCardNoType");
                int code = 0;
                if (!string.IsNullOrEmpty(faceWgcardMode))
                {
                    try
                    {
                        code = int.Parse(faceWgcardMode);
                    }
                    catch
                    {
                        code = 0;
                    }
                }
                return code;
            }
        }

        //按位比对，存在任意一种即此次比对通过（1=按比对模式1正向比对，2=按比对模式1反向比对, 4=按比对模式2正向比对, 8=按比对模式2反向比对）
        private static int? _faceVerifyMode = null;
        /// <summary>
        /// The first read queries the system settings and caches the parsed number. Later reads
        /// return the cache without touching the store, and the setter replaces the cached value.
        /// </summary>
        public static int FaceVerifyMode
        {
            get
            {
                if ((_faceVerifyMode == null) || (!_faceVerifyMode.HasValue))
                {
                    try
                    {
                        MELTERIA.Entity.Sys_InfoSet info = Sys_InfoSet.Instance().GetModelByItemName("System", "FaceVerifyMode");
                        if (info != null)
                        {
                            _faceVerifyMode = Int32.Parse(info.ItemValue);
                        }
                    }
                    catch
                    {

                    }

                    // If the settings row is absent or its value is not an integer, the default 23
                    // (1 + 2 + 4 + 16) is cached instead, so the lookup is not attempted again.
                    if ((_faceVerifyMode == null) || (!_faceVerifyMode.HasValue))
                    {
                        _faceVerifyMode = 1 + 2 + 4 + 16;
                    }
                }
                return _faceVerifyMode.Value;
            }
            set
            {
                _faceVerifyMode = value;
            }
        }

        #endregion

        public static IFaceService GetFaceService(string vendor)
        {
            IFaceService service = null;
            // Matching is exact and case-sensitive; a code not listed leaves service null, and
            // that null is returned.
            switch (vendor)
            {
                case "HQ":
                    service = new HaiqingFaceService();
                    break;
                case "ZS":
                    service = new ZSFaceService();
                    break;
                case "HK":
                    service = new HKFaceService();
                    break;
                case "WZHY":
                    service = new WZHYFaceService();
                    break;
                case "YF":
                    service = new YFFaceService();
                    break;
            }

            return service;
        }

        public static ISdkHanddler GetSdkHanddler(string vendor)
        {
            ISdkHanddler handler = null;

            // Vendor codes here are the strings '1' and '2'; anything else, including null, throws
            // NotImplementedException instead of returning null.
            switch (vendor)
            {
                case "1":
                    handler = new MELTERIA.BLL.SDK.HK.HkSdkHanddler();
                    break;
                case "2":
                    handler = new MELTERIA.BLL.SDK.HX.HxSdkHanddler();
                    break;
                default:
                    throw new NotImplementedException("未实现的设备接口");
            }

            return handler;
        }

        /// <summary>
        /// Returns null when the key is absent from appSettings.
        /// </summary>
        public static string Get(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

    }
}

/*
 * Caches face-device settings in static fields and picks a face-service implementation by vendor
 * code. FaceCardReverse and FaceVerifyMode read the system settings service on first use and keep
 * the answer for the rest of the process, while FaceWGCardNoType reads configuration on every
 * access.
 */
using System;
using tordenia.os.Util;
using tordenia.os.Pub.SysInfoSet;

namespace tordenia.os.Pub.SDK
{
    /// <summary>
    /// SDK配置项处理类。
    /// 需要配置相应SDK的地方增加该类的引用，直接调用该类中对应的静态属性即可。
    /// 这些静态属性只是起一个简单缓存效果，注意不能做频繁的读取。
    /// </summary>
    public static class SDKFactory
    {
        /// <summary>
        /// Null means not loaded yet; once set, neither field is reloaded from settings, though
        /// FaceVerifyMode's setter can overwrite its value.
        /// </summary>
        private static bool? _faceCardReverse = null;
        private static int? _faceVerifyMode = null;

        /// <summary>
        /// 最大日期
        /// </summary>
        public static readonly DateTime MAX_DATE = new DateTime(2037, 12, 31, 23, 59, 59);

        /// <summary>
        /// 人脸卡反转参数，默认值：false
        /// </summary>
        public static bool FaceCardReverse
        {
            get
            {
                if (!_faceCardReverse.HasValue)
                {
                    SysInfoSetService svr = ObjectFactory.GetService<SysInfoSetService>();
                    string value = svr.GetItemValue("System", "FaceCardReverse");
                    // Only the exact text "1" yields true; null, empty or any other value caches
                    // false.
                    _faceCardReverse = "1".Equals(value);
                }
                return _faceCardReverse.Value;
            }
        }
        /// <summary>
        /// 人脸验证方式，默认值：23
        /// </summary>
        public static int FaceVerifyMode
        {
            get
            {
                if (!_faceVerifyMode.HasValue)
                {
                    try
                    {
                        SysInfoSetService svr = ObjectFactory.GetService<SysInfoSetService>();
                        string value = svr.GetItemValue("System", "FaceVerifyMode");
                        if (!string.IsNullOrEmpty(value))
                        {
                            // A value that int.Parse rejects throws here and is caught below,
                            // leaving the field null so the default applies; for example "abc"
                            // ends as 23.
                            _faceVerifyMode = int.Parse(value);
                        }
                    }
                    catch { }
                    if (!_faceVerifyMode.HasValue)
                    {
                        _faceVerifyMode = 23;
                    }
                }
                return _faceVerifyMode.Value;
            }

            set
            {
                _faceVerifyMode = value;
            }
        }
        /// <summary>
        /// 人脸韦根卡号类型，默认值：0
        /// </summary>
        public static int FaceWGCardNoType
        {
            // Not cached: each read goes back to Config and parses again, returning 0 when the
            // setting is missing, empty or not an integer.
            get
            {
                string value = Config.Get("FaceWGCardNoType");
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        return int.Parse(value);
                    }
                    catch { }
                }
                return 0;
            }
        }

        public static FaceDevice.IFaceService GetFaceService(string vendor)
        {
            FaceDevice.IFaceService service = null;
            // A vendor code outside these five cases, including null, returns null, so callers
            // must check the result.
            switch (vendor)
            {
                case "HQ": service = new FaceDevice.HaiqingFaceService(); break;
                case "ZS": service = new FaceDevice.ZSFaceService(); break;
                case "YF": service = new FaceDevice.YFFaceService(); break;
                case "HK": service = new FaceDevice.HKFaceService(); break;
                case "WZHY": service = new FaceDevice.WZHYFaceService(); break;
            }

            return service;
        }
    }
}

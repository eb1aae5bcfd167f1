/*
 * Exposes charging-platform settings as static read-only properties, and each property reads its
 * value again on every access through GetItemValue. GetItemValue gets SysInfoSetService from
 * ObjectFactory, loads the settings result, and hands the lookup by item name to the
 * CatSysInfoSetModel carried in Data2. Nothing is cached, so every property read repeats the
 * service call, and a changed stored setting shows up on the next read. Any failure during the
 * lookup reaches callers as null rather than as an exception.
 */
using tordenia.os.CATone.SysInfoSet;
using tordenia.os.Util;

namespace tordenia.os.CATone.Charging
{
    /// <summary>
    /// 充电配置
    /// </summary>
    public class ChargingConfig
    {
        #region CA充电

        /// <summary>
        /// CA充电-运营商ID
        /// </summary>
        public static string CAOperatorID
        {
            get
            {
                // Only the two operator ID properties fall back to a fixed literal when the stored
                // value is null or empty. The key, IV and address properties pass null or empty
                // straight through to callers.
                string v = GetItemValue("CAOperatorID");
                if (string.IsNullOrEmpty(v))
                {
                    v = "123455555";
                }
                return v;
            }
        }

        /// <summary>
        /// CA充电-运营商密钥
        /// </summary>
        public static string CAOperatorKey
        {
            // Returns null when the item is missing or the lookup fails, so callers must check the
            // value before using it as a key.
            get { return GetItemValue("CAOperatorKey"); }
        }

        /// <summary>
        /// CA充电-报文签名密钥
        /// </summary>
        public static string CASignKey
        {
            get { return GetItemValue("CASignKey"); }
        }

        /// <summary>
        /// CA充电-AesKey
        /// </summary>
        public static string CAAesKey
        {
            get { return GetItemValue("CAAesKey"); }
        }

        /// <summary>
        /// CA充电-AesIV
        /// </summary>
        public static string CAAesIV
        {
            get { return GetItemValue("CAAesIV"); }
        }

        #endregion

        #region 特来电

        /// <summary>
        /// 特来电充电-运营商ID
        /// </summary>
        public static string TelaidianOperatorID
        {
            get
            {
                string v = GetItemValue("TelaidianOperatorID");
                if (string.IsNullOrEmpty(v))
                {
                    v = "YOUR_OPERATOR_ID";
                }
                return v;
            }
        }

        /// <summary>
        /// 特来电充电-运营商密钥
        /// </summary>
        public static string TelaidianOperatorKey
        {
            get { return GetItemValue("TelaidianOperatorKey"); }
        }

        /// <summary>
        /// 特来电充电-报文签名密钥
        /// </summary>
        public static string TelaidianSignKey
        {
            get { return GetItemValue("TelaidianSignKey"); }
        }

        /// <summary>
        /// 特来电充电-AesKey
        /// </summary>
        public static string TelaidianAesKey
        {
            get { return GetItemValue("TelaidianAesKey"); }
        }

        /// <summary>
        /// 特来电充电-AesIV
        /// </summary>
        public static string TelaidianAesIV
        {
            get { return GetItemValue("TelaidianAesIV"); }
        }

        /// <summary>
        /// 特来电充电-服务器地址
        /// </summary>
        public static string TelaidianServerAddress
        {
            get { return GetItemValue("TelaidianServerAddress"); }
        }

        #endregion

        #region 共用

        /// <summary>
        /// 获取配置项的值
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public static string GetItemValue(string itemName)
        {
            // The catch swallows every exception, so callers only ever see the looked-up value or
            // null. This includes a failed service lookup and a Data2 that is not a
            // CatSysInfoSetModel, where the as-cast yields null and the next call throws.
            try
            {
                SysInfoSetService _sysInfoSetService = ObjectFactory.GetService<SysInfoSetService>();
                ResResult rr = _sysInfoSetService.GetSysInfoSet();
                if (rr != null && rr.Data2 != null)
                {
                    CatSysInfoSetModel infoModel = rr.Data2 as CatSysInfoSetModel;
                    return infoModel.GetItemValue(itemName);
                }
            }
            catch
            {
            }
            // Reached when the result or its Data2 is null, and after any caught exception.
            return null;
        }
        #endregion
    }
}

/*
 * Serves kiosk settings as typed values through one shared lazily created instance. Most getters
 * fetch a named setting string from a data service built fresh on each call, so nothing is cached
 * and a changed setting is seen on the next call. The terminal number is the one value read from
 * the local application config. Each getter except GetInvoiceType catches any exception and
 * returns a fixed fallback, so callers get a value even when the data service fails.
 */
using System;
using System.Configuration;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UI
{
    public partial class ConfigHelper
    {
        /// <summary>
        /// Lock object guarding only the first creation of _instance.
        /// </summary>
        private static readonly object SyncRoot = new object();

        private static ConfigHelper _instance;

        private ConfigHelper()
        {
           
        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static ConfigHelper GetInstance()
        {
            if (_instance == null)
            {
                lock (SyncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new ConfigHelper();
                    }
                }
            }
            return _instance;
        }
      

        /// <summary>
        /// 0：不定时重启计算机、1：定时重启计算机
        /// </summary>
        public bool GetIsReboot()
        {
            try
            {
                IDataService ds = new ServiceFactory().CreateDataService();
                string str = ds.GetTouchAppSetting("IsReboot");
                // Only the exact string "0" turns rebooting off; null, empty, "1" or any other
                // text all return true.
                if (string.Equals(str, "0"))
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                // A failed lookup turns rebooting off, the opposite of the default for a missing
                // value.
                return false;
            }
        }

       

        /// <summary>
        /// 充值网址
        /// </summary>
        public string GetChargeUrl()
        {
            try
            {
                IDataService ds = new ServiceFactory().CreateDataService();
                // The stored value is returned as is, even null; string.Empty comes back only when
                // the lookup throws.
                return ds.GetTouchAppSetting("ChargeUrl");
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 定时检测网络：0不定时检测\1表示定时检测
        /// </summary>
        public bool GetIsPinging()
        {
            try
            {
                IDataService ds = new ServiceFactory().CreateDataService();
                string str = ds.GetTouchAppSetting("IsPinging");
                if (string.Equals(str, "0"))
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 终端号
        /// </summary>
        public string GetWsNo()
        {
            try
            {
                // The ConfigurationManager.AppSettings indexer returns null for a missing key, so
                // the empty-string fallback applies only when reading the config throws.
                return ConfigurationManager.AppSettings["wsNo"];
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 定时重启时间
        /// </summary>
        public string GetRebootTime()
        {
            try
            {
                IDataService ds = new ServiceFactory().CreateDataService();
                // A null or empty setting is passed through; "03:00" is used only when the lookup
                // throws.
                return ds.GetTouchAppSetting("RebootTime");
            }
            catch (Exception)
            {
                return "03:00";
            }
        }

        /// <summary>
        /// 重启类型
        /// </summary>
        public int GetRebootType()
        {
            try
            {
                IDataService ds = new ServiceFactory().CreateDataService();
                // Convert.ToInt32 turns a null string into 0, and text such as "abc" throws a
                // FormatException that the catch also maps to 0.
                return Convert.ToInt32(ds.GetTouchAppSetting("RebootType"));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 显示临时消息时间
        /// </summary>
        public int GetShowMsgSec()
        {
            try
            {
                IDataService ds = new ServiceFactory().CreateDataService();
                string str = ds.GetTouchAppSetting("ShowMsgSec");
                // Traced: "" becomes "15" and returns 15, "30" returns 30, and "abc" throws and
                // returns 15 from the catch.
                if (string.IsNullOrEmpty(str))
                {
                    str = "15";
                }
                return Convert.ToInt32(str);
            }
            catch (Exception)
            {
                return 15;
            }
        }

        /// <summary>
        /// 查询数据库的计时间隔
        /// </summary>
        public int GetSelectDbSec()
        {
            try
            {
                IDataService ds = new ServiceFactory().CreateDataService();
                // Same scheme with 5 as the default: null or empty gives 5, and unparsable text
                // also gives 5 through the catch.
                string str = ds.GetTouchAppSetting("SelectDbSec");
                if (string.IsNullOrEmpty(str))
                {
                    str = "5";
                }
                return Convert.ToInt32(str);
            }
            catch (Exception)
            {
                return 5;
            }

        }

        /// <summary>
        /// This getter has no try/catch, so any exception from the data service reaches the caller.
        /// </summary>
        public EnumInvoiceType GetInvoiceType()
        {
            IDataService ds = new ServiceFactory().CreateDataService();
            string str = ds.GetTouchAppSetting("InvoiceType");
            switch (str)
            {
                case "0":
                    return EnumInvoiceType.JiBen;
                case "1":
                    return EnumInvoiceType.ZengZhiShuiPuTong;
                case "2":
                    return EnumInvoiceType.ZengZhiShuiZhuanYong;
            }
            // Null or any code other than "1" or "2" maps to JiBen, the same as "0".
            return EnumInvoiceType.JiBen;
        }
        /// <summary>
        /// 是否是现金交易
        /// </summary>
        public bool IsCashPay()
        {
            try
            {
                IDataService ds = new ServiceFactory().CreateDataService();
                string isCashPay = ds.GetTouchAppSetting("IsCashPay");
                // Same rule as GetIsReboot: only "0" gives false, any other value gives true, and
                // an exception gives false.
                if (string.Equals(isCashPay, "0"))
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

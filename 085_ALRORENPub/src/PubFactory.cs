/*
 * Builds service and data-access objects by reflection and owns the database context they run on.
 * An instance lazily opens one DbContext from a given or configured connection string and hands it
 * to every service made by GetService. It exposes begin, commit and rollback on that same context,
 * so callers create services, begin, work, then commit or roll back, and finally Dispose. Static
 * members read boolean switches from app settings, and LoadSetFromDb copies system settings from
 * the database into the static ReadDbSet holder.
 */
using System;
using TordeNia.Common.Data;
using System.Reflection;
using System.Configuration;
using ALROREN.Center.Comm;
using ALROREN.Pub.SysInfoSet;

namespace ALROREN.Pub
{
    /// <summary>
    /// 工厂方法工具类，需要与DI框架整合
    /// </summary>
    public class PubFactory : IDisposable
    {
        private string _conn;
        private DbContext _db;
        /// <summary>
        /// 获取DB链接上下文
        /// </summary>
        protected DbContext Db
        {
            get
            {
                // Created on first use, so constructing a factory opens nothing. After Dispose
                // sets the field to null, the next access creates a fresh context from _conn.
                if (_db == null)
                {
                    _db = new DbContext(_conn);
                }
                return _db;
            }
        }
        /// <summary>
        /// Starts at -1, but every constructor overwrites it. The parameterless and DbContext
        /// constructors take it from the SystemType app setting.
        /// </summary>
        private int _systemType = -1;
        protected int SystemType
        {
            get { return _systemType; }
            private set { _systemType = value; }
        }
        public static bool IsValidAtLastOnScanningBusinessFixedQrcode
        {
            get
            {
                // Read from app settings on every access. A missing, empty or unparseable value
                // gives false, and Boolean.Parse accepts only true/false text
                // (case-insensitively), so "1" also gives false. The flags below follow the same
                // pattern.
                bool isValidAtLastOnScanningBusinessFixedQrcode = false;
                if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["IsValidAtLastOnScanningBusinessFixedQrcode"]))
                {
                    try
                    {
                        isValidAtLastOnScanningBusinessFixedQrcode = Boolean.Parse(ConfigurationManager.AppSettings["IsValidAtLastOnScanningBusinessFixedQrcode"]); ;
                    }catch{}
                }
                return isValidAtLastOnScanningBusinessFixedQrcode;
            }
        }

        public static bool IsDiscountDeductedAfterBound
        {
            get
            {
                bool isDiscountDeductedAfterBound = false;
                if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["IsDiscountDeductedAfterBound"]))
                {
                    try
                    {
                        isDiscountDeductedAfterBound = Boolean.Parse(ConfigurationManager.AppSettings["IsDiscountDeductedAfterBound"]); ;
                    }
                    catch { }
                }
                return isDiscountDeductedAfterBound;
            }
        }

        /// <summary>
        /// Keyed by "caldafen.yunyun.enable"; defaults to false when the key is absent or malformed.
        /// </summary>
        public static bool IsCaldafenYunyunEnable
        {
            get
            {
                bool isCaldafenYunyunEnable = false;
                if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["caldafen.yunyun.enable"]))
                {
                    try
                    {
                        isCaldafenYunyunEnable = Boolean.Parse(ConfigurationManager.AppSettings["caldafen.yunyun.enable"]);
                    }
                    catch { }
                }
                return isCaldafenYunyunEnable;
            }
        }

        public static bool AllowChangeLPWhenCarIn
        {
            get
            {
                bool v = false;
                if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["AllowChangeLPWhenCarIn"]))
                {
                    try
                    {
                        v = Boolean.Parse(ConfigurationManager.AppSettings["AllowChangeLPWhenCarIn"]);
                    }
                    catch { }
                }
                return v;
            }
        }

        public static bool DisableGuestFace
        {
            get
            {
                bool v = false;
                if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["DisableGuestFace"]))
                {
                    try
                    {
                        v = Boolean.Parse(ConfigurationManager.AppSettings["DisableGuestFace"]);
                    }
                    catch { }
                }
                return v;
            }
        }

        /// <summary>
        /// Int32.Parse throws if the SystemType setting is missing or not a number, so this
        /// constructor fails instead of falling back.
        /// </summary>
        public PubFactory()
            : this(null, Int32.Parse(ConfigurationManager.AppSettings["SystemType"]))
        {
        }
        public PubFactory(string connectionString, int systemType)
        {
            // A null, empty or whitespace-only argument falls back to the DBConnection setting.
            if (!String.IsNullOrWhiteSpace(connectionString))
            {
                _conn = connectionString;
            }
            else
            {
                _conn = ConfigurationManager.AppSettings["DBConnection"];
            }
            SystemType = systemType;
        }
        /// <summary>
        /// Create a instance use a specify database context.
        /// </summary>
        /// <param name="db"></param>
        public PubFactory(DbContext db)
        {
            // The supplied context becomes the one Db returns, so services made here share it, and
            // Dispose disposes it.
            _db = db;
            string systemType = ConfigurationManager.AppSettings["SystemType"];
            SystemType = int.Parse(systemType);
        }
        public void Dispose()
        {
            if (_db != null)
            {
                _db.Dispose();
                _db = null;
            }
        }

        /// <summary>
        /// 获取对应的业务服务对象实例
        /// </summary>
        /// <typeparam name="T">服务对象，需要接口类型，而不是实现类的类型</typeparam>
        /// <returns></returns>
        public T GetService<T>()
        {
            // Maps an interface to its implementation by dropping the first character of its name
            // and looking in the same namespace and assembly; for an interface IAbcService in
            // namespace N, the lookup is N.AbcService. That type needs a constructor taking a
            // DbContext. If no such type exists, GetType returns null and Activator.CreateInstance
            // throws ArgumentNullException.
            var type = typeof(T);
            // Looks in the assembly that defines the interface, wherever that file sits.
            Assembly ass = type.Module.Assembly;
            var editType = ass.GetType(String.Format("{0}.{1}", type.Namespace, type.Name.Substring(1)));

            return (T)Activator.CreateInstance(editType, Db);
        }
        /// <summary>
        /// The three transaction calls act on the same context that GetService passes to services,
        /// so begin before using them and then commit or roll back.
        /// </summary>
        public void BeginTransaction()
        {
            Db.BeginTransaction();
        }
        public void CommitTransaction()
        {
            Db.Commit();
        }
        public void RollbackTransaction()
        {
            Db.Rollback();
        }

        /// <summary>
        /// 获取对应的DAO(数据访问)的实例对象
        /// </summary>
        /// <typeparam name="T">接口类型</typeparam>
        /// <param name="db"></param>
        /// <returns></returns>
        public static T GetDao<T>(DbContext db)
        {
            // Static, so it ignores any instance's SystemType and rereads the app setting on each
            // call. The implementation name is the interface's full name plus an optional "Cs",
            // then "SqlServer". With SystemType 1, N.IXDao resolves to N.IXDaoCsSqlServer;
            // otherwise it resolves to N.IXDaoSqlServer.
            var type = typeof(T);
            int systemType = Int32.Parse(ConfigurationManager.AppSettings["SystemType"]);
            string tableNamePrefixForSU = systemType == 1 ? "Cs" : "";
            Type t = type.Module.Assembly.GetType(type.FullName + tableNamePrefixForSU + "SqlServer");

            return (T)Activator.CreateInstance(t, db);
        }

        /// <summary>
        /// 不依赖于某个设备类，直接加载数据库中的系统配置
        /// </summary>
        public void LoadSetFromDb()
        {
            // Uses this factory's own context, so the values come from the database named by its
            // connection.
            var syssetService = GetService<ISysInfoSetService>();
            string val = syssetService.GetItemValue("Parking", "CalcChargeNoSearchTab");
            // Only the exact text "1" enables the flag; null, empty or any other value disables
            // it.
            if (val == "1")
            {
                ReadDbSet.CalcChargeNoSearchTab = true;
            }
            else
            {
                ReadDbSet.CalcChargeNoSearchTab = false;
            }

            //这个值，如果值不对，停车系统可以正常工作，但是access就不行了
            val = syssetService.GetItemValue("System", "CustomerCode");
            ReadDbSet.CustomerCode = val;
            ReadDbSet.PartnerCode = syssetService.GetItemValue("System", "PartnerCode");
            ReadDbSet.PartnerParkCode = syssetService.GetItemValue("System", "PartnerParkCode");
            ReadDbSet.ParkWebServer = syssetService.GetItemValue("Parking", "ParkWebServer");
            ReadDbSet.ParkWebServer2 = syssetService.GetItemValue("Parking", "ParkWebServer2");
            ReadDbSet.ParkWebService = syssetService.GetItemValue("Parking", "ParkWebService");
            ReadDbSet.CompanyName = syssetService.GetItemValue("System", "CompanyName");

            ReadDbSet.PlazaId = syssetService.GetItemValue("Parking", "PlazaId");//这个Id是我们管理平台产生的高速收费站ID。
            val = syssetService.GetItemValue("Parking", "AfterPay");
            ReadDbSet.EnabledAfterPay = val == "1";

            ReadDbSet.AcssDoorCtrlCmd = syssetService.GetItemValue("Access", "AcssDoorCtrlCmd");
            // An empty or missing command setting falls back to a built-in default string.
            if (string.IsNullOrEmpty(ReadDbSet.AcssDoorCtrlCmd))
            {
                ReadDbSet.AcssDoorCtrlCmd = "0x2200";
            }
            ReadDbSet.AcssDoorOpenCmd = syssetService.GetItemValue("Access", "AcssDoorOpenCmd");
            if (string.IsNullOrEmpty(ReadDbSet.AcssDoorOpenCmd))
            {
                ReadDbSet.AcssDoorOpenCmd = "0x2201";
            }
            val = syssetService.GetItemValue("Access", "AllowDownFace");
            int intData = 0;
            // TryParse sets intData to 0 on failure, so a missing or non-numeric value stores 0.
            int.TryParse(val, out intData);
            ReadDbSet.AllowDownFace = intData;

            val = syssetService.GetItemValue("Examine", "VisitorRetentionTime");
            intData = 0;
            int.TryParse(val, out intData);
            ReadDbSet.VisitorRetentionTime = intData;


            string enableIBMS = syssetService.GetItemValue("Access", "EnableIBMS");
            // Stored as text, with "0" used when the setting is empty.
            ReadDbSet.EnableIBMS = string.IsNullOrEmpty(enableIBMS) ? "0" : enableIBMS;

            string snapOnRemoteOpen = syssetService.GetItemValue("Access", "SnapFaceOnRemoteOpen");
            ReadDbSet.SnapFaceOnRemoteOpen = ("1".Equals(snapOnRemoteOpen));
            ReadDbSet.FaceCtrlPhotoPath = syssetService.GetItemValue("System", "FaceCtrlPhotoPath");

            ReadDbSet.DefaultChargeFreeTime = syssetService.GetDefaultChargeFreeTime();

            var su_connStr = ConfigurationManager.AppSettings["DB1"];
            // A second factory is opened on the DB1 connection with system type 1, and the
            // lighting settings are read from that database.
            var su_pubfac = new PubFactory(su_connStr, 1);
            var su_syssetService = su_pubfac.GetService<ISysInfoSetService>();
            val = su_syssetService.GetItemValue("Pls", "ParkingLightColorOnFullParking");
            // Falls back to 1 when the value is empty or not a number; for example, "abc" gives 1
            // and "3" gives 3.
            if (string.IsNullOrEmpty(val) || !int.TryParse(val, out intData))
            {
                intData = 1;
            }
            ReadDbSet.ParkingLightColorOnFullParking = intData;

            val = su_syssetService.GetItemValue("Pls", "ParkingLightColorOnUnfullParking");
            // Unlike the full-parking colour, a bad or missing value here yields 0, because
            // TryParse resets intData on failure.
            int.TryParse(val, out intData);
            ReadDbSet.ParkingLightColorOnUnfullParking = intData;

            string falgStr = syssetService.GetItemValue("Parking", "PlaceholderFee");//是否启用共用抬杆费AA制
            ReadDbSet.PlaceholderFee = ("1".Equals(falgStr));

            string autoRefund = syssetService.GetItemValue("Parking", "AutoRefund");


            // Inverted test: refunds stay on unless the value is exactly "0", so a missing setting
            // turns them on.
            ReadDbSet.AutoRefund = !("0".Equals(autoRefund));

            Logger.GetRoot().Debug(String.Format("SystemType: {0}, CustomerCode: {1}, AfterPay: {2}", SystemType, ReadDbSet.CustomerCode, ReadDbSet.EnabledAfterPay));
        }

    }
}

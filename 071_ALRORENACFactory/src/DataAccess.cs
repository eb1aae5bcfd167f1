/*
 * Creates data-layer objects by reflection from an assembly named in the app setting "CA.AC.DAL".
 * Each public Create method appends its class name to that assembly name to form a full type name
 * and passes both to CreateObject. CreateObject first asks DataCache for an object stored under
 * that type name, and only on a miss loads the assembly, instantiates the type and stores the
 * result. The returned object is then cast to the matching interface from ALROREN.AC.Interface.
 */
using System;
using ALROREN.AC.Interface;
using System.Configuration;
using System.Reflection;
using TordeNia.CardSystem.Function;

namespace ALROREN.AC.Factory
{
    /// <summary>
    /// Sealed holder of static factory methods; it keeps no per-instance state.
    /// </summary>
    public sealed class DataAccess
    {
        /// <summary>
        /// Read once, when the class is first used; the same string serves as both the assembly
        /// name to load and the namespace prefix of every created type.
        /// </summary>
        private static readonly string AssemblyPath = ConfigurationManager.AppSettings["CA.AC.DAL"];

        /// <summary>
        /// Builds a fresh instance on every call, bypassing DataCache, and turns any load or
        /// creation failure into null.
        /// </summary>
        private static Object CreateObjectNoCache(string AssemblyPath, string classNamespace)
        {
            try
            {
                // Assembly.CreateInstance returns null, rather than throwing, when the named type
                // is not in the assembly.
                object objType = Assembly.Load(AssemblyPath).CreateInstance(classNamespace);
                return objType;
            }
            catch
            {
                // Exceptions, such as the assembly failing to load, are swallowed here, so callers
                // see only a null result.
                return null;
            }
        }

        /// <summary>
        /// Returns whatever DataCache holds for the type name, so later calls with the same name
        /// get that stored object instead of a new one.
        /// </summary>
        private static Object CreateObject(string AssemblyPath, string classNamespace)
        {
            object objType = DataCache.GetCache(classNamespace);
            // A cached non-null object short-circuits the reflection below.
            if (objType == null)
            {
                try
                {
                    objType = Assembly.Load(AssemblyPath).CreateInstance(classNamespace);
                    // Runs only when CreateInstance did not throw; if the type was not found, the
                    // null result is passed to SetCache as well.
                    DataCache.SetCache(classNamespace, objType);
                }
                catch
                { }
            }
            // Null when loading or creation failed, because the empty catch leaves objType
            // unchanged.
            return objType;
        }

        /// <summary>
        /// 创建Elev_CardInfo数据层接口。
        /// </summary>
        public static IElev_CardInfo CreateElev_CardInfo()
        {
            // With a setting of "X.DAL", this asks CreateObject to load assembly "X.DAL" and
            // create the type "X.DAL.Elev_CardInfo".
            string ClassNamespace = AssemblyPath + ".Elev_CardInfo";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            // A null object casts to null without error; a non-null object that does not implement
            // the interface throws InvalidCastException here.
            return (IElev_CardInfo)objType;
        }

        /// <summary>
        /// 创建Elev_Controller数据层接口。
        /// </summary>
        public static IElev_Controller CreateElev_Controller()
        {
            // Same pattern as above: the class name is fixed and only the configured prefix
            // varies.
            string ClassNamespace = AssemblyPath + ".Elev_Controller";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_Controller)objType;
        }

        /// <summary>
        /// 创建Elev_GrantD数据层接口。
        /// </summary>
        public static IElev_GrantD CreateElev_GrantD()
        {
            string ClassNamespace = AssemblyPath + ".Elev_GrantD";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_GrantD)objType;
        }

        /// <summary>
        /// 创建Elev_GrantM数据层接口。
        /// </summary>
        public static IElev_GrantM CreateElev_GrantM()
        {
            string ClassNamespace = AssemblyPath + ".Elev_GrantM";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_GrantM)objType;
        }

        /// <summary>
        /// 创建Elev_Holiday数据层接口。
        /// </summary>
        public static IElev_Holiday CreateElev_Holiday()
        {
            string ClassNamespace = AssemblyPath + ".Elev_Holiday";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_Holiday)objType;
        }

        /// <summary>
        /// 创建Elev_IORecord数据层接口。
        /// </summary>
        public static IElev_IORecord CreateElev_IORecord()
        {
            // The cache key is this full type name, so each interface gets its own cache entry.
            string ClassNamespace = AssemblyPath + ".Elev_IORecord";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_IORecord)objType;
        }

        /// <summary>
        /// 创建Elev_MainCtrl数据层接口。
        /// </summary>
        public static IElev_MainCtrl CreateElev_MainCtrl()
        {
            string ClassNamespace = AssemblyPath + ".Elev_MainCtrl";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_MainCtrl)objType;
        }

        /// <summary>
        /// 创建Elev_Reader数据层接口。
        /// </summary>
        public static IElev_Reader CreateElev_Reader()
        {
            string ClassNamespace = AssemblyPath + ".Elev_Reader";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_Reader)objType;
        }

        /// <summary>
        /// 创建Elev_Relay数据层接口。
        /// </summary>
        public static IElev_Relay CreateElev_Relay()
        {
            // If the configured assembly lacks this class, the method returns null instead of
            // throwing.
            string ClassNamespace = AssemblyPath + ".Elev_Relay";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_Relay)objType;
        }

        /// <summary>
        /// 创建Elev_FloorSelector数据层接口。
        /// </summary>
        public static IElev_FloorSelector CreateElev_FloorSelector()
        {
            string ClassNamespace = AssemblyPath + ".Elev_FloorSelector";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_FloorSelector)objType;
        }

        /// <summary>
        /// 创建Elev_TimeSectD数据层接口。
        /// </summary>
        public static IElev_TimeSectD CreateElev_TimeSectD()
        {
            string ClassNamespace = AssemblyPath + ".Elev_TimeSectD";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_TimeSectD)objType;
        }

        /// <summary>
        /// 创建Elev_TimeSectM数据层接口。
        /// </summary>
        public static IElev_TimeSectM CreateElev_TimeSectM()
        {
            string ClassNamespace = AssemblyPath + ".Elev_TimeSectM";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_TimeSectM)objType;
        }

        /// <summary>
        /// 创建Elev_TimeSectState数据层接口。
        /// </summary>
        public static IElev_TimeSectState CreateElev_TimeSectState()
        {
            string ClassNamespace = AssemblyPath + ".Elev_TimeSectState";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_TimeSectState)objType;
        }

        /// <summary>
        /// 创建Elev_TmpState数据层接口。
        /// </summary>
        public static IElev_TmpState CreateElev_TmpState()
        {
            string ClassNamespace = AssemblyPath + ".Elev_TmpState";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_TmpState)objType;
        }

        /// <summary>
        /// 创建Elev_WorkStation数据层接口。
        /// </summary>
        public static IElev_WorkStation CreateElev_WorkStation()
        {
            string ClassNamespace = AssemblyPath + ".Elev_WorkStation";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IElev_WorkStation)objType;
        }

        /// <summary>
        /// 创建Elev_ControllerRelateIP数据层接口。
        /// </summary>
        public static IElev_ControllerRelateIP CreateElev_ControllerRelateIP()
        {
            // The appended class name must match the type's name in the configured assembly
            // exactly, or creation yields null.
            string ClassNamespace = AssemblyPath + ".Elev_ControllerRelateIP";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            // Callers should check for null before use, since every failure above ends as a null
            // return.
            return (IElev_ControllerRelateIP)objType;
        }
    }
}

/*
 * Builds data-access objects by reflection: each public method appends a class name to the
 * ELVENIX.DAL setting, loads the assembly of that same name and creates the class through its
 * parameterless constructor. Typed methods cast the result to the matching interface;
 * CreateObject(string) returns it uncast. Lookups go through DataCache first, keyed by full class
 * name, so the typed and untyped routes share one cache entry per class. Load and construction
 * errors are swallowed, so callers see null rather than an exception.
 */
using ELVENIX.Interface;
using System.Reflection;
using System.Configuration;
using TordeNia.CardSystem.Function;

namespace ELVENIX.Factory {
    /// <summary>
    /// Factory for the data-access objects: each class is looked up by full name in the assembly
    /// named by the ELVENIX.DAL setting, so the assembly name doubles as the namespace prefix.
    /// </summary>
    public sealed class DataAccess {
        /// <summary>
        /// Read once when the type is first used. If the key is missing this is null, and
        /// Assembly.Load(null) throws ArgumentNullException, which the catch blocks below turn into
        /// a null result.
        /// </summary>
        private static readonly string AssemblyPath = ConfigurationManager.AppSettings["ELVENIX.DAL"];

        public DataAccess() { }

        /// <summary>
        /// 创建实例对象(不走缓存)
        /// </summary>
        private static object CreateObjectNoCache(string AssemblyPath, string classNamespace) {
            try {
                // Builds a new instance on every call and never touches the cache; any failure
                // returns null.
                Assembly objAssembly = Assembly.Load(AssemblyPath);
                object objType = objAssembly.CreateInstance(classNamespace);
                return objType;
            }
            catch {
                return null;
            }
        }
        /// <summary>
        /// 创建实例对象
        /// </summary>
        private static object CreateObject(string AssemblyPath, string classNamespace) {
            // A hit skips Assembly.Load entirely, so a changed setting takes effect only for class
            // names not yet cached.
            object objType = DataCache.GetCache(classNamespace);//从缓存读取
            if (objType == null) {
                try {
                    Assembly objAssembly = Assembly.Load(AssemblyPath);
                    // CreateInstance returns null rather than throwing when no type of this full
                    // name exists in the assembly.
                    objType = objAssembly.CreateInstance(classNamespace);
                    // Runs even when objType is null, since a missing type does not throw.
                    DataCache.SetCache(classNamespace, objType);// 写入缓存
                }
                catch { }
            }
            // Null when loading threw or the type was not found.
            return objType;
        }
        public static IToll_ChargeRecord CreateToll_ChargeRecord() {
            string ClassNamespace = AssemblyPath + ".Toll_ChargeRecord";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            // A null result casts to null; an object that does not implement the interface throws
            // InvalidCastException here, outside any try.
            return (IToll_ChargeRecord)objType;
        }
        public static IToll_SubsidyRecord CreateToll_SubsidyRecord() {
            string ClassNamespace = AssemblyPath + ".Toll_SubsidyRecord";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IToll_SubsidyRecord)objType;
        }
        public static IToll_DiningRoom CreateToll_DiningRoom() {
            string ClassNamespace = AssemblyPath + ".Toll_DiningRoom";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IToll_DiningRoom)objType;
        }

        public static IOCSXF_Terminal CreateOCSXF_Terminal() {
            string ClassNamespace = AssemblyPath + ".OCSXF_Terminal";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IOCSXF_Terminal)objType;
        }
        public static IOCSDemo_Emp CreateOCSDemo_Emp() {
            string ClassNamespace = AssemblyPath + ".OCSDemo_Emp";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IOCSDemo_Emp)objType;
        }
        public static IToll_CardInfo CreateToll_CardInfo() {
            string ClassNamespace = AssemblyPath + ".Toll_CardInfo";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IToll_CardInfo)objType;
        }
        /// <summary>
        /// Untyped entry point for classes with no factory method; ClassName is relative, e.g.
        /// "Toll_CardInfo" becomes "&lt;ELVENIX.DAL&gt;.Toll_CardInfo".
        /// </summary>
        public static object CreateObject(string ClassName) {
            string ClassNamespace = AssemblyPath + "." + ClassName;
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return objType;
        }
        public static IOCSDemo_Record CreateOCSDemo_Record() {
            string ClassNamespace = AssemblyPath + ".OCSDemo_Record";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IOCSDemo_Record)objType;
        }
        public static IToll_RechargeRule CreateToll_RechargeRule() {
            string ClassNamespace = AssemblyPath + ".Toll_RechargeRule";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IToll_RechargeRule)objType;
        }
    }
}

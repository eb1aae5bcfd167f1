/*
 * Builds data-access objects by reflection from an assembly named by the "DAL" application
 * setting, and hands them out behind interfaces from the Interface namespace. Each typed factory
 * method appends a fixed class name to that setting, passes the full type name to CreateObject,
 * and casts the result to its interface. CreateObject first looks the type name up in DataCache.
 * Only when nothing is cached does it load the assembly, create an instance and store it under the
 * same key. Callers therefore share one instance per type name while it stays cached, and they get
 * null instead of an exception when loading or creation fails.
 */
using System.Configuration;
using System.Reflection;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Common;

namespace TordeNia.ParkLotSystem.Factory
{
    /// <summary>
    /// Static-only factory. The setting is read once, when the type is first used, so later changes
    /// to the configuration are not seen by this class.
    /// </summary>
    public sealed class DataAccess
    {        
        //构造抽象工厂模式对象实例
        private static readonly string AssemblyPath = ConfigurationManager.AppSettings["DAL"];
        /// <summary>
        /// The parameter AssemblyPath hides the static field of the same name, so this method uses
        /// only what the caller passes; the factories below pass the field. ClassNamespace is the
        /// fully qualified type name and also serves as the cache key.
        /// </summary>
        public static object CreateObject(string AssemblyPath, string ClassNamespace)
        {
            // The cache key is the full type name alone, so any two calls that build the same name
            // get the same object, whichever factory method they came through.
            object o = DataCache.GetCache(ClassNamespace);
            // The if has no braces, so its body is the whole try/catch that follows. A cache hit
            // skips loading entirely and goes straight to the return.
            if (o == null)
 
            try
            {                
                // Assembly.CreateInstance uses the public parameterless constructor and matches
                // the name case-sensitively. It returns null when no such type exists in the
                // assembly. A failed load or a throwing constructor raises an exception, which is
                // caught below.
                o = Assembly.Load(AssemblyPath).CreateInstance(ClassNamespace);                
                
                // Reached whenever CreateInstance returned without throwing, so a null result for
                // a missing type is also handed to SetCache; what the cache does with a null value
                // is up to DataCache.
                DataCache.SetCache(ClassNamespace, o);            
            }            
            catch
            {}            
            // Returns the cached object, a new instance, or null when the assembly could not be
            // loaded or the constructor threw. The exception itself is discarded, so callers
            // cannot see the cause.
            return o;        
        }

        /// <summary>
        /// Pattern for every typed factory below: with the setting value N, the type looked up is
        /// N.PLS_AdminPassword inside assembly N. The cast from object returns null when
        /// CreateObject returned null, but throws InvalidCastException if the created class does
        /// not implement IPLS_AdminPassword.
        /// </summary>
        public static IPLS_AdminPassword CreatePLS_AdminPassword() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_AdminPassword";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_AdminPassword)objType; 
                }
        /// <summary>
        /// Returns the same cached object to every caller while DataCache keeps it, so any state
        /// the implementation holds in fields is shared by all users of this factory.
        /// </summary>
        public static IPLS_AreaInfo CreatePLS_AreaInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_AreaInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_AreaInfo)objType; 
                }
        /// <summary>
        /// Built the same way as the others despite the different brace layout. The suffix must
        /// match the implementing class name exactly, including case.
        /// </summary>
        public static IPLS_ParkLotGroupInfo CreatePLS_ParkLotGroupInfo() {
            string ClassNamespace = AssemblyPath + ".PLS_ParkLotGroupInfo";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPLS_ParkLotGroupInfo)objType; 
        }
        /// <summary>
        /// Separate key from PLS_ParkLotGroupInfo, so the status and info objects are distinct
        /// cached instances even though both names begin the same way.
        /// </summary>
        public static IPLS_ParkLotGroupStatus CreatePLS_ParkLotGroupStatus() {
            string ClassNamespace = AssemblyPath + ".PLS_ParkLotGroupStatus";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPLS_ParkLotGroupStatus)objType; 
        }
        public static IPLS_AreaLed CreatePLS_AreaLed() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_AreaLed";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_AreaLed)objType; 
                }
        public static IPLS_InterfaceElInfo CreatePLS_InterfaceElInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_InterfaceElInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_InterfaceElInfo)objType; 
                }
        public static IPLS_InterfaceElStatus CreatePLS_InterfaceElStatus() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_InterfaceElStatus";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_InterfaceElStatus)objType; 
                }
        public static IPLS_InterfaceElType CreatePLS_InterfaceElType() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_InterfaceElType";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_InterfaceElType)objType; 
                }
        public static IPLS_LedInfo CreatePLS_LedInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_LedInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_LedInfo)objType; 
                }
        public static IPLS_ParkingLightInfo CreatePLS_ParkingLightInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_ParkingLightInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_ParkingLightInfo)objType; 
                }
        public static IPLS_MapDivisionInfo CreatePLS_MapDivisionInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_MapDivisionInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_MapDivisionInfo)objType; 
                }
        public static IPLS_MapInfo CreatePLS_MapInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_MapInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_MapInfo)objType; 
                }
        public static IPLS_NodeInfo CreatePLS_NodeInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_NodeInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_NodeInfo)objType; 
                }
        public static IPLS_ParkLotInfo CreatePLS_ParkLotInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_ParkLotInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_ParkLotInfo)objType; 
                }
        public static IPLS_ParkLotX CreatePLS_ParkLotX() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_ParkLotX";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_ParkLotX)objType; 
                }
        public static IPLS_ProbeInfo CreatePLS_ProbeInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_ProbeInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_ProbeInfo)objType; 
                }
        public static IPLS_StatusInfo CreatePLS_StatusInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_StatusInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_StatusInfo)objType; 
                }
        public static IPLS_StatusSave CreatePLS_StatusSave() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_StatusSave";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_StatusSave)objType; 
                }
        public static IPLS_NodeDownStatus CreatePLS_NodeDownStatus() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_NodeDownStatus";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_NodeDownStatus)objType; 
                }
        public static IPLS_ParkLotLed CreatePLS_ParkLotLed() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_ParkLotLed";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_ParkLotLed)objType; 
                }
        public static IPLS_ParkLotLight CreatePLS_ParkLotLight() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_ParkLotLight";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_ParkLotLight)objType; 
                }
        /// <summary>
        /// Distinct from the PLS_ParkLotStatus_Dev key further down; each name gets its own
        /// instance and must exist as its own class.
        /// </summary>
        public static IPLS_ParkLotStatus CreatePLS_ParkLotStatus() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_ParkLotStatus";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_ParkLotStatus)objType; 
                }
        public static IPLS_Report CreatePLS_Report() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_Report";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_Report)objType; 
                }
        public static IPLS_Category CreatePLS_Category() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_Category";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_Category)objType; 
                }
        public static IPLS_List CreatePLS_List() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_List";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_List)objType; 
                }
        public static IPLS_ParkInfo CreatePLS_ParkInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_ParkInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_ParkInfo)objType; 
                }
        public static IPLS_SwitchInfo CreatePLS_SwitchInfo() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_SwitchInfo";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_SwitchInfo)objType; 
                }
        public static IPLS_ParkLotDetectionDev CreatePLS_ParkLotDetectionDev() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_ParkLotDetectionDev";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_ParkLotDetectionDev)objType; 
                }
        public static IPLS_MapRoad CreatePLS_MapRoad() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_MapRoad";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_MapRoad)objType; 
                }
        public static IPLS_Terminal CreatePLS_Terminal() 
        { 
                    string ClassNamespace=AssemblyPath + ".PLS_Terminal";
                    object objType = CreateObject(AssemblyPath, ClassNamespace);
                    return (IPLS_Terminal)objType; 
                }
        /// <summary>
        /// Same lookup, cache and cast sequence as the others; a null result means the class was
        /// missing or could not be built.
        /// </summary>
        public static IPLS_NetMapObject CreatePLS_NetMapObject() 
        { 
            string ClassNamespace = AssemblyPath + ".PLS_NetMapObject";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPLS_NetMapObject)objType;
        }

        public static IPLS_Elevator CreatePLS_Elevator() { 
            string ClassNamespace=AssemblyPath + ".PLS_Elevator";
            object objType=CreateObject(AssemblyPath, ClassNamespace);
            return (IPLS_Elevator)objType;
        }

        public static IPLS_ParkSimilitude CreatePLS_ParkSimilitude()
        {
            string ClassNamespace = AssemblyPath + ".PLS_ParkSimilitude";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPLS_ParkSimilitude)objType;
        }

        public static IPLS_CarLocalizer CreatePLS_CarLocalizer()
        {
            string ClassNamespace = AssemblyPath + ".PLS_CarLocalizer";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPLS_CarLocalizer)objType;       
        }

        /// <summary>
        /// Untyped variant: the caller supplies only the class name after the prefix and must cast
        /// the result itself. For example, CreateT("PLS_AreaInfo") builds the same key as
        /// CreatePLS_AreaInfo, so both return the one cached instance. A name absent from the
        /// assembly yields null instead of an error.
        /// </summary>
        public static object CreateT(string classname) {
            string ClassNamespace = AssemblyPath + "."+ classname;
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return objType;
        }





        /// <summary>
        /// This class name uses "Pls_" casing, and the type lookup is case-sensitive, so the
        /// implementing class must be named Pls_Operator exactly.
        /// </summary>
        public static IPls_Operator CreatePls_Operator()
        {
            string ClassNamespace = AssemblyPath + ".Pls_Operator";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPls_Operator)objType;
        }

        /// <summary>
        /// Uses the same "Pls_" casing as Pls_Operator above; a class spelled PLS_OperLog in the
        /// assembly would not be found and null would come back.
        /// </summary>
        public static IPls_OperLog CreatePls_OperLog() { 
            string ClassNamespace = AssemblyPath + ".Pls_OperLog";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPls_OperLog)objType;        
        }

        /// <summary>
        /// The "Sys_" prefix still goes through the same namespace prefix from the setting, so this
        /// class must live in the same assembly and namespace as the PLS classes.
        /// </summary>
        public static ISys_TypeList CreateSys_TypeList()
        {
            string ClassNamespace = AssemblyPath + ".Sys_TypeList";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (ISys_TypeList)objType;
        }

        public static IPLS_MapLine CreatePLS_MapLine()
        {
            string ClassNamespace = AssemblyPath + ".PLS_MapLine";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPLS_MapLine)objType;
        }

        /// <summary>
        /// The trailing "_Dev" is part of the class name, and its key differs from
        /// PLS_ParkLotStatus, so the two factories never share an instance.
        /// </summary>
        public static IPLS_ParkLotStatus_Dev CreatePLS_ParkLotStatus_Dev()
        {
            string ClassNamespace = AssemblyPath + ".PLS_ParkLotStatus_Dev";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPLS_ParkLotStatus_Dev)objType;
        }
        /// <summary>
        /// As with every factory here, a null return means the class could not be found or created.
        /// Nothing is logged and no exception reaches the caller.
        /// </summary>
        public static IPLS_ParkLotWhiteList CreatePLS_ParkLotWhiteList() {
            string ClassNamespace = AssemblyPath + ".PLS_ParkLotWhiteList";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPLS_ParkLotWhiteList)objType;
        }

    }
}

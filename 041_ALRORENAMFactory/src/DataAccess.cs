/*
 * Builds data-access objects by reflection from a single assembly whose name is read from the
 * application settings under the key CA.AM.DAL. Each public Create method appends a fixed class
 * name to that setting, passes the result to CreateObject, and casts what comes back to the
 * matching interface from ALROREN.AM.Interface. CreateObject first asks DataCache for an object
 * stored under the full class name. Only when that gives nothing back does it load the assembly,
 * instantiate the class and store the new object under that name. Failures while reading the
 * cache, loading or instantiating are swallowed, so callers get null instead of an exception.
 */
#region Using Directives

using System;
using System.Configuration;
using System.Reflection;
using ALROREN.AM.Interface;
using TordeNia.CardSystem.Function;

#endregion

namespace ALROREN.AM.Factory
{
    /// <summary>
    /// Holds only static members; the public constructor creates an instance with no state, and
    /// every factory method is reached through the type itself.
    /// </summary>
    public sealed class DataAccess
    {
        /// <summary>
        /// Read once, when the type is first initialized, and used twice: as the assembly name
        /// handed to Assembly.Load and as the namespace prefix of every class name. The configured
        /// value must therefore name an assembly whose classes sit in a namespace of the same name.
        /// If the key is absent the value is null, and C# concatenates null as an empty string, so
        /// names become ".Common" and the like; Assembly.Load(null) throws, that exception is
        /// caught, and unless the cache already holds something under such a key the factories
        /// return null.
        /// </summary>
        private static readonly string AssemblyPath = ConfigurationManager.AppSettings["CA.AM.DAL"];

        public DataAccess()
        {
        }

        /// <summary>
        /// Loads the assembly and creates the class on every call, without reading or filling
        /// DataCache, so each call yields a separate instance. The parameter AssemblyPath hides the
        /// static field of the same name, so the value used is the one the caller passes.
        /// </summary>
        private static object CreateObjectNoCache(string AssemblyPath, string classNamespace)
        {
            object objType;
            try
            {
                Assembly assembly = Assembly.Load(AssemblyPath);
                // CreateInstance looks the name up case-sensitively and returns null for a name
                // the assembly does not contain; a type without a public parameterless constructor
                // throws instead, which ends in the catch below.
                objType = assembly.CreateInstance(classNamespace);
                return objType;
            }
            catch(Exception e)
            {
                // The exception is discarded, so a missing assembly, an unknown class and a
                // failing constructor all look the same to the caller.
                return null;
            }
        }

        /// <summary>
        /// Returns the object DataCache holds under the full class name, or creates and stores one
        /// on a miss. The name itself is the cache key, so distinct names, even ones differing by
        /// one letter, get separate entries. As in CreateObjectNoCache, the AssemblyPath parameter
        /// hides the static field.
        /// </summary>
        private static object CreateObject(string AssemblyPath, string classNamespace)
        {
            object objType = null;
            try
            {
                // A cache exception is treated like a miss: the empty catch leaves objType at its
                // initial null and creation goes ahead below.
                objType = DataCache.GetCache(classNamespace);
            }
            catch (Exception objExp)
            {
            }
            // Only a null from the cache triggers creation. A non-null object found there is
            // returned as it is, with no type check, so a mismatch only shows up at the cast in
            // the calling factory.
            if (objType == null)
            {
                try
                {
                    Assembly assembly = Assembly.Load(AssemblyPath);
                    objType = assembly.CreateInstance(classNamespace);
                    // Reached only when loading and CreateInstance did not throw. A null from
                    // CreateInstance is passed to SetCache too, but any later lookup that returns
                    // null goes back through this load step. If SetCache throws, objType already
                    // holds the new instance, so it is still returned, just not cached.
                    DataCache.SetCache(classNamespace, objType);
                }
                catch(Exception e)
                {
                }
            }
            // Null here means the cache had nothing and the load or the instantiation failed, or
            // the class name was not found.
            return objType;
        }

        public static ICommon CreateCommon()
        {
            // Example: with the setting equal to Sample.DAL, the class name is Sample.DAL.Common,
            // which is both the type loaded from assembly Sample.DAL and the DataCache key.
            string classNamespace = AssemblyPath + ".Common";
            object objType = CreateObject(AssemblyPath, classNamespace);
            // Casting null to an interface gives null, so a failed creation reaches the caller as
            // null. A non-null object that does not implement ICommon throws InvalidCastException
            // here, and nothing in this class catches it.
            return (ICommon)objType;
        }

        public static IPub_Site CreatePub_Site()
        {
            // Unlike most factories below, this class name has no Acss_ prefix. Whatever the
            // suffix, it must match the type name exactly, including case, because of the
            // case-sensitive lookup in CreateInstance.
            string classNamespace = AssemblyPath + ".Pub_Site";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IPub_Site)objType;
        }

        public static ISys_TypeList CreateSys_TypeList()
        {
            string classNamespace = AssemblyPath + ".Sys_TypeList";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (ISys_TypeList)objType;
        }



        public static IAcss_WorkStation CreateAcss_WorkStation()
        {
            string classNamespace = AssemblyPath + ".Acss_WorkStation";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_WorkStation)objType;
        }


        public static IAcss__Control CreateAcss__Control()
        {
            // The suffix contains two underscores and is used exactly so as the class name and
            // cache key, so it resolves to a different class than a single-underscore name would.
            string classNamespace = AssemblyPath + ".Acss__Control";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss__Control)objType;
        }


        public static IAcss_GrantD CreateAcss_GrantD()
        {
            string classNamespace = AssemblyPath + ".Acss_GrantD";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_GrantD)objType;
        }


        public static IAcss_CardReader CreateAcss_CardReader()
        {
            // When the cache returns its stored object, repeated calls to one factory hand back
            // that object rather than a new one, so any state kept on it is seen by every caller
            // that receives it.
            string classNamespace = AssemblyPath + ".Acss_CardReader";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_CardReader)objType;
        }


        public static IAcss_CtrlGroup CreateAcss_CtrlGroup()
        {
            string classNamespace = AssemblyPath + ".Acss_CtrlGroup";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_CtrlGroup)objType;
        }


        public static IAcss_CardInfo CreateAcss_CardInfo()
        {
            string classNamespace = AssemblyPath + ".Acss_CardInfo";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_CardInfo)objType;
        }


        public static IAcss_AreaParams CreateAcss_AreaParams()
        {
            string classNamespace = AssemblyPath + ".Acss_AreaParams";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_AreaParams)objType;
        }


        public static IAcss_Controller CreateAcss_Controller()
        {
            string classNamespace = AssemblyPath + ".Acss_Controller";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_Controller)objType;
        }


        public static IAcss_DoorSet CreateAcss_DoorSet()
        {
            string classNamespace = AssemblyPath + ".Acss_DoorSet";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_DoorSet)objType;
        }


        public static IAcss_GrantM CreateAcss_GrantM()
        {
            string classNamespace = AssemblyPath + ".Acss_GrantM";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_GrantM)objType;
        }


        public static IAcss_CounsGrantM CreateAcss_CounsGrantM()
        {
            string classNamespace = AssemblyPath + ".Acss_CounsGrantM";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_CounsGrantM)objType;
        }


        public static IAcss_CounsGrantD CreateAcss_CounsGrantD()
        {
            string classNamespace = AssemblyPath + ".Acss_CounsGrantD";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_CounsGrantD)objType;
        }


        public static IAcss_CounsTimeGroup CreateAcss_CounsTimeGroup()
        {
            string classNamespace = AssemblyPath + ".Acss_CounsTimeGroup";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_CounsTimeGroup)objType;
        }


        public static IAcss_CounsCtrlTimeGroup CreateAcss_CounsCtrlTimeGroup()
        {
            string classNamespace = AssemblyPath + ".Acss_CounsCtrlTimeGroup";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_CounsCtrlTimeGroup)objType;
        }


        public static IAcss_LineSetD CreateAcss_LineSetD()
        {
            string classNamespace = AssemblyPath + ".Acss_LineSetD";
            // Acss_LineSetD, Acss_LineSet and Acss_LineSetM are three distinct class names and
            // cache keys, each created and cached on its own.
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_LineSetD)objType;
        }


        public static IAcss_LineSet CreateAcss_LineSet()
        {
            string classNamespace = AssemblyPath + ".Acss_LineSet";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_LineSet)objType;
        }


        public static IAcss_IORecord CreateAcss_IORecord()
        {
            string classNamespace = AssemblyPath + ".Acss_IORecord";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_IORecord)objType;
        }

        public static IAcss_Holiday CreateAcss_Holiday()
        {
            string classNamespace = AssemblyPath + ".Acss_Holiday";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_Holiday)objType;
        }


        public static IAcss_Abnormal CreateAcss_Abnormal()
        {
            string classNamespace = AssemblyPath + ".Acss_Abnormal";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_Abnormal)objType;
        }


        public static IAcss_Password CreateAcss_Password()
        {
            string classNamespace = AssemblyPath + ".Acss_Password";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_Password)objType;
        }


        public static IAcss_SMSSet CreateAcss_SMSSet()
        {
            string classNamespace = AssemblyPath + ".Acss_SMSSet";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_SMSSet)objType;
        }


        public static IAcss_TimeSectM CreateAcss_TimeSectM()
        {
            string classNamespace = AssemblyPath + ".Acss_TimeSectM";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_TimeSectM)objType;
        }

        public static IAcss_FaceTimeSectM CreateAcss_FaceTimeSectM()
        {
            string classNamespace = AssemblyPath + ".Acss_FaceTimeSectM";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_FaceTimeSectM)objType;
        }

        public static IAcss_FaceAllowGroupTime CreateAcss_FaceAllowGroupTime()
        {
            string classNamespace = AssemblyPath + ".Acss_FaceAllowGroupTime";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_FaceAllowGroupTime)objType;
        }

        public static IAcss_NoteSet CreateAcss_NoteSet()
        {
            string classNamespace = AssemblyPath + ".Acss_NoteSet";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_NoteSet)objType;
        }


        public static IAcss_VideoSet CreateAcss_VideoSet()
        {
            string classNamespace = AssemblyPath + ".Acss_VideoSet";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_VideoSet)objType;
        }


        public static IAcss_UserGroup CreateAcss_UserGroup()
        {
            // Distinct from the Accs_UserGroup name used further down; the two resolve to
            // different classes and different cache entries.
            string classNamespace = AssemblyPath + ".Acss_UserGroup";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_UserGroup)objType;
        }


        public static IAcss_MainCtrl CreateAcss_MainCtrl()
        {
            string classNamespace = AssemblyPath + ".Acss_MainCtrl";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_MainCtrl)objType;
        }


        public static IAcss_SMSList CreateAcss_SMSList()
        {
            string classNamespace = AssemblyPath + ".Acss_SMSList";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_SMSList)objType;
        }


        public static IAcss_MapSetD CreateAcss_MapSetD()
        {
            string classNamespace = AssemblyPath + ".Acss_MapSetD";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_MapSetD)objType;
        }


        public static IAcss_LineSetM CreateAcss_LineSetM()
        {
            string classNamespace = AssemblyPath + ".Acss_LineSetM";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_LineSetM)objType;
        }


        public static IAcss_TimeSect CreateAcss_TimeSect()
        {
            string classNamespace = AssemblyPath + ".Acss_TimeSect";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_TimeSect)objType;
        }


        public static IAcss_MapSetM CreateAcss_MapSetM()
        {
            string classNamespace = AssemblyPath + ".Acss_MapSetM";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_MapSetM)objType;
        }


        public static IAcss_TimeSectState CreateAcss_TimeSectState()
        {
            string classNamespace = AssemblyPath + ".Acss_TimeSectState";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_TimeSectState)objType;
        }


        public static IAcss_TmpTimeSect CreateAcss_TmpTimeSect()
        {
            string classNamespace = AssemblyPath + ".Acss_TmpTimeSect";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_TmpTimeSect)objType;
        }


        public static IAcss_UserGrant CreateAcss_UserGrant()
        {
            string classNamespace = AssemblyPath + ".Acss_UserGrant";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_UserGrant)objType;
        }


        public static IAcss_TimeSectD CreateAcss_TimeSectD()
        {
            string classNamespace = AssemblyPath + ".Acss_TimeSectD";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_TimeSectD)objType;
        }

        public static IAcss_FaceTimeSectD CreateAcss_FaceTimeSectD()
        {
            string classNamespace = AssemblyPath + ".Acss_FaceTimeSectD";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_FaceTimeSectD)objType;
        }


        public static IAcss_NoteSetList CreateAcss_NoteSetList()
        {
            string classNamespace = AssemblyPath + ".Acss_NoteSetList";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_NoteSetList)objType;
        }


        public static IAcss_GroupSet CreateAcss_GroupSet()
        {
            string classNamespace = AssemblyPath + ".Acss_GroupSet";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_GroupSet)objType;
        }


        public static IAccs_UserGroup CreateAccs_UserGroup()
        {
            // The prefix here is Accs_, not Acss_, so the configured assembly must contain a class
            // with exactly this name, implementing IAccs_UserGroup.
            string classNamespace = AssemblyPath + ".Accs_UserGroup";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAccs_UserGroup)objType;
        }


        public static IAcss_ACtrlGroup CreateAcss_ACtrlGroup()
        {
            string classNamespace = AssemblyPath + ".Acss_ACtrlGroup";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_ACtrlGroup)objType;
        }


        public static IAcss_TimeSectStateGroup CreateAcss_TimeSectStateGroup()
        {
            string classNamespace = AssemblyPath + ".Acss_TimeSectStateGroup";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_TimeSectStateGroup)objType;
        }


        public static IAcss_AreaLinkWarn CreateAcss_AreaLinkWarn()
        {
            string classNamespace = AssemblyPath + ".Acss_AreaLinkWarn";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_AreaLinkWarn)objType;
        }


        public static IAcss_CameraSet CreateAcss_CameraSet()
        {
            string classNamespace = AssemblyPath + ".Acss_CameraSet";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_CameraSet)objType;
        }

        //人脸方式 人员
        public static IAcss_FaceEnroll CreateAcss_FaceEnroll()
        {
            string classNamespace = AssemblyPath + ".Acss_FaceEnroll";
            // Like every other factory, this passes the shared AssemblyPath value, so all classes
            // come from the one configured assembly.
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_FaceEnroll)objType;
        }


        #region 视频-人员授权

        /// <summary>
        /// 视频-人员
        /// </summary>
        /// <returns></returns>
        public static IAcss_VGrantD CreateAcss_VGrantD()
        {
            // Acss_VGrantD and Acss_VGrantM are created independently; obtaining one neither
            // creates nor caches the other.
            string classNamespace = AssemblyPath + ".Acss_VGrantD";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_VGrantD)objType;
        }

        /// <summary>
        /// 视频-控制器
        /// </summary>
        /// <returns></returns>
        public static IAcss_VGrantM CreateAcss_VGrantM()
        {
            string classNamespace = AssemblyPath + ".Acss_VGrantM";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_VGrantM)objType;
        }


        #endregion



        /// <summary>
        /// 视频控制器
        /// </summary>
        /// <returns></returns>
        public static IAcss_VideoCtrl CreateAcss_VideoCtrl()
        {
            string classNamespace = AssemblyPath + ".Acss_VideoCtrl";
            // Changing the CA.AM.DAL setting moves this class along with all the others, since no
            // factory carries its own assembly name.
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_VideoCtrl)objType;


        }

        #region 视频事件登记


        /// <summary>
        /// 视频事件登记
        /// </summary>
        /// <returns></returns>
        public static IAcss_VIORecord CreateAcss_VIORecord()
        {
            // New factories follow the same three steps. The class name must exist in the
            // configured assembly and implement the interface being cast to; otherwise the call
            // returns null or throws InvalidCastException.
            string classNamespace = AssemblyPath + ".Acss_VIORecord";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IAcss_VIORecord)objType;
        }
        #endregion
    }
}

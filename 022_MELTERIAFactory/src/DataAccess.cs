/*
 * Resolves data-access implementations at run time from the assembly named by the "DAL"
 * application setting. Each public factory method appends a fixed class name to that setting and
 * passes the full type name to CreateObject. CreateObject first asks DataCache for an object
 * stored under that full name, and only on a miss does it load the assembly named by the setting,
 * instantiate the type and store the result back under the same key. Because of this, callers can
 * get back an instance that was created earlier and is shared with other callers. Failures while
 * loading or instantiating are swallowed and reach callers as null. The setting therefore has to
 * work both as a loadable assembly name and as the namespace prefix of every implementation class.
 */
using System.Reflection;
using System.Configuration;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;

namespace MELTERIA.Factory
{
    /// <summary>
    /// DAL创建类
    /// </summary>
    public sealed class DataAccess
    {
        /// <summary>
        /// Set once during type initialization from the "DAL" entry of appSettings and fixed for
        /// the life of the process. It is used both as the name handed to Assembly.Load and as the
        /// namespace prefix. For example, a value "MyDal" makes CreateCommon load assembly "MyDal"
        /// and create "MyDal.Common". If the entry is absent the value is null, the prefix adds
        /// nothing (giving ".Common"), and Assembly.Load(null) throws inside CreateObject, so the
        /// factories return null.
        /// </summary>
        private static readonly string AssemblyPath = ConfigurationManager.AppSettings["DAL"];
        /// <summary>
        /// 创建组件实体类（不使用缓存）
        /// </summary>
        /// <param name="AssemblyPath">组件位置</param>
        /// <param name="classNamespace">类名称</param>
        /// <returns>组件实体类</returns>
        private static object CreateObjectNoCache(string AssemblyPath, string classNamespace)
        {
            // Any exception from loading or instantiation ends in a null return, so callers cannot
            // tell these causes apart. Examples are an assembly name that cannot be resolved or a
            // constructor that throws.
            try
            {
                // Unlike CreateObject, this path consults no cache, so each call builds a new
                // instance. Assembly.CreateInstance returns null rather than throwing when the
                // type name is not found in the loaded assembly.
                object objType = Assembly.Load(AssemblyPath).CreateInstance(classNamespace);
                return objType;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 创建组件实体类（优先从缓存读取）
        /// </summary>
        /// <param name="AssemblyPath">组件位置</param>
        /// <param name="classNamespace">类名称</param>
        /// <returns>组件实体类</returns>
        private static object CreateObject(string AssemblyPath, string classNamespace)
        {
            //先查看缓存里是否有
            object objType = DataCache.GetCache(classNamespace);
            // A null from the cache counts as a miss for any reason. So a name that keeps failing
            // to resolve is attempted again on every call rather than being remembered as a
            // failure.
            if (null == objType)
            {
                // The load and SetCache share this try block. If loading or construction throws,
                // nothing is stored and objType stays null. If CreateInstance merely finds no such
                // type, it returns null and that null is still handed to SetCache.
                try
                {
                    //没有的话再创建
                    objType = Assembly.Load(AssemblyPath).CreateInstance(classNamespace);

                    //创建后放入缓存
                    DataCache.SetCache(classNamespace, objType);
                }
                catch
                {
                }
            }
            // Returns the cached object if there was one, otherwise the new instance or null. The
            // cache key is only the full type name; the AssemblyPath argument plays no part in the
            // lookup.
            return objType;
        }



        /// <summary>
        /// Builds the full type name from the setting and a fixed class name, then goes through the
        /// cached CreateObject. Repeated calls can return one shared instance, so any state it
        /// holds is seen by every caller.
        /// </summary>
        public static ICommon CreateCommon()
        {
            string classNamespace = AssemblyPath + ".Common";

            // The assembly name passed here is the bare setting, not the composed type name. The
            // implementation class must therefore live in the assembly that the setting itself
            // names.
            object objType = CreateObject(AssemblyPath, classNamespace);
            // A direct cast lets null pass through as null. But an object that does not implement
            // ICommon raises InvalidCastException here, whereas the factories that use "as" return
            // null in that case.
            return (ICommon)objType;
        }

        public static IPub_CardReader CreatePub_CardReader()
        {
            string classNamespace = AssemblyPath + ".Pub_CardReader";
            object objType = CreateObject(AssemblyPath, classNamespace);
            // Also a direct cast: the created object must implement IPub_CardReader, or this call
            // throws instead of returning null.
            return (IPub_CardReader)objType;
        }
        /// <summary>
        /// The type built is "&lt;prefix&gt;.Pub_LampDevice", without the "Reader" ending of this
        /// method's name. Only the string below decides which class is created.
        /// </summary>
        public static IPub_LampDevice CreatePub_LampDeviceReader()
        {
            string classNamespace = AssemblyPath + ".Pub_LampDevice";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return (IPub_LampDevice)objType;
        }

        public static IPub_DeviceInfo CreatePub_DeviceInfo()
        {
            string classNamespace = AssemblyPath + ".Pub_DeviceInfo";
            object objType = CreateObject(AssemblyPath, classNamespace);
            // Direct cast, so a wrong implementation type fails here with an exception rather than
            // producing null.
            return (IPub_DeviceInfo)objType;
        }

        public static IPub_DeviceType CreatePub_DeviceType()
        {
            string classNamespace = AssemblyPath + ".Pub_DeviceType";
            object objType = CreateObject(AssemblyPath, classNamespace);
            // Same direct-cast behaviour as above: null from CreateObject passes through, a
            // mismatched type throws.
            return (IPub_DeviceType)objType;
        }

        public static IPub_Operator CreatePub_Operator()
        {
            string classNamespace = AssemblyPath + ".Pub_Operator";
            object objType = CreateObject(AssemblyPath, classNamespace);
            // Direct cast again; callers must still check for null because load failures are not
            // turned into exceptions.
            return (IPub_Operator)objType;
        }

        public static IPub_PCSet CreatePub_PCSet()
        {
            string classNamespace = AssemblyPath + ".Pub_PCSet";
            object objType = CreateObject(AssemblyPath, classNamespace);
            // Uses "as", so a missing type, a failed load and an object of the wrong type all come
            // back as null.
            return objType as IPub_PCSet;
        }

        public static IPub_ProtocolTransfer CreatePub_ProtocolTransfer()
        {
            string classNamespace = AssemblyPath + ".Pub_ProtocolTransfer";
            object objType = CreateObject(AssemblyPath, classNamespace);
            // Null is returned for every failure kind, so the caller must check before use.
            return objType as IPub_ProtocolTransfer;
        }
        public static IPub_ProtocolTransferD CreatePub_ProtocolTransferD()
        {
            string classNamespace = AssemblyPath + ".Pub_ProtocolTransferD";
            object objType = CreateObject(AssemblyPath, classNamespace);
            // Unlike CreatePub_ProtocolTransfer just above, this one casts directly, so a
            // mismatched object throws rather than yielding null.
            return (IPub_ProtocolTransferD)objType;
        }
        public static IPub_Site CreatePub_Site()
        {
            string classNamespace = AssemblyPath + ".Pub_Site";
            object objType = CreateObject(AssemblyPath, classNamespace);
            // "as" conversion: a null result cannot distinguish a missing class from a class that
            // does not implement IPub_Site.
            return objType as IPub_Site;
        }

        public static ISys_TypeList CreateSys_TypeList()
        {
            string classNamespace = AssemblyPath + ".Sys_TypeList";
            object objType = CreateObject(AssemblyPath, classNamespace);
            // The cache entry key is "<prefix>.Sys_TypeList", so this factory shares its cached
            // object with no other method here.
            return objType as ISys_TypeList;
        }
        public static ISys_InfoSet CreateSys_InfoSet()
        {
            string classNamespace = AssemblyPath + ".Sys_InfoSet";
            object objType = CreateObject(AssemblyPath, classNamespace);
            return objType as ISys_InfoSet;
        }

        public static IPub_CardInfo CreatePub_CardInfo()
        {
            string classNamespace = AssemblyPath + ".Pub_CardInfo";
            object objType = CreateObject(AssemblyPath, classNamespace);

            // Direct cast, like CreatePub_CardInfo's neighbours before CreatePub_PCSet; an
            // unrelated object under this name throws.
            return (IPub_CardInfo)objType;
        }
        public static IVW_CardInfoAll CreateVW_CardInfoAll()
        {
            string classNamespace = AssemblyPath + ".VW_CardInfoAll";
            // Composes, resolves and converts in one statement; the result is null if the type is
            // missing, fails to build or lacks IVW_CardInfoAll.
            return CreateObject(AssemblyPath, classNamespace) as IVW_CardInfoAll;
        }
        public static IVW_CardInfoRelate CreateVW_CardInfoRelate()
        {
            string classNamespace = AssemblyPath + ".VW_CardInfoRelate";
            return CreateObject(AssemblyPath, classNamespace) as IVW_CardInfoRelate;
        }

        public static IVW_Pub_PCSet CreateVW_Pub_PCSet()
        {
            string classNamespace = AssemblyPath + ".VW_Pub_PCSet";
            // The class name "VW_Pub_PCSet" is a separate cache key from "Pub_PCSet", so the two
            // factories create and cache separate objects.
            return CreateObject(AssemblyPath, classNamespace) as IVW_Pub_PCSet;
        }

        public static IPub_AuditProcessM CreatePub_AuditProcessM()
        {
            string classNamespace = AssemblyPath + ".Pub_AuditProcessM";
            // The "M" and "D" variants below resolve to different class names and therefore to
            // separate cached instances.
            return CreateObject(AssemblyPath, classNamespace) as IPub_AuditProcessM;
        }
        public static IPub_AuditProcessD CreatePub_AuditProcessD()
        {
            string classNamespace = AssemblyPath + ".Pub_AuditProcessD";
            return CreateObject(AssemblyPath, classNamespace) as IPub_AuditProcessD;
        }
        public static IPub_AuditMemo CreatePub_AuditMemo()
        {
            string classNamespace = AssemblyPath + ".Pub_AuditMemo";
            return CreateObject(AssemblyPath, classNamespace) as IPub_AuditMemo;
        }
        public static IPub_AuditCheckPort CreatePub_AuditCheckPort()
        {
            string classNamespace = AssemblyPath + ".Pub_AuditCheckPort";
            return CreateObject(AssemblyPath, classNamespace) as IPub_AuditCheckPort;
        }

        public static IPub_AudioOrder CreatePub_AudioOrder()
        {
            string classNamespace = AssemblyPath + ".Pub_AudioOrder";
            return CreateObject(AssemblyPath, classNamespace) as IPub_AudioOrder;
        }
        public static IPub_AudioOrder2 CreatePub_AudioOrder2()
        {
            string classNamespace = AssemblyPath + ".Pub_AudioOrder2";
            // "Pub_AudioOrder2" is a separate class name and cache key from "Pub_AudioOrder"; each
            // resolves independently.
            return CreateObject(AssemblyPath, classNamespace) as IPub_AudioOrder2;
        }
        public static IPub_AudioFile CreatePub_AudioFile()
        {
            string classNamespace = AssemblyPath + ".Pub_AudioFile";
            return CreateObject(AssemblyPath, classNamespace) as IPub_AudioFile;
        }
        public static IPub_AudioController CreatePub_AudioController()
        {
            string classNamespace = AssemblyPath + ".Pub_AudioController";
            return CreateObject(AssemblyPath, classNamespace) as IPub_AudioController;
        }
        public static IPub_AudioCheck CreatePub_AudioCheck()
        {
            string classNamespace = AssemblyPath + ".Pub_AudioCheck";
            return CreateObject(AssemblyPath, classNamespace) as IPub_AudioCheck;
        }

        public static IPark_TempInsideCar CreatePark_TempInsideCar()
        {
            string classNamespace = AssemblyPath + ".Park_TempInsideCar";
            // The "Park_" classes come from the same configured assembly and namespace as the
            // "Pub_" ones; no separate setting exists for them.
            return CreateObject(AssemblyPath, classNamespace) as IPark_TempInsideCar;
        }
        public static IPark_CarRegistration CreatePark_CarRegistration()
        {
            string classNamespace = AssemblyPath + ".Park_CarRegistration";
            return CreateObject(AssemblyPath, classNamespace) as IPark_CarRegistration;
        }

        public static IPark_PersonalizedGreetings CreatePark_PersonalizedGreetings()
        {
            string classNamespace = AssemblyPath + ".Park_PersonalizedGreetings";
            return CreateObject(AssemblyPath, classNamespace) as IPark_PersonalizedGreetings;
        }

        public static IPub_AudioCheck2 CreatePub_AudioCheck2()
        {
            string classNamespace = AssemblyPath + ".Pub_AudioCheck2";
            // Resolved independently of CreatePub_AudioCheck; a failure of one does not affect the
            // other.
            return CreateObject(AssemblyPath, classNamespace) as IPub_AudioCheck2;
        }

        public static IPub_MonMapInfo CreatePub_MonMapInfo()
        {
            string classNamespace = AssemblyPath + ".Pub_MonMapInfo";
            // The monitoring factories that follow each compose their own class name, so a missing
            // class yields null only for that factory.
            return CreateObject(AssemblyPath, classNamespace) as IPub_MonMapInfo;
        }
        public static IPub_MonDeviceTypeInfo CreatePub_MonDeviceTypeInfo()
        {
            string classNamespace = AssemblyPath + ".Pub_MonDeviceTypeInfo";
            return CreateObject(AssemblyPath, classNamespace) as IPub_MonDeviceTypeInfo;
        }
        public static IPub_MonDeviceStructInfo CreatePub_MonDeviceStructInfo()
        {
            string classNamespace = AssemblyPath + ".Pub_MonDeviceStructInfo";
            return CreateObject(AssemblyPath, classNamespace) as IPub_MonDeviceStructInfo;
        }
        public static IPub_MonDeviceStateInfo CreatePub_MonDeviceStateInfo()
        {
            string classNamespace = AssemblyPath + ".Pub_MonDeviceStateInfo";
            return CreateObject(AssemblyPath, classNamespace) as IPub_MonDeviceStateInfo;
        }
        public static IPub_MonDeviceInfo CreatePub_MonDeviceInfo()
        {
            string classNamespace = AssemblyPath + ".Pub_MonDeviceInfo";
            return CreateObject(AssemblyPath, classNamespace) as IPub_MonDeviceInfo;
        }
        public static IPub_MonDeviceDynamicState CreatePub_MonDeviceDynamicState()
        {
            string classNamespace = AssemblyPath + ".Pub_MonDeviceDynamicState";
            return CreateObject(AssemblyPath, classNamespace) as IPub_MonDeviceDynamicState;
        }
        public static IVW_MonDeviceDynamicStateRecord CreateVW_MonDeviceDynamicStateRecord()
        {
            string classNamespace = AssemblyPath + ".VW_MonDeviceDynamicStateRecord";
            // The "VW_" name here and the "Pub_" name used by
            // CreatePub_MonDeviceDynamicStateRecord are different cache keys and resolve to
            // different classes.
            return CreateObject(AssemblyPath, classNamespace) as IVW_MonDeviceDynamicStateRecord;
        }

        public static IPub_ReportFilter CreatePub_ReportFilter()
        {
            string classNamespace = AssemblyPath + ".Pub_ReportFilter";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ReportFilter;
        }

        public static IPub_CardRegList CreatePub_CardRegList()
        {
            string classNamespace = AssemblyPath + ".Pub_CardRegList";
            return CreateObject(AssemblyPath, classNamespace) as IPub_CardRegList;
        }

        public static IPub_Blacklist CreatePub_Blacklist()
        {
            string classNamespace = AssemblyPath + ".Pub_Blacklist";
            return CreateObject(AssemblyPath, classNamespace) as IPub_Blacklist;
        }

        public static Ivw_Sys_OperLog Createvw_Sys_OperLog()
        {
            // The lowercase "vw_" is part of the type name passed to CreateInstance, which matches
            // names case-sensitively by default, so the implementation class must be declared with
            // exactly this casing.
            string classNamespace = AssemblyPath + ".vw_Sys_OperLog";
            return CreateObject(AssemblyPath, classNamespace) as Ivw_Sys_OperLog;
        }

        public static IVW_Pub_CardOperate CreateVW_Pub_CardOperate()
        {
            string classNamespace = AssemblyPath + ".VW_Pub_CardOperate";
            return CreateObject(AssemblyPath, classNamespace) as IVW_Pub_CardOperate;
        }

        public static IPub_Foregift CreatePub_Foregift()
        {
            string classNamespace = AssemblyPath + ".Pub_Foregift";
            return CreateObject(AssemblyPath, classNamespace) as IPub_Foregift;
        }

        public static IPub_MonDeviceDynamicStateRecord CreatePub_MonDeviceDynamicStateRecord()
        {
            string classNamespace = AssemblyPath + ".Pub_MonDeviceDynamicStateRecord";
            // Distinct from CreateVW_MonDeviceDynamicStateRecord: this resolves
            // "<prefix>.Pub_MonDeviceDynamicStateRecord" and caches it under that key.
            return CreateObject(AssemblyPath, classNamespace) as IPub_MonDeviceDynamicStateRecord;
        }

        public static IPub_Node CreatePub_Node()
        {
            string classNamespace = AssemblyPath + ".Pub_Node";
            return CreateObject(AssemblyPath, classNamespace) as IPub_Node;
        }

        //摇摇卡
        public static IPub_ShakeCard CreatePub_ShakeCard()
        {
            // Resolved the same way as every other factory; null if the configured assembly has no
            // class of this exact name.
            string classNamespace = AssemblyPath + ".Pub_ShakeCard";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ShakeCard;
        }

        public static IPub_ExamineUser CreatePub_ExamineUser()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineUser";
            // The "Pub_Examine" factories that follow differ only in the class name appended to
            // the prefix and the interface used for the "as" conversion.
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineUser; 
        }
        public static IPub_ExamineRoleRelation CreatePub_ExamineRoleRelation()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineRoleRelation";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineRoleRelation; 
        }
        public static IPub_ExamineRoleDeviceRelation CreatePub_ExamineRoleDeviceRelation()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineRoleDeviceRelation";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineRoleDeviceRelation; 
        }
        public static IPub_ExamineRole CreatePub_ExamineRole()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineRole";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineRole; 
        }
        public static IPub_ExamineOrderDetailCheck CreatePub_ExamineOrderDetailCheck()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineOrderDetailCheck";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineOrderDetailCheck; 
        }
        public static IPub_ExamineOrderDetail CreatePub_ExamineOrderDetail()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineOrderDetail";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineOrderDetail; 
        }
        public static IPub_ExamineOrder CreatePub_ExamineOrder()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineOrder";
            // If the class exists but does not implement IPub_ExamineOrder, the result is null;
            // the object may still have been placed in the cache.
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineOrder; 
        }

        public static IPub_ExamineOperLog CreatePub_ExamineOperLog()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineOperLog";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineOperLog; 
        }

        public static IPub_ExamineMobile CreatePub_ExamineMobile()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineMobile";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineMobile; 
        }

        public static IPub_ExamineGoods CreatePub_ExamineGoods()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineGoods";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineGoods; 
        }
        public static IPub_ExamineFile CreatePub_ExamineFile()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineFile";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineFile; 
        }

        public static IPub_ExamineCompany CreatePub_ExamineCompany()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineCompany";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineCompany; 
        }
        public static IPub_ExaminePort CreatePub_ExaminePort()
        {
            string classNamespace = AssemblyPath + ".Pub_ExaminePort";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExaminePort; 
        }

        public static IPub_ExamineRolePortRelation CreatePub_ExamineRolePortRelation()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineRolePortRelation";
            // The composed name must match the implementing class exactly, including the word
            // order "RolePort".
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineRolePortRelation; 
        }

        public static IPub_ExaminePortDeviceRelation CreatePub_ExaminePortDeviceRelation()
        {
            string classNamespace = AssemblyPath + ".Pub_ExaminePortDeviceRelation";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExaminePortDeviceRelation; 
        }
        public static IPub_ExamineCompanyUser CreatePub_ExamineCompanyUser()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineCompanyUser";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineCompanyUser; 
        }

        public static IPub_ExamineRightGroup CreatePub_ExamineRightGroup()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineRightGroup";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineRightGroup; 
        }

        public static IPub_ExamineFloorBindCard CreatePub_ExamineFloorBindCard()
        {

            // Like the rest, this returns null rather than throwing when the type cannot be
            // resolved.
            string classNamespace = AssemblyPath + ".Pub_ExamineFloorBindCard";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineFloorBindCard; 
        }
        /// <summary>
        /// Acss
        /// </summary>
        public static IAcss_GrantM CreateAcss_GrantM()
        {
            string classNamespace = AssemblyPath + ".Acss_GrantM";
            // The access-control factories take their classes from the same assembly and namespace
            // as the rest; only the class name differs.
            return CreateObject(AssemblyPath, classNamespace) as IAcss_GrantM;
        }
        public static IAcss_CardInfo CreateAcss_CardInfo()
        {
            string classNamespace = AssemblyPath + ".Acss_CardInfo";
            return CreateObject(AssemblyPath, classNamespace) as IAcss_CardInfo;
        }
        public static IAcss_UserGroup CreateAcss_UserGroup()
        {
            string classNamespace = AssemblyPath + ".Acss_UserGroup";
            return CreateObject(AssemblyPath, classNamespace) as IAcss_UserGroup;
        }
        public static IAcss_Controller CreateAcss_Controller()
        {
            string classNamespace = AssemblyPath + ".Acss_Controller";
            return CreateObject(AssemblyPath, classNamespace) as IAcss_Controller;
        }
        public static IAcss_AreaParams CreateAcss_AreaParams()
        {
            string classNamespace = AssemblyPath + ".Acss_AreaParams";
            return CreateObject(AssemblyPath, classNamespace) as IAcss_AreaParams;
        }
        /// <summary>
        /// This class belongs to the CaldaFen group, not the Acss group, but it is resolved from the
        /// same assembly.
        /// </summary>
        public static ICMPark_DeleteRecord CreateCaldaFen_DeleteRecord()
        {
            string classNamespace = AssemblyPath + ".CaldaFen_DeleteRecord";
            // The composed class name and the returned interface differ in prefix. Success depends
            // only on whether the created class implements ICMPark_DeleteRecord; otherwise "as"
            // yields null.
            return CreateObject(AssemblyPath, classNamespace) as ICMPark_DeleteRecord;
        }
        public static IAcss_GrantD CreateAcss_GrantD()
        {
            string classNamespace = AssemblyPath + ".Acss_GrantD";
            // Separate class name and cache key from CreateAcss_GrantM, so the two grant factories
            // never return the same object.
            return CreateObject(AssemblyPath, classNamespace) as IAcss_GrantD;
        }
        public static IAcss_TimeSectM CreateAcss_TimeSectM()
        {
            string classNamespace = AssemblyPath + ".Acss_TimeSectM";
            return CreateObject(AssemblyPath, classNamespace) as IAcss_TimeSectM;
        }
        public static IAcss_TimeSectD CreateAcss_TimeSectD()
        {
            string classNamespace = AssemblyPath + ".Acss_TimeSectD";
            // The "TimeSectM" and "TimeSectD" names resolve to separate classes; each caches its
            // own instance.
            return CreateObject(AssemblyPath, classNamespace) as IAcss_TimeSectD;
        }
        public static IAcss_DoorSet CreateAcss_DoorSet()
        {
            string classNamespace = AssemblyPath + ".Acss_DoorSet";
            return CreateObject(AssemblyPath, classNamespace) as IAcss_DoorSet;
        }
        public static IAcss_DoorStatus CreateAcss_DoorStatus()
        {
            string classNamespace = AssemblyPath + ".Acss_DoorStatus";
            return CreateObject(AssemblyPath, classNamespace) as IAcss_DoorStatus;
        }
        public static IAcss_IORecord CreateAcss_IORecord()
        {
            string classNamespace = AssemblyPath + ".Acss_IORecord";
            return CreateObject(AssemblyPath, classNamespace) as IAcss_IORecord;
        }
        //Elev
        public static IElev_CardInfo CreateElev_CardInfo()
        {
            // The elevator factories resolve from the same configured assembly; a null result
            // means the class name below was not found or did not convert.
            string classNamespace = AssemblyPath + ".Elev_CardInfo";
            return CreateObject(AssemblyPath, classNamespace) as IElev_CardInfo;
        }
        public static IElev_GrantD CreateElev_GrantD()
        {
            string classNamespace = AssemblyPath + ".Elev_GrantD";
            return CreateObject(AssemblyPath, classNamespace) as IElev_GrantD;
        }
        public static IElev_RoomManage CreateElev_RoomManage()
        {
            string classNamespace = AssemblyPath + ".Elev_RoomManage";
            return CreateObject(AssemblyPath, classNamespace) as IElev_RoomManage;
        }
        public static IElev_HKCameraToElvManage CreateElev_HKCameraToElvManage()
        {
            string classNamespace = AssemblyPath + ".Elev_HKCameraToElvManage";
            // The name is used exactly as written; changing any part of it changes which class and
            // which cache entry is used.
            return CreateObject(AssemblyPath, classNamespace) as IElev_HKCameraToElvManage;
        }
        public static IElev_ActiveLayer CreateElev_ActiveLayer()
        {
            string classNamespace = AssemblyPath + ".Elev_ActiveLayer";
            return CreateObject(AssemblyPath, classNamespace) as IElev_ActiveLayer;
        }

        //PCSync
        public static IPub_UploadSync CreatePub_UploadSync()
        {
            // The upload-sync factories below each have their own cache entry keyed by the full
            // composed name.
            string classNamespace = AssemblyPath + ".Pub_UploadSync";
            return CreateObject(AssemblyPath, classNamespace) as IPub_UploadSync; 
        }

        public static IPub_UploadSync_Sub CreatePub_UploadSync_Sub()
        {
            string classNamespace = AssemblyPath + ".Pub_UploadSync_Sub";
            return CreateObject(AssemblyPath, classNamespace) as IPub_UploadSync_Sub; 
        }

        public static IPub_UploadSync_History CreatePub_UploadSync_History()
        {
            string classNamespace = AssemblyPath + ".Pub_UploadSync_History";
            return CreateObject(AssemblyPath, classNamespace) as IPub_UploadSync_History; 
        }

        public static IPub_UploadSync_Sub_History CreatePub_UploadSync_Sub_History()
        {
            string classNamespace = AssemblyPath + ".Pub_UploadSync_Sub_History";
            // The "_Sub_History" name must be spelled the same way in the implementation assembly,
            // or this returns null.
            return CreateObject(AssemblyPath, classNamespace) as IPub_UploadSync_Sub_History; 
        }

        public static IPub_Upload CreatePub_Upload()
        {
            string classNamespace = AssemblyPath + ".Pub_Upload";
            return CreateObject(AssemblyPath, classNamespace) as IPub_Upload; 
        }

        public static IPub_FaceEnroll CreatePub_FaceEnroll()
        {
            string classNamespace = AssemblyPath + ".Pub_FaceEnroll";
            return CreateObject(AssemblyPath, classNamespace) as IPub_FaceEnroll; 
        }

        //视频运营卡对接
        public static IPub_VGrantD CreatePub_VGrantD()
        {
            string classNamespace = AssemblyPath + ".Pub_VGrantD";
            // Resolved like all others; null if "<prefix>.Pub_VGrantD" cannot be created or does
            // not implement IPub_VGrantD.
            return CreateObject(AssemblyPath, classNamespace) as IPub_VGrantD; 
        }

        public static IPub_VGrantM CreatePub_VGrantM()
        {
            string classNamespace = AssemblyPath + ".Pub_VGrantM";
            return CreateObject(AssemblyPath, classNamespace) as IPub_VGrantM; 
        }

        public static IPub_VideoCtrl CreatePub_VideoCtrl()
        {
            string classNamespace = AssemblyPath + ".Pub_VideoCtrl";
            return CreateObject(AssemblyPath, classNamespace) as IPub_VideoCtrl; 
        }

        public static IAcss_CcbDoorSet CreateAcss_CcbDoorSet()
        {
            string classNamespace = AssemblyPath + ".Acss_CcbDoorSet";
            // Although it carries the "Acss_" prefix, this is resolved from the same assembly and
            // namespace as the video factories around it.
            return CreateObject(AssemblyPath, classNamespace) as IAcss_CcbDoorSet; 
        }

        public static IPub_VIORecord CreatePub_VIORecord()
        {
            string classNamespace = AssemblyPath + ".Pub_VIORecord";
            return CreateObject(AssemblyPath, classNamespace) as IPub_VIORecord; 
        }

        //添加7920指纹控制器对接
        public static IPub_FingerCtrl CreatePub_FingerCtrl()
        {
            string classNamespace = AssemblyPath + ".Pub_FingerCtrl";
            // Any failure to build "<prefix>.Pub_FingerCtrl" is swallowed by CreateObject and
            // shows up here as null.
            return CreateObject(AssemblyPath, classNamespace) as IPub_FingerCtrl; 
        }
        //指纹登记
        public static IPub_FingerEnroll CreatePub_FingerEnroll()
        {
            string classNamespace = AssemblyPath + ".Pub_FingerEnroll";
            return CreateObject(AssemblyPath, classNamespace) as IPub_FingerEnroll; 
        }

        //记录指纹事件
        public static IPub_FIORecord CreatePub_FIORecord()
        {
            string classNamespace = AssemblyPath + ".Pub_FIORecord";
            return CreateObject(AssemblyPath, classNamespace) as IPub_FIORecord; 
        }

        //天数时段
        public static IPub_DayTimeSect CreatePub_DayTimeSect()
        {
            string classNamespace = AssemblyPath + ".Pub_DayTimeSect";
            return CreateObject(AssemblyPath, classNamespace) as IPub_DayTimeSect; 
        }

        //指纹群组
        public static IPub_GroupTimeSect CreatePub_GroupTimeSect()
        {
            string classNamespace = AssemblyPath + ".Pub_GroupTimeSect";
            // The "Pub_GroupTimeSect" and "Pub_DayTimeSect" names are separate cache keys, each
            // resolved on its own.
            return CreateObject(AssemblyPath, classNamespace) as IPub_GroupTimeSect; 
        }

        //指纹授权
        public static IPub_FingerGrantD CreatePub_FingerGrantD()
        {
            string classNamespace = AssemblyPath + ".Pub_FingerGrantD";
            return CreateObject(AssemblyPath, classNamespace) as IPub_FingerGrantD; 
        }

        public static IPub_FingerGrantM CreatePub_FingerGrantM()
        {
            string classNamespace = AssemblyPath + ".Pub_FingerGrantM";
            // Separate from CreatePub_FingerGrantD: the different class name gives a separate
            // cached object.
            return CreateObject(AssemblyPath, classNamespace) as IPub_FingerGrantM; 
        }

        public static IPub_UptownStructImport CreatePub_UptownStructImport()
        {
            string classNamespace = AssemblyPath + ".Pub_UptownStructImport";
            return CreateObject(AssemblyPath, classNamespace) as IPub_UptownStructImport; 
        }
        //动态二维码
        public static IPub_DynamicQRCode CreatePub_DynamicQRCode()
        {
            string classNamespace = AssemblyPath + ".Pub_DynamicQRCode";
            // Null when the class is absent, fails to construct or does not implement
            // IPub_DynamicQRCode.
            return CreateObject(AssemblyPath, classNamespace) as IPub_DynamicQRCode; 
        }

        public static IPub_TemperatureCtrl CreatePub_TemperatureCtrl()
        {
            // The trailing comments on these two lines describe the same compose-then-resolve
            // steps used by every factory here.
            string classNamespace = AssemblyPath + ".Pub_TemperatureCtrl";//数据初创
            return CreateObject(AssemblyPath, classNamespace) as IPub_TemperatureCtrl;//接口引用
        }

        public static IPub_TemperatureLog CreatePub_TemperatureLog()
        {
            string classNamespace = AssemblyPath + ".Pub_TemperatureLog";//数据初创
            return CreateObject(AssemblyPath, classNamespace) as IPub_TemperatureLog;//接口引用
        }

        public static IPub_ExamineCtrl CreatePub_ExamineCtrl()
        {
            string classNamespace = AssemblyPath + ".Pub_ExamineCtrl";
            return CreateObject(AssemblyPath, classNamespace) as IPub_ExamineCtrl;
        }

        public static IPark_AbnormalDeviceNotice CreatePark_AbnormalDeviceNotice()
        {
            string classNamespace = AssemblyPath + ".Park_AbnormalDeviceNotice";
            // The "Park_" prefix here does not change the assembly used; only the setting decides
            // that.
            return CreateObject(AssemblyPath, classNamespace) as IPark_AbnormalDeviceNotice;
        }
        public static IPub_VCtrlGroup CreatePub_VCtrlGroup()
        {
            string classNamespace = AssemblyPath + ".Pub_VCtrlGroup";
            return CreateObject(AssemblyPath, classNamespace) as IPub_VCtrlGroup;
        }

        public static IPub_FCtrlGroup CreatePub_FCtrlGroup()
        {
            string classNamespace = AssemblyPath + ".Pub_FCtrlGroup";
            // Separate from CreatePub_VCtrlGroup: the class name differs, so the cache keys and
            // objects differ.
            return CreateObject(AssemblyPath, classNamespace) as IPub_FCtrlGroup;
        }


        /// <summary>
        /// HR
        /// </summary>
        /// <returns></returns>
        public static IPub_HR_Attendance CreatePub_HR_Attendance()
        {
            string classNamespace = AssemblyPath + ".Pub_HR_Attendance";
            // The HR factories are resolved from the same configured assembly and namespace as
            // every other factory here.
            return CreateObject(AssemblyPath, classNamespace) as IPub_HR_Attendance;
        }

        public static IPub_HR_Leave CreatePub_HR_Leave()
        {
            string classNamespace = AssemblyPath + ".Pub_HR_Leave";
            // Last factory; like the others it may return a cached shared instance, or null if
            // resolution fails.
            return CreateObject(AssemblyPath, classNamespace) as IPub_HR_Leave;
        }


    }
}

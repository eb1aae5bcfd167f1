/*
 * Hands out data-access objects chosen at run time: one configuration setting names an assembly,
 * and each public Create method appends a fixed class name to that same string, passes both to
 * CreateObject and casts the result to the interface the caller asked for. CreateObject keys
 * DataCache by the full type name, so once the cache holds an object for a name, later calls
 * return it without any reflection. A failed load or construction is swallowed and reaches the
 * caller as null. An object that loads but does not implement the requested interface makes the
 * cast in the public method throw. The assembly name read from configuration is the only state the
 * class itself keeps.
 */
using System.Reflection; //反射名称空间
using System.Configuration;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;

namespace PELVOTO.Factory
{
    /// <summary>
    /// Holds only static members, so callers use the Create methods directly. Every public method
    /// repeats the same three steps: build the name, fetch through the cache, cast. Adding a
    /// data-access type means copying one method and changing the class name string and the
    /// interface together.
    /// </summary>
    public sealed class DataAccess
    {
        /// <summary>
        /// Set once during type initialization from the appSettings key PELVOTO.DAL, and used twice
        /// per call: as the assembly name for Assembly.Load and as the namespace prefix of the type
        /// name. The implementing classes must therefore sit in a namespace spelled exactly like
        /// the assembly name. A missing key gives null; null concatenated with ".Common" is just
        /// ".Common", Assembly.Load(null) then throws inside the try, and every factory returns
        /// null. A changed setting is picked up only when the application domain is loaded again.
        /// </summary>
        private static readonly string AssemblyPath = ConfigurationManager.AppSettings["PELVOTO.DAL"];
        /// <summary>
        /// Creates a new object on each call with no cache lookup or store, so two calls give two
        /// distinct instances. Its AssemblyPath parameter hides the static field of the same name;
        /// callers pass the assembly and the full type name separately.
        /// </summary>
        private static object CreateObjectNoCache(string AssemblyPath, string classNamespace)
        {
            try
            {
                // Assembly.CreateInstance(string) matches the type name with case sensitivity and
                // runs the public parameterless constructor, so each implementing class needs one.
                // A name the assembly does not contain gives null here instead of an exception.
                object objType = Assembly.Load(AssemblyPath).CreateInstance(classNamespace);
                return objType;
            }
            catch
            {
                // Reached for any exception, whether the assembly cannot be found, the type lacks
                // a usable constructor or the constructor itself throws. The caller only ever sees
                // null and cannot tell these cases apart.
                return null;
            }
        }

		/// <summary>
		/// Looks the full type name up in DataCache first and builds the object by reflection only
		/// when that lookup gives null, storing what it built under the same name. Whatever the
		/// cache hands back is returned as it is, so callers of the same factory may share one
		/// object and should not keep per-call state in it or expect a fresh instance.
		/// </summary>
		private static object CreateObject(string AssemblyPath, string classNamespace)
		{
            // The cache key is the type name alone and leaves out the assembly name. Every caller
            // in this class passes the same configured assembly, so one name maps to one class.
            object objType = DataCache.GetCache(classNamespace);
			// Only a null lookup leads to construction. A non-null cached object is returned
			// without any type check here, so if it does not fit the interface, the mismatch
			// appears as an InvalidCastException in the public factory, outside any try.
			if (objType == null)
			{
				try
				{
					// Worked trace: with the setting equal to X, CreatePark_TollData passes X and
					// X.Park_TollData, so this loads assembly X and creates type X.Park_TollData.
					// If X holds no type of that name, CreateInstance returns null, and that null
					// is what goes to SetCache on the next line and back to the caller.
					objType = Assembly.Load(AssemblyPath).CreateInstance(classNamespace);
					// The store sits inside the try after creation. If SetCache throws, the empty
					// catch keeps objType holding the new instance, which is then returned without
					// being cached. If Load or CreateInstance throws, objType stays at the null
					// from the lookup.
					DataCache.SetCache(classNamespace, objType);
				}
				catch
				{
				}
			}
            // Returns the cached object, the newly built one, or null when the lookup missed and
            // construction failed or produced nothing.
            return objType;
		}

        /// <summary>
        /// Asks for the setting followed by .Common. Casting null to an interface succeeds, so a
        /// failed load returns null from this and every factory below, and callers must check for
        /// it before use. An object that does not implement ICommon instead throws
        /// InvalidCastException, which nothing in this class catches.
        /// </summary>
        public static ICommon CreateCommon() 
        {
            string ClassNamespace = AssemblyPath + ".Common";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (ICommon)objType;
        }
        /// <summary>
        /// The name is built by plain concatenation with a leading dot, so the setting must not end
        /// in a dot. X gives X.Park_AbnormalData, while X. would give X..Park_AbnormalData, which
        /// does not resolve and makes this return null.
        /// </summary>
        public static IPark_AbnormalData CreatePark_AbnormalData() 
        {
            string ClassNamespace = AssemblyPath + ".Park_AbnormalData";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_AbnormalData)objType;
        }
        public static IPark_CarLocalizer CreatePark_CarLocalizer() 
        {
            string ClassNamespace = AssemblyPath + ".Park_CarLocalizer";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_CarLocalizer)objType;
        }
        public static IPark_PrintBarcodeDiscount CreatePark_PrintBarcodeDiscount() 
        {
            // The class looked up carries a Set suffix that the method and interface names lack,
            // so the data-access class must be named Park_PrintBarcodeDiscountSet. Renaming the
            // class to match the method without changing this string makes the factory return
            // null.
            string ClassNamespace = AssemblyPath + ".Park_PrintBarcodeDiscountSet";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_PrintBarcodeDiscount)objType;
        }
        public static ICoupon CreateCoupon() 
        {
            // Here the class is CouponSet, with neither the Park_ prefix nor a name matching the
            // method, and it must implement ICoupon for the cast to succeed.
            string ClassNamespace = AssemblyPath + ".CouponSet";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (ICoupon)objType;
        }
        public static IPark_Controller CreatePark_Controller() 
        {
            // Because the cache key equals this string, the object returned here is whatever
            // DataCache holds for this name. State a caller changes on it can be seen by later
            // callers that receive the same object.
            string ClassNamespace = AssemblyPath + ".Park_Controller";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_Controller)objType;
        }
        public static IPark_AllInOne CreatePark_AllInOne() 
        {
            string ClassNamespace = AssemblyPath + ".Park_AllInOne";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_AllInOne)objType;
        }
        public static IPark_SelfRefund CreatePark_SelfRefund() 
        {
            string ClassNamespace = AssemblyPath + ".Park_SelfRefund";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_SelfRefund)objType;
        }
        public static IPark_CounterRecord CreatePark_CounterRecord() 
        {
            string ClassNamespace = AssemblyPath + ".Park_CounterRecord";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_CounterRecord)objType;
        }
        public static IPark_LEDSet CreatePark_LEDSet() 
        {
            string ClassNamespace = AssemblyPath + ".Park_LEDSet";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_LEDSet)objType;
        }
        public static IPark_NRUDeviceMap CreatePark_NRUDeviceMap() 
        {
            string ClassNamespace = AssemblyPath + ".Park_NRUDeviceMap";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_NRUDeviceMap)objType;
        }
        public static IPark_SelfServiceWorkStation CreatePark_SelfServiceWorkStation() 
        {
            string ClassNamespace = AssemblyPath + ".Park_SelfServiceWorkStation";
			object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_SelfServiceWorkStation)objType;
        }
        
        public static IPark_VideoSet CreatePark_VideoSet() 
        {
            string ClassNamespace = AssemblyPath + ".Park_VideoSet";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_VideoSet)objType;
        }
        public static IPark_LicensePlateDiscount CreatePark_LicensePlateDiscount()
        {
            string ClassNamespace = AssemblyPath + ".Park_LicensePlateDiscount";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_LicensePlateDiscount)objType;
        }
     
        
        public static IPark_VideoGroupMonitor CreatePark_VideoGroupMonitor() 
        {
            string ClassNamespace = AssemblyPath + ".Park_VideoGroupMonitor";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_VideoGroupMonitor)objType;
        }
        public static IPark_VideoGroup CreatePark_VideoGroup() 
        {
            string ClassNamespace = AssemblyPath + ".Park_VideoGroup";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_VideoGroup)objType;
        }
        public static IPark_WorkStation CreatePark_WorkStation() 
        {
            string ClassNamespace = AssemblyPath + ".Park_WorkStation";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_WorkStation)objType;
        }
        /// <summary>
        /// The Sys_ prefix is part of the class name, not a separate namespace: the type resolved
        /// is the setting followed by .Sys_TypeList, in the same namespace and assembly as the
        /// Park_ classes.
        /// </summary>
        public static ISys_TypeList CreateSys_TypeList() 
        {
            string ClassNamespace = AssemblyPath + ".Sys_TypeList";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (ISys_TypeList)objType;
        }
        public static IPark_AreaParams CreatePark_AreaParams()
        {
            string ClassNamespace = AssemblyPath + ".Park_AreaParams";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_AreaParams)objType;
        }
        public static ISys_InfoSet CreateSys_InfoSet()
        {
            string ClassNamespace = AssemblyPath + ".Sys_InfoSet";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (ISys_InfoSet)objType;
        }
        public static IPark_UserGroupM CreatePark_UserGroupM() 
        {
            string ClassNamespace = AssemblyPath + ".Park_UserGroupM";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_UserGroupM)objType;
        }
        public static IPark_MonthTariff CreatePark_MonthTariff() 
        {
            string ClassNamespace = AssemblyPath + ".Park_MonthTariff";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_MonthTariff)objType;
        }
        
        public static IPark_CarInfo CreatePark_CarInfo() 
        {
            string ClassNamespace = AssemblyPath + ".Park_CarInfo";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_CarInfo)objType;
        }
        public static IPark_CarType CreatePark_CarType() 
        {
            string ClassNamespace = AssemblyPath + ".Park_CarType";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_CarType)objType;
        }
        /// <summary>
        /// The class name keeps the CaldaFen_ prefix, unlike the Park_ classes around it.
        /// </summary>
        public static ICMPark_DeleteRecord CreateCaldaFen_DeleteRecord()
        {
            // Besides the prefix, the interface differs too: the object is cast to
            // ICMPark_DeleteRecord, so CaldaFen_DeleteRecord must implement that interface or this
            // throws InvalidCastException.
            string ClassNamespace = AssemblyPath + ".CaldaFen_DeleteRecord";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (ICMPark_DeleteRecord)objType;

        }
        public static IPark_CarBrand CreatePark_CarBrand() 
        {
            string ClassNamespace = AssemblyPath + ".Park_CarBrand";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_CarBrand)objType;
        }
        /// <summary>
        /// Park_CardInfo, Pub_CardInfo and Acss_CardInfo are three different class names with their
        /// own cache entries and interfaces. Calling the wrong one of these factories returns
        /// another object instead of failing.
        /// </summary>
        public static IPark_CardInfo CreatePark_CardInfo() 
        {
            string ClassNamespace = AssemblyPath + ".Park_CardInfo";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_CardInfo)objType;
        }
        public static IPark_GrantM CreatePark_GrantM() 
        {
            // Park_GrantM and Park_GrantD below, like the other M and D pairs in this class, are
            // cached under different names. Each factory returns its own object, and neither
            // creates the other.
            string ClassNamespace = AssemblyPath + ".Park_GrantM";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_GrantM)objType;
        }
        public static IPark_GrantD CreatePark_GrantD() 
        {
            string ClassNamespace = AssemblyPath + ".Park_GrantD";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_GrantD)objType;
        }
        public static IPark_Kiosk CreatePark_Kiosk() 
        {
            string ClassNamespace = AssemblyPath + ".Park_Kiosk";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_Kiosk)objType;
        }
        public static IPark_Calendar CreatePark_Calendar() 
        {
            string ClassNamespace = AssemblyPath + ".Park_Calendar";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_Calendar)objType;
        }
        public static IPark_ChargePeriodD CreatePark_ChargePeriodD() 
        {
            string ClassNamespace = AssemblyPath + ".Park_ChargePeriodD";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_ChargePeriodD)objType;
        }        

        public static IPark_MonthPreferential CreatePark_MonthPreferential() 
        {
            string ClassNamespace = AssemblyPath + ".Park_MonthPreferential";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_MonthPreferential)objType;
        }
        public static IPark_OutRemark CreatePark_OutRemark() 
        {
            string ClassNamespace = AssemblyPath + ".Park_OutRemark";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_OutRemark)objType;
        }       

        public static IPark_TariffM CreatePark_TariffM() 
        {
            string ClassNamespace = AssemblyPath + ".Park_TariffM";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_TariffM)objType;
        }
        public static IPark_TariffD CreatePark_TariffD() 
        {
            string ClassNamespace = AssemblyPath + ".Park_TariffD";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_TariffD)objType;
        }
        /// <summary>
        /// Park_TariffD3, D2 and D1 are listed in descending order but are independent: each suffix
        /// names its own class and cache entry, and no factory here calls another.
        /// </summary>
        public static IPark_TariffD3 CreatePark_TariffD3() 
        {
            string ClassNamespace = AssemblyPath + ".Park_TariffD3";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_TariffD3)objType;
        }
        public static IPark_TariffD2 CreatePark_TariffD2() 
        {
            string ClassNamespace = AssemblyPath + ".Park_TariffD2";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_TariffD2)objType;
        }
        public static IPark_TariffD1 CreatePark_TariffD1() 
        {
            string ClassNamespace = AssemblyPath + ".Park_TariffD1";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_TariffD1)objType;
        }
        public static IPark_FreePeriod CreatePark_FreePeriod() 
        {
            string ClassNamespace = AssemblyPath + ".Park_FreePeriod";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_FreePeriod)objType;
        }
        public static IPark_ChargePeriod CreatePark_ChargePeriod() 
        {
            string ClassNamespace = AssemblyPath + ".Park_ChargePeriod";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_ChargePeriod)objType;
        }
        public static IPark_TimeSectD CreatePark_TimeSectD() 
        {
            string ClassNamespace = AssemblyPath + ".Park_TimeSectD";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_TimeSectD)objType;
        }
        public static IPark_TimeSectM CreatePark_TimeSectM() 
        {
            string ClassNamespace = AssemblyPath + ".Park_TimeSectM";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_TimeSectM)objType;
        }
        public static IPark_StoredCardChargeInfoMain CreatePark_StoredCardChargeInfoMain() 
        {
            // The class string and the interface must change together. Pointing this at
            // Park_StoredCardChargeInfo would load that class and then throw at the cast unless it
            // also implements IPark_StoredCardChargeInfoMain.
            string ClassNamespace = AssemblyPath + ".Park_StoredCardChargeInfoMain";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_StoredCardChargeInfoMain)objType;
        }
        public static IPark_StoredCardChargeInfo CreatePark_StoredCardChargeInfo() 
        {
            string ClassNamespace = AssemblyPath + ".Park_StoredCardChargeInfo";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_StoredCardChargeInfo)objType;
        }        
        public static IPark_BusinessSet CreatePark_BusinessSet() 
        {
            string ClassNamespace = AssemblyPath + ".Park_BusinessSet";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_BusinessSet)objType;
        }
        public static IPark_PurchaseCoupon CreateIPark_PurchaseCoupon() 
        {
            string ClassNamespace = AssemblyPath + ".Park_PurchaseCoupon";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_PurchaseCoupon)objType;
        }
        public static IPark_TollDevice CreatePark_TollDevice() 
        {
            string ClassNamespace = AssemblyPath + ".Park_TollDevice";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_TollDevice)objType;
        }
        public static IPark_TollDataTmp CreatePark_TollDataTmp() 
        {
            // Park_TollDataTmp and Park_TollData below are separate classes with separate cache
            // entries; the Tmp suffix is matched literally.
            string ClassNamespace = AssemblyPath + ".Park_TollDataTmp";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_TollDataTmp)objType;
        }
        public static IPark_TollData CreatePark_TollData() 
        {
            string ClassNamespace = AssemblyPath + ".Park_TollData";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_TollData)objType;
        }
        public static IPark_DiscountSet CreatePark_DiscountSet() 
        {
            string ClassNamespace = AssemblyPath + ".Park_DiscountSet";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_DiscountSet)objType;
        }
        public static IPub_CardInfo CreatePub_CardInfo() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_CardInfo";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_CardInfo)objType;
        }
        public static IPub_AuditProcessM CreatePub_AuditProcessM() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_AuditProcessM";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_AuditProcessM)objType;
        }
        public static IPub_AuditProcessD CreatePub_AuditProcessD() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_AuditProcessD";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_AuditProcessD)objType;
        }
        
        public static IPub_AuditMemo CreatePub_AuditMemo() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_AuditMemo";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_AuditMemo)objType;
        }
        
        public static IPub_AuditCheckPort CreatePub_AuditCheckPort() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_AuditCheckPort";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_AuditCheckPort)objType;
        }
        public static IPub_AudioOrder CreatePub_AudioOrder() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_AudioOrder";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_AudioOrder)objType;
        }
        /// <summary>
        /// Pub_AudioOrder2 is its own class and cache entry, returned as IPub_AudioOrder2; the
        /// Pub_AudioOrder object above is not reused for it.
        /// </summary>
        public static IPub_AudioOrder2 CreatePub_AudioOrder2() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_AudioOrder2";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_AudioOrder2)objType;
        }
        public static IPub_AudioFile CreatePub_AudioFile() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_AudioFile";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_AudioFile)objType;
        }

        public static IPub_AudioController CreatePub_AudioController()
        {
            string ClassNamespace = AssemblyPath + ".Pub_AudioController";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_AudioController)objType;
        }
        
        public static IPub_AudioCheck CreatePub_AudioCheck() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_AudioCheck";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_AudioCheck)objType;
        }

        public static IPub_AudioCheck2 CreatePub_AudioCheck2()
        {
            // Same split as the audio order pair: Pub_AudioCheck2 and Pub_AudioCheck resolve to
            // two classes, each cast to its own interface.
            string ClassNamespace = AssemblyPath + ".Pub_AudioCheck2";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_AudioCheck2)objType;
        }
        public static IPark_CarColor CreatePark_CarColor() 
        {
            string ClassNamespace = AssemblyPath + ".Park_CarColor";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_CarColor)objType;
        }
        public static IPark_Similitude CreatePark_Similitude() 
        {
            string ClassNamespace = AssemblyPath + ".Park_Similitude";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_Similitude)objType;
        }
        public static IPark_ExchangeSet CreatePark_ExchangeSet() 
        {
            string ClassNamespace = AssemblyPath + ".Park_ExchangeSet";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_ExchangeSet)objType;
        }
        public static IPark_MonthlyCharge CreatePark_MonthlyCharge() 
        {
            string ClassNamespace = AssemblyPath + ".Park_MonthlyCharge";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_MonthlyCharge)objType;
        }
        public static IPark_InData CreatePark_InData() 
        {
            string ClassNamespace = AssemblyPath + ".Park_InData";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_InData)objType;
        }
        public static IPark_InOutData CreatePark_InOutData() 
        {
            string ClassNamespace = AssemblyPath + ".Park_InOutData";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_InOutData)objType;
        }
        public static IPark_InChargeCenter CreatePark_InChargeCenter() 
        {
            string ClassNamespace = AssemblyPath + ".Park_InChargeCenter";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_InChargeCenter)objType;
        }
        public static IPark_InOutChargeCenter CreatePark_InOutChargeCenter() 
        {
            string ClassNamespace = AssemblyPath + ".Park_InOutChargeCenter";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_InOutChargeCenter)objType;
        }
        public static IPub_ReportFilter CreatePub_ReportFilter() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_ReportFilter";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_ReportFilter)objType;
        }
        public static IPub_CardRegList CreatePub_CardRegList() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_CardRegList";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_CardRegList)objType;
        }

        public static IPub_Blacklist CreatePub_Blacklist() 
        {
            string ClassNamespace = AssemblyPath + ".Pub_Blacklist";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_Blacklist)objType;

        }
        public static IPub_PCSet CreatePub_PCSet()
        {
            string ClassNamespace = AssemblyPath + ".Pub_PCSet";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_PCSet)objType;

        }




        public static IVW_Park_InOutDataList CreateVW_Park_InOutDataList() 
        {
            // The VW_ prefix stays in the class name, so the type loaded is the setting followed
            // by .VW_Park_InOutDataList. Both prefixes must appear in the implementing class's
            // name.
            string ClassNamespace = AssemblyPath + ".VW_Park_InOutDataList";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IVW_Park_InOutDataList)objType;
        }
        public static IVW_Park_CardOP CreateVW_Park_CardOP() 
        {
            string ClassNamespace = AssemblyPath + ".VW_Park_CardOP";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IVW_Park_CardOP)objType;
        }
 
        public static IVW_CardInfoAll CreateVW_CardInfoAll() 
        {
            string ClassNamespace = AssemblyPath + ".VW_CardInfoAll";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IVW_CardInfoAll)objType;
        }

        public static IAcss_CardInfo CreateAcss_CardInfo()
        {
            // Every prefix, Acss_ included, resolves against the one PELVOTO.DAL assembly. This
            // class cannot load Acss_ types from a second assembly, so they must live beside the
            // Park_ and Pub_ classes.
            string ClassNamespace = AssemblyPath + ".Acss_CardInfo";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IAcss_CardInfo)objType;
        }
        public static IAcss_GrantM CreateAcss_GrantM()
        {
            string ClassNamespace = AssemblyPath + ".Acss_GrantM";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IAcss_GrantM)objType;
        }
        public static IPub_Site CreatePub_Site()
        {
            string ClassNamespace = AssemblyPath + ".Pub_Site";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_Site)objType;
        }
        public static IPub_Operator CreatePub_Operator()
        {
            string ClassNamespace = AssemblyPath + ".Pub_Operator";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_Operator)objType;
        }
        public static IPub_CardReader CreatePub_CardReader()
        {
            string ClassNamespace = AssemblyPath + ".Pub_CardReader";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPub_CardReader)objType;
        }

        public static IPark_PaidOrder CreatePark_PaidOrder()
        {
            string ClassNamespace = AssemblyPath + ".Park_PaidOrder";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_PaidOrder)objType;
        }

        public static IPark_BlackHint CreatePark_BlackHint()
        {
            string ClassNamespace = AssemblyPath + ".Park_BlackHint";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_BlackHint)objType;
        }

        public static IPark_BlackRemark CreatePark_BlackRemark()
        {
            string ClassNamespace = AssemblyPath + ".Park_BlackRemark";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_BlackRemark)objType;
        }
        public static IPark_InOutBlackList CreatePark_InOutBlackList()
        {
            string ClassNamespace = AssemblyPath + ".Park_InOutBlackList";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_InOutBlackList)objType;
        }
        public static IPark_InOutRedList CreatePark_InOutRedList()
        {
            string ClassNamespace = AssemblyPath + ".Park_InOutRedList";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_InOutRedList)objType;
        }
        public static IPark_BookingTimeInterval CreatePark_BookingTimeInterval()
        {
            // Park_BookingTimeInterval and Park_CustBookingTimeInterval below are separate
            // classes, each with its own interface and cache entry.
            string ClassNamespace = AssemblyPath + ".Park_BookingTimeInterval";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_BookingTimeInterval)objType;
        }
        /// <summary>
        ///预约时段
        /// </summary>
        /// <returns></returns>
        public static IPark_CustBookingTimeInterval CreatePark_CustBookingTimeInterval()
        {
                        string ClassNamespace = AssemblyPath + ".Park_CustBookingTimeInterval";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_CustBookingTimeInterval)objType;
        }

        public static IPark_DeviceMonitor CreatePark_DeviceMonitor()
        {
          
            // Park_DeviceMonitor and Park_MonitoredDevice below are two classes. Swapping the
            // strings would make each cast throw unless the classes implement both interfaces.
            string ClassNamespace = AssemblyPath + ".Park_DeviceMonitor";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_DeviceMonitor)objType;
        }
        public static IPark_MonitoredDevice CreatePark_MonitoredDevice()
        {

            string ClassNamespace = AssemblyPath + ".Park_MonitoredDevice";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_MonitoredDevice)objType;
        }

        public static IPark_TariffMSeg CreatePark_TariffMSeg()
        {

            // Park_TariffMSeg is separate from Park_TariffM above. A factory added after these
            // needs its class in the configured assembly with a public parameterless constructor,
            // or it returns null.
            string ClassNamespace = AssemblyPath + ".Park_TariffMSeg";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_TariffMSeg)objType;
        }

        public static IPark_ChargePeriodSeg CreatePark_ChargePeriodSeg()
        {

            // As the last factory, this shows the contract each entry keeps: a literal class name
            // in, a cached or new object out, and a plain cast that is the only place a type
            // mismatch is reported.
            string ClassNamespace = AssemblyPath + ".Park_ChargePeriodSeg";
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return (IPark_ChargePeriodSeg)objType;
        }
    }
}

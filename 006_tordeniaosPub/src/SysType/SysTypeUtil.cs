/*
 * Keeps two process-wide lazy caches and looks up type and berth status names in them. One cache
 * maps device type models by TypeID; the other is a list of device status entries. Each is filled
 * from its service on first access, and this class never resets either cache once it holds a
 * value.
 */
using System.Collections;
using System.Collections.Generic;
using tordenia.os.Pub.MonDeviceType;
using tordenia.os.Pub.MonDeviceStatusInfo;

namespace tordenia.os.Pub.SysType
{
    public class SysTypeUtil
    {
        private static List<MonDeviceStatusInfoModel> _monDeviceStatusInfoList = null;
        /// <summary>
        /// Type ID used to pick berth entries from the status list. GetBerthTypeName uses the same
        /// value as a literal key.
        /// </summary>
        public const int MON_DEVICE_TYPE_BERTH = 1; 
        
        //属性
        private static Hashtable MonDeviceTypeList
        {
            get 
            {
                if (_monDeviceTypeList == null)
                {
                    MonDeviceTypeService service = Util.ObjectFactory.GetService<MonDeviceTypeService>();
                    List<MonDeviceTypeModel> listMonDeviceType = service.GetMonDeviceTypeList();
                    // A null or empty result leaves the cache null, so the next access asks the
                    // service again.
                    if (listMonDeviceType != null && listMonDeviceType.Count > 0)
                    {
                        _monDeviceTypeList = new Hashtable();
                        foreach (MonDeviceTypeModel monDevice in listMonDeviceType)
                        {
                            // Hashtable.Add throws if two models share a TypeID. The field was
                            // already assigned above, so a partly filled table then stays cached.
                            _monDeviceTypeList.Add(monDevice.TypeID, monDevice);
                        }
                    }
                }
                return _monDeviceTypeList;
            }
        }
        private static Hashtable _monDeviceTypeList = null;

        private static List<MonDeviceStatusInfoModel> MonDeviceStatusInfoList
        {
            get
            {
                if (_monDeviceStatusInfoList == null)
                {
                    MonDeviceStatusInfoService service = Util.ObjectFactory.GetService<MonDeviceStatusInfoService>();
                    // A null return leaves the field null, so the service is queried again on the
                    // next access.
                    _monDeviceStatusInfoList = service.GetMonDeviceStatusInfoList();
                }
                return _monDeviceStatusInfoList;
            }
        }

        //方法
        /// <summary>
        /// 获得设备类型名称
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetMonDeviceTypeName(int code)
        {
            // The table holds device type models; the name is the model's TypeName.
            // If there is no cache or no entry, the result is null.
            Hashtable monDeviceTypeList = MonDeviceTypeList;
            MonDeviceTypeModel monDeviceType = monDeviceTypeList == null ? null : monDeviceTypeList[code] as MonDeviceTypeModel;
            return monDeviceType == null ? null : monDeviceType.TypeName;
        }
        
        public static string GetBerthTypeName()
        {
            Hashtable monDeviceTypeList = MonDeviceTypeList;
            // Key 1 is looked up as a boxed int. With no table or no entry, the fixed default name
            // is returned.
            object monDeviceType = monDeviceTypeList == null ? null : monDeviceTypeList[1];
            return monDeviceType == null ? "车位" :  monDeviceType.ToString();
        }

        public static string GetBerthStatusName(int id)
        {
            string name = string.Empty;
            // Scans in list order and stops at the first berth entry whose StateID matches, so
            // among duplicates the earliest wins. With no match the result stays the empty string.
            foreach (MonDeviceStatusInfoModel mod in MonDeviceStatusInfoList)
            {
                if (mod.TypeID == MON_DEVICE_TYPE_BERTH && mod.StateID == id)
                { 
                    name = mod.StateName;
                    break;
                }
            }
            return name;
        }
    }
}

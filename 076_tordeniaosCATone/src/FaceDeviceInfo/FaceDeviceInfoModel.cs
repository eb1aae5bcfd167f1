/*
 * A data-contract model for a face recognition device that is filled from a JSON token. From
 * creates an instance, sets the area and delegates to Update, which copies the device fields from
 * camelCase keys. Update does not touch operator IDs, timestamps, AreaName or UnifiedCode.
 * DeviceNo and ModuleType are left out of serialized output when they hold default values.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.CATone.FaceDeviceInfo
{
    [DataContract]
    public class FaceDeviceInfoModel : ResultData
    {
        /// <summary>
        /// 主键
        /// </summary>
        [DataMember(IsRequired = false)]
        public long AutoID
        {
            get;
            set;
        }

        /// <summary>
        /// 区域id
        /// </summary>
        [DataMember(IsRequired = false)]
        public int AreaID
        {
            get;
            set;
        }

        /// <summary>
        /// 设备编号
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string DeviceNo
        {
            get;
            set;
        }

        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DeviceName
        {
            get;
            set;
        }
       
        /// <summary>
        /// 地址
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Address
        {
            get;
            set;
        }

        /// <summary>
        /// 序列号
        /// </summary>
        [DataMember(IsRequired = false)]
        public string SerialNo
        {
            get;
            set;
        }

        /// <summary>
        /// 出入标识
        /// </summary>
        [DataMember(IsRequired = false)]
        public int IOFlag
        {
            get;
            set;
        }
        /// <summary>
        /// 模块类型1还是6值
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int ModuleType
        {
            get;
            set;
        }

        /// <summary>
        /// 单位识别代码（纳税人识别码）
        /// </summary>
        [DataMember(IsRequired = false)]
        public string UnifiedCode { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public int CreateOperID
        {
            get;
            set;
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime CreateDate
        {
            get;
            set;
        }

        /// <summary>
        /// 修改人ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public int UpdateOperID
        {
            get;
            set;
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime UpdateDate
        {
            get;
            set;
        }
        [DataMember(IsRequired = false)]
        public string AreaName
        {
            get;
            set;
        }

        public void Update(JToken data)
        {
            // A key absent from the token gives a null element, and ToString on it throws. A JSON
            // null value gives an empty string instead.
            DeviceNo = data["deviceNo"].ToString();
            DeviceName = data["deviceName"].ToString();
            // A blank name falls back to the device number; for example, deviceName "" with
            // deviceNo "D01" stores "D01".
            if(string.IsNullOrEmpty(DeviceName)) DeviceName = DeviceNo;
            Address = data["address"].ToString();
            SerialNo = data["serialNo"].ToString();
            // int.Parse throws on a non-numeric value. Fields assigned before the failing line
            // keep their new values, so an instance can be left partly updated.
            IOFlag = int.Parse(data["ioFlag"].ToString());
            ModuleType = int.Parse(data["moduleType"].ToString());
        }

        /// <summary>
        /// The area ID is assigned before Update runs, so it is set even if parsing later throws.
        /// Only the exception reaches the caller, not the instance.
        /// </summary>
        public static FaceDeviceInfoModel From(int areaId, JToken data)
        {
            FaceDeviceInfoModel deviceInfo = new FaceDeviceInfoModel();
            deviceInfo.AreaID = areaId;
            deviceInfo.Update(data);
            return deviceInfo;
        }
    }
}

/*
 * Data contract for one recognition record reported by a device. Most members set EmitDefaultValue
 * false, so zero numbers, false flags and null strings are left out when serialized, while id,
 * personId and name are always written. Optional members may be absent from input, and then they
 * keep their default values.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    [Serializable]
    [DataContract]
    public class YFRecord
    {
        public YFRecord()
        {
        }

        /// <summary>
        /// 活体识别类型
        /// </summary>
        [DataMember(Name = "aliveType", IsRequired = false, EmitDefaultValue = false)]
        public int AliveType { get; set; }

        /// <summary>
        /// 图片数据
        /// </summary>
        [DataMember(Name = "base64", IsRequired = false, EmitDefaultValue = false)]
        public string ImgData { get; set; }

        /// <summary>
        /// 设备唯一标识
        /// </summary>
        [DataMember(Name = "deviceKey", IsRequired = false, EmitDefaultValue = false)]
        public string DeviceKey { get; set; }

        /// <summary>
        /// ip is optional and is left out of the output when it is null.
        /// </summary>
        [DataMember(Name = "ip", IsRequired = false, EmitDefaultValue = false)]
        public string IP { get; set; }

        /// <summary>
        /// id has no EmitDefaultValue setting, so a 0 is written out rather than omitted.
        /// </summary>
        [DataMember(Name = "id")]
        public int ID { get; set; }

        [DataMember(Name = "personId")]
        public string PerId { get; set; }

        [DataMember(Name = "name")]
        public string PerName { get; set; }

        /// <summary>
        /// idcardNum and iDNumber are different keys bound to two separate properties, so the
        /// values under each key land in different members.
        /// </summary>
        [DataMember(Name = "idcardNum", IsRequired = false, EmitDefaultValue = false)]
        public string IdCardNum { get; set; }

        [DataMember(Name = "iDNumber", IsRequired = false, EmitDefaultValue = false)]
        public string IDCard { get; set; }

        [DataMember(Name = "identifyType", EmitDefaultValue = false)]
        public int IdentifyType { get; set; }

        [DataMember(Name = "isImgDeleted", EmitDefaultValue = false)]
        public int IsImgDeleted { get; set; }

        /// <summary>
        /// A false IsPass is left out of the output, and a missing isPass reads back as false, so
        /// after a round trip an omitted value and false cannot be told apart.
        /// </summary>
        [DataMember(Name = "isPass", EmitDefaultValue = false)]
        public bool IsPass { get; set; }

        [DataMember(Name = "model", EmitDefaultValue = false)]
        public int Model { get; set; }

        [DataMember(Name = "passTimeType", EmitDefaultValue = false)]
        public int PassTimeType { get; set; }

        /// <summary>
        /// 照片URL
        /// </summary>
        [DataMember(Name = "path", EmitDefaultValue = false)]
        public string Path { get; set; }

        [DataMember(Name = "permissionTimeType", EmitDefaultValue = false)]
        public int PermissionTimeType { get; set; }

        [DataMember(Name = "recModeType", EmitDefaultValue = false)]
        public int RecModeType { get; set; }

        [DataMember(Name = "recType", EmitDefaultValue = false)]
        public int RecType { get; set; }

        [DataMember(Name = "state", EmitDefaultValue = false)]
        public int State { get; set; }

        /// <summary>
        /// Time is held as a long and is dropped from the output when it is 0.
        /// </summary>
        [DataMember(Name = "time", EmitDefaultValue = false)]
        public long Time { get; set; }

        [DataMember(Name = "dstOffset", EmitDefaultValue = false)]
        public int DstOffset { get; set; }

        [DataMember(Name = "passbackTriggerType", EmitDefaultValue = false)]
        public int PassbackTriggerType { get; set; }

        [DataMember(Name = "maskState", EmitDefaultValue = false)]
        public int MaskState { get; set; }

        [DataMember(Name = "workCode", EmitDefaultValue = false)]
        public string WorkCode { get; set; }

        [DataMember(Name = "attendance", EmitDefaultValue = false)]
        public string Attendance { get; set; }

        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string Type { get; set; }

        /// <summary>
        /// The data key maps to PersonInfo as a plain string, and this class does not parse any
        /// structure inside it.
        /// </summary>
        [DataMember(Name = "data", IsRequired = false)]
        public string PersonInfo { get; set; }
    }
}

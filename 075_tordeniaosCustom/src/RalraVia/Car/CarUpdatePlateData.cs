/*
 * Data contract for updating a vehicle plate, using public fields mapped to camel-case JSON names.
 * plateNo and plateTypeCode are always written, and every other member is dropped when it holds
 * its default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.ServiceModel;

namespace tordenia.os.Custom.RalraVia.Car
{
    /// <summary>
    /// With EmitDefaultValue false, a carTypeCode of 0 or an enable of false is not serialized, so
    /// the receiver cannot tell these from absent values. credentialType is int?, so only null is
    /// omitted and 0 is still sent, and a null set list is also dropped.
    /// </summary>
    [Serializable, DataContract]
    public class CarUpdatePlateData
    {

        /// <summary>
        /// 车牌号
        /// </summary>	
        [DataMember(Name = "plateNo", IsRequired = true, EmitDefaultValue = true)]
        public String PlateNo;

        /// <summary>
        /// 车牌类型代码
        /// </summary>	
        [DataMember(Name = "plateTypeCode", IsRequired = true, EmitDefaultValue = true)]
        public int PlateTypeCode;

        /// <summary>
        /// 车辆类型代码
        /// </summary>	
        [DataMember(Name = "carTypeCode", IsRequired = false, EmitDefaultValue = false)]
        public int CarTypeCode;

        /// <summary>
        /// 车主类型代码
        /// </summary>	
        [DataMember(Name = "credentialType", IsRequired = false, EmitDefaultValue = false)]
        public int? CredentialType;

        /// <summary>
        /// 证件号码
        /// </summary>	
        [DataMember(Name = "credentialNo", IsRequired = false, EmitDefaultValue = false)]
        public String CredentialNo;

        /// <summary>
        /// 是否启用
        /// </summary>	
        [DataMember(Name = "enable", IsRequired = false, EmitDefaultValue = false)]
        public Boolean Enable;

        /// <summary>
        /// 特权设置
        /// </summary>	
        [DataMember(Name = "set", IsRequired = false, EmitDefaultValue = false)]
        public List<CarUserSetData> Set;
    }
}

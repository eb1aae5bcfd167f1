/*
 * Data contract for a person's information. Every member is optional when read and is always
 * written, so unset strings and the phone array go out as null and unset ints as 0.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.ServiceModel;

namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// The peopleName property is bound to the JSON name personName, so JSON that sets it must use
    /// personName. phone is an array, which lets one person carry several numbers. credentialType
    /// and entranceTypeCode are plain ints, so a member missing on read leaves 0, which cannot be
    /// told apart from a real code of 0.
    /// </summary>
    [Serializable, DataContract]
    public class PersonGetInfoDefualt
    {

        /// <summary>
        /// 个人证件类型代码
        /// </summary>	
        [DataMember(Name = "credentialType", IsRequired = false, EmitDefaultValue = true)]
        public int credentialType { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>	
        [DataMember(Name = "credentialNo", IsRequired = false, EmitDefaultValue = true)]
        public String credentialNo { get; set; }

        /// <summary>
        /// 人员编号
        /// </summary>	
        [DataMember(Name = "personCode", IsRequired = false, EmitDefaultValue = true)]
        public String personCode { get; set; }

        /// <summary>
        /// 人员姓名
        /// </summary>	
        [DataMember(Name = "personName", IsRequired = false, EmitDefaultValue = true)]
        public String peopleName { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>	
        [DataMember(Name = "phone", IsRequired = false, EmitDefaultValue = true)]
        public String[] phone { get; set; }

        /// <summary>
        /// 人员类型
        /// </summary>	
        [DataMember(Name = "peopleType", IsRequired = false, EmitDefaultValue = true)]
        public String peopleType { get; set; }

        /// <summary>
        /// 人员属性
        /// </summary>	
        [DataMember(Name = "entranceType", IsRequired = false, EmitDefaultValue = true)]
        public String entranceType { get; set; }


        /// <summary>
        /// 人员属性编码
        /// </summary>	
        [DataMember(Name = "entranceTypeCode", IsRequired = false, EmitDefaultValue = true)]
        public int entranceTypeCode { get; set; }

        /// <summary>
        /// 证件照
        /// </summary>	
        [DataMember(Name = "idCardPicUrl", IsRequired = false, EmitDefaultValue = true)]
        public String idCardPicUrl { get; set; }

    }
}

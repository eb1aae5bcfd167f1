/*
 * Data-contract shapes for a person's identity and domicile fields. PersonDomicileBase holds the
 * nation code, an ID photo URL and a sex code. PersonDomicileData extends it with birth date,
 * gender code, address, the province, city, district and street codes, a road code and an IDPic
 * photo URL. Optional members use EmitDefaultValue = false, so a null string or a zero number is
 * left out when written. The four area codes are required and always written, zero included.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    ///  获取人员籍贯信息数据
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class PersonDomicileBase
    {
        /// <summary>
        /// 民族
        /// </summary>
        [DataMember(Name = "nationCode", IsRequired = false, EmitDefaultValue = false)]
        public string nationCode
        {
            get;
            set;
        }
        /// <summary>
        /// 证件照片URL
        /// </summary>
        [DataMember(Name = "idCardPicUrl", IsRequired = false, EmitDefaultValue = false)]
        public string idCardPicUrl
        {
            get;
            set;
        }
        /// <summary>
        /// 性别类型，0-男，1-女
        /// </summary>
        [DataMember(Name = "sexCode", IsRequired = false, EmitDefaultValue = false)]
        public int sexCode
        {
            // An int defaults to 0 and EmitDefaultValue is false, so a sex code of 0 is not
            // written at all, and a reader of the output has to treat a missing sexCode as 0.
            // genderCode below behaves the same way.
            get;
            set;
        }
    }

    /// <summary>
    /// 获取人员籍贯信息数据
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class PersonDomicileData : PersonDomicileBase
    {
        /// <summary>
        /// 出生日期
        /// </summary>
        [DataMember(Name = "birthDate", IsRequired = false, EmitDefaultValue = false)]
        public string birthDate
        {
            get;
            set;
        }
        /// <summary>
        /// 性别类型编码
        /// </summary>
        [DataMember(Name = "genderCode", IsRequired = false, EmitDefaultValue = false)]
        public long genderCode
        {
            get;
            set;
        }
        /// <summary>
        /// 地址
        /// </summary>
        [DataMember(Name = "address", IsRequired = false, EmitDefaultValue = false)]
        public string address
        {
            get;
            set;
        }
        /// <summary>
        /// 省编码
        /// </summary>
        [DataMember(Name = "provinceCode", IsRequired = true, EmitDefaultValue = true)]
        public long provinceCode
        {
            // IsRequired = true: reading a message that lacks provinceCode, cityCode, districtCode
            // or streetCode throws a SerializationException instead of leaving the value at 0.
            get;
            set;
        }

        /// <summary>
        /// 市编码
        /// </summary>
        [DataMember(Name = "cityCode", IsRequired = true, EmitDefaultValue = true)]
        public long cityCode
        {
            get;
            set;
        }
        /// <summary>
        /// 区县编码
        /// </summary>
        [DataMember(Name = "districtCode", IsRequired = true, EmitDefaultValue = true)]
        public long districtCode
        {
            get;
            set;
        }
        /// <summary>
        /// 街道编码
        /// </summary>
        [DataMember(Name = "streetCode", IsRequired = true, EmitDefaultValue = true)]
        public long streetCode
        {
            get;
            set;
        }
        /// <summary>
        /// 街路码
        /// </summary>
        [DataMember(Name = "roadCode", IsRequired = false, EmitDefaultValue = false)]
        public string roadCode
        {
            get;
            set;
        }
        
        /// <summary>
        /// 证件照片URL
        /// </summary>
        [DataMember(Name = "IDPic", IsRequired = false, EmitDefaultValue = false)]
        public string IDPic
        {
            // Serialized under the name IDPic, separate from the base class's idCardPicUrl, so one
            // message can carry both members with different values.
            get;
            set;
        }
    }
}

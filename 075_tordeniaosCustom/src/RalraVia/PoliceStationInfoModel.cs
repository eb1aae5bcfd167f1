/*
 * Describes one police station as sent over the wire: a numeric code, a name, an address, a phone,
 * a liaison and the liaison's phone, and a state, each under a lower-case key. Code is a long and
 * State an int, so when their keys are absent they take the value 0 rather than null. Every other
 * member is a string that stays null when its key is missing.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    [DataContract]
    [Serializable]
    public class PoliceStationInfoModel
    {
        /// <summary>
        /// 派出所编码
        /// </summary>
        [DataMember(Name = "code")]
        public long Code { get; set; }
        /// <summary>
        /// 派出所名称
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }
        /// <summary>
        /// 派出所地址
        /// </summary>
        [DataMember(Name = "address")]
        public string Address { get; set; }
        /// <summary>
        /// 派出所电话
        /// </summary>
        [DataMember(Name = "tel")]
        public string Tel { get; set; }
        /// <summary>
        /// 派出所联系人
        /// </summary>
        [DataMember(Name = "liaison")]
        public string Liaison { get; set; }
        /// <summary>
        /// 派出所联系人电话
        /// </summary>
        [DataMember(Name = "handphone")]
        public string Handphone { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember(Name = "state")]
        public int State { get; set; }
    }
}

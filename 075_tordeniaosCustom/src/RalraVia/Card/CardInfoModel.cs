/*
 * Card record exchanged as a data contract. Every member is optional, so missing values take their
 * type defaults.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Card
{
    [Serializable]
    [DataContract]
    public class CardInfoModel
    {
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember(Name = "cardNo", IsRequired = false, EmitDefaultValue = true)]
        public string cardNo { get; set; }

        /// <summary>
        /// When "credentialType" is absent, the value is 0.
        /// </summary>
        [DataMember(Name = "credentialType", IsRequired = false, EmitDefaultValue = true)]
        public int credentialType { get; set; }

        [DataMember(Name = "personCode", IsRequired = false, EmitDefaultValue = true)]
        public string personCode { get; set; }

        [DataMember(Name = "name", IsRequired = false, EmitDefaultValue = true)]
        public string name { get; set; }

        [DataMember(Name = "handphone", IsRequired = false, EmitDefaultValue = true)]
        public string handphone { get; set; }

        /// <summary>
        /// When "enabled" is absent, the value is false.
        /// </summary>
        [DataMember(Name = "enabled", IsRequired = false, EmitDefaultValue = true)]
        public bool enabled { get; set; }

        [DataMember(Name = "cardTypeCode", IsRequired = false, EmitDefaultValue = true)]
        public int cardTypeCode { get; set; }

        [DataMember(Name = "cardType", IsRequired = false, EmitDefaultValue = true)]
        public string cardType { get; set; }

        [DataMember(Name = "note", IsRequired = false, EmitDefaultValue = true)]
        public string note { get; set; }

        /// <summary>
        /// When "entranceTypeCode" is absent, the value is 0, as for the other int codes.
        /// </summary>
        [DataMember(Name = "entranceTypeCode", IsRequired = false, EmitDefaultValue = true)]
        public int entranceTypeCode { get; set; }

        /// <summary>
        /// Declared as object, so this contract fixes no shape for "config".
        /// </summary>
        [DataMember(Name = "config", IsRequired = false, EmitDefaultValue = true)]
        public object config { get; set; }
    }
}

/*
 * Carries a paid-result payload in which every member is required and emitted even at its default
 * value. The constructor starts all strings at empty rather than null and the amount at 0. A
 * response built without further assignment therefore serializes concrete empty values.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELRIRIO
{
    [Serializable]
    [DataContractAttribute]
    public class SMPaidResultData : SMResponseEntity
    {
        public SMPaidResultData()
        {
            car_park_id = "";//车场id	
            amount_total = 0;//应付金额，单位:分
            license_plate_number = "";//车牌号	
            channel_id = "";//通道id
            request_id = "";
            image_url = "";
        }

        /// <summary>
        /// 通道id
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string channel_id
        {
            get;
            set;
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string license_plate_number
        {
            get;
            set;
        }

        /// <summary>
        /// 应付金额，单位:分
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int amount_total
        {
            // Stored in fen as an integer, so 12.50 yuan is sent as 1250.
            get;
            set;
        }

        /// <summary>
        /// 图片url
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string image_url
        {
            get;
            set;
        }
    }
}

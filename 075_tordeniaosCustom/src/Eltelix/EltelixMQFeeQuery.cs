/*
 * Data contract for a parking fee query that carries a plate number, a plate colour code and a
 * parking lot code. The constructor fills every member, so all three required values are present
 * when the object is serialized.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace tordenia.os.Custom.Eltelix
{
    [Serializable, DataContract]
     public class EltelixMQFeeQuery
    {
         public EltelixMQFeeQuery()
        {
            this.plateNo = "";
            // Defaults to 1, the first code in the colour list below, so a query that never sets a
            // colour still sends a valid code.
            this.plateColor = 1;
            this.parkingCode = "";
        }
        /// <summary>
         /// 车牌号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public String plateNo { get; set; }

        /// <summary>
        /// 1.蓝色 2黄色 3白色 4黑色 5其他
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public Int32 plateColor { get; set; }

        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public String parkingCode { get; set;}

   
    }
}

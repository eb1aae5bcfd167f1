using log4net;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bravovex
{
    //停车场车位信息上传
    [DataContract]
    public class BravovexParkingLotInfo : tordenia.os.Util.ResultData
    {
        [DataMember]
        public string XXZJW { get; set; }//校验码
        [DataMember]
        public string XZQHBM { get; set; }//行政区划编码
        [DataMember]
        public string TCCMC { get; set; }//停车场/点名称
        [DataMember]
        public string TCCDZ { get; set; }//停车场地址
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ZGAFQ_ID { get; set; }//重点安防区 ID，标识停车场所属
        /// <summary>
        /// All values come from BravovexConfig when the object is built, so later config changes do not
        /// reach an existing instance.
        /// </summary>
        public BravovexParkingLotInfo()
        {
            XXZJW = BravovexConfig.XXZJW;           

            XZQHBM = BravovexConfig.XZQHBM;
            TCCMC = BravovexConfig.TCCMC;
            TCCDZ = BravovexConfig.TCCDZ;

            // ZGAFQ_ID is set only when the zone setting is on; otherwise it stays null and, with
            // EmitDefaultValue false, is left out of the output.
            if (BravovexConfig.SecurityZoneEnabled)
            {
                ZGAFQ_ID = BravovexConfig.ZGAFQ_ID;
            }
        }

    }
}

using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Card
{
    /// <summary>
    /// 月卡收费模式实体
    /// </summary>
    [DataContract]
    public class MonthTariffModel : ResultData
    {
        /// <summary>
        /// With no Name set, the JSON keys are the property names TariffID and TariffName.
        /// </summary>
        private int tariffID;
        private string tariffName;

        /// <summary>
        /// 收费ID
        /// </summary>
        [DataMember]
        public int TariffID
        {
            get { return tariffID; }
            set { tariffID = value; }
        }

        /// <summary>
        /// 收费名称
        /// </summary>
        [DataMember]
        public string TariffName
        {
            get { return tariffName; }
            set { tariffName = value; }
        }
    }
}

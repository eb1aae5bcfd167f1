/*
 * Carries a month-card tariff's name as a data-contract entity. Because it inherits the result
 * fields of ResultData, it can be returned directly as a service result.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Card
{
    /// <summary>
    /// 月卡收费模式实体
    /// </summary>
    [DataContract]
    public partial class MonthTariffModel : ResultData
    {
        private string tariffName;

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

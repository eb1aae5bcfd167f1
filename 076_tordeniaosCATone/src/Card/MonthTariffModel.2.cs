using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Card
{
    /// <summary>
    /// Monthly tariff returned through the WCF service, holding only its id and display name.
    /// </summary>
    [DataContract]
    public class MonthTariffModel : ResultData
    {
        private Int32 tariffID;
        private String tariffName;
        [DataMember]
        public Int32 TariffID
        {
            set { tariffID = value; }
            get { return tariffID; }
        }
        [DataMember]
        public String TariffName
        {
            set { tariffName = value; }
            get { return tariffName; }
        }
    }
}

/*
 * Adds a serialisable TariffID to MonthTariffModel, kept in a plain backing field with no checks.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Card
{
    public partial class MonthTariffModel : ResultData
    {
        private Int32 tariffID;
        [DataMember]
        public Int32 TariffID
        {
            set { tariffID = value; }
            get { return tariffID; }
        }
    }
}

/*
 * Carries a list of monthly charge summaries, created empty by the constructor; the setter can
 * swap in another list or null.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELMonthChargeParm
    {
        private List<DORVIRELMonthChargeItem> _dataItems;

        public DORVIRELMonthChargeParm()
        {
            dataItems = new List<DORVIRELMonthChargeItem>();
        }

        public List<DORVIRELMonthChargeItem> dataItems { get => _dataItems; set => _dataItems = value; }
    }
}

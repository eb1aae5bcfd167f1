/*
 * Carries a list of DORVIRELFixedIncomeItem records, starting empty; assigning through the setter
 * replaces the whole list, and null is accepted.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELFixedIncomeParm
    {
        private List<DORVIRELFixedIncomeItem> _dataItems;
        public DORVIRELFixedIncomeParm()
        {
            dataItems = new List<DORVIRELFixedIncomeItem>();
        }

        public List<DORVIRELFixedIncomeItem> dataItems { get => _dataItems; set => _dataItems = value; }
    }
}

/*
 * Wraps a mutable list of DORVIRELDayStatItem entries, created empty by the constructor so it
 * stays non-null unless a caller assigns null.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELDayStatParm
    {
        private List<DORVIRELDayStatItem> _dataItems;

        public DORVIRELDayStatParm()
        {
            this.dataItems = new List<DORVIRELDayStatItem>();
        }

        public List<DORVIRELDayStatItem> dataItems
        {
            get { return _dataItems; }
            set { _dataItems = value; }
        }
    }
}

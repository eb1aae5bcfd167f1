/*
 * Carries a list of car-park records, started as an empty list so callers can add to it without a
 * null check.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELParkInfoParm
    {
        private List<DORVIRELParkInfoItem> _dataItems;

        public DORVIRELParkInfoParm()
        {
            dataItems = new List<DORVIRELParkInfoItem>();
        }

        public List<DORVIRELParkInfoItem> dataItems { get => _dataItems; set => _dataItems = value; }
    }
}

/*
 * Carries a list of parking-space records, created empty by the constructor so items can be added
 * without a null check.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELCarInfoParm
    {
        private List<DORVIRELCarInfoItem> _dataItems;

        public DORVIRELCarInfoParm()
        {
            dataItems = new List<DORVIRELCarInfoItem>();
        }

        public List<DORVIRELCarInfoItem> dataItems { get => _dataItems; set => _dataItems = value; }
    }
}

/*
 * Carries a list of time records that starts empty on construction but can be replaced, even with
 * null, through the setter.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELBaseTimeParm
    {
        private List<DORVIRELBaseTimeItem> _dataItems;

        public DORVIRELBaseTimeParm()
        {
            dataItems = new List<DORVIRELBaseTimeItem>();
        }

        public List<DORVIRELBaseTimeItem> dataItems { get => _dataItems; set => _dataItems = value; }
    }
}

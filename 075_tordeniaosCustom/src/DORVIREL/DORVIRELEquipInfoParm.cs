/*
 * Carries a list of device records, set to an empty list by the constructor so items can be
 * appended straight away.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELEquipInfoParm
    {
        private List<DORVIRELEquipInfoItem> _dataItems;

        public DORVIRELEquipInfoParm()
        {
            dataItems = new List<DORVIRELEquipInfoItem>();
        }

        public List<DORVIRELEquipInfoItem> dataItems { get => _dataItems; set => _dataItems = value; }
    }
}

using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// Wrapper for the free-space record(s), as ClientCommunicatorDORVIREL fills it.
    /// </summary>
    public class DORVIRELParkSpaceParm
    {
        public DORVIRELParkSpaceParm()
        {
            this.dataItems = new List<DORVIRELParkSpaceItem>();
        }

        public List<DORVIRELParkSpaceItem> dataItems { get; set; }
    }
}

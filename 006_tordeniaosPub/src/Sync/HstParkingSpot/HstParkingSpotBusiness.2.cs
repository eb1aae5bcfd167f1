namespace tordenia.os.Pub.Sync.HstParkingSpot
{
    using System.Collections.Generic;
    using tordenia.os.Util;

    /// <summary>
    /// Parking-spot lookup that creates its data-access object on first use.
    /// </summary>
    public partial class HstParkingSpotBusiness : HstParkingSpotService
    {
    }
}

using System.Collections.Generic;
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Pub.Sync.HstParkingSpot
{
	/// <summary>
	/// Read-only access to parking spots.
	/// </summary>
	public partial interface HstParkingSpotDao
	{
	}
	public partial interface HstParkingSpotService
	{
	}
}

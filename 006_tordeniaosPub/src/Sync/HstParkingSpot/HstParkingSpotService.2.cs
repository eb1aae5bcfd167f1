using System.Collections.Generic;
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Pub.Sync.HstParkingSpot
{
	/// <summary>
	/// Read-only access to parking spots.
	/// </summary>
	public interface HstParkingSpotDao
	{
		List<HstParkingSpotModel> GetList();
	}

	/// <summary>
	/// Exposes the parking-spot list over WCF.
	/// </summary>
	[System.ServiceModel.ServiceContract]
	public interface HstParkingSpotService
	{
		[System.ServiceModel.OperationContract]
		List<HstParkingSpotModel> GetList();
	}
}

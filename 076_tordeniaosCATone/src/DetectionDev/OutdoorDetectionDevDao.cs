/*
 * Data access for outdoor detection devices, identified by area id plus device number or by MAC
 * address.
 */
namespace tordenia.os.CATone.DetectionDev
{
    public interface OutdoorDetectionDevDao
    {
        OutdoorDetectionDevModel GetOutdoorDetectionDev(int areaId, string devNo);
        /// <summary>
        /// Looks up by MAC alone, without an area id.
        /// </summary>
        OutdoorDetectionDevModel GetOutdoorDetectionDevByMac(string mac);
        int AddOutdoorDetectionDev(OutdoorDetectionDevModel dev);
        int UpdateOutdoorDetectionDev(OutdoorDetectionDevModel dev);
        int DeleteOutdoorDetectionDev(int areaId, string devNo);
    }
}

/*
 * Holds the fields of one vehicle pass as plain strings, with no logic of its own. Values keep
 * whatever text format the filling code gives them, so numbers, times and flags are neither
 * checked nor converted here.
 */
namespace tordenia.os.Custom.DORTATIA
{
    /// <summary>
    /// 过车信息 (written for the build: the vehicle-pass record ClientCommunicatorDORTATIA fills and hands to
    /// DORTATIAService.InsertVehicleInfo, its members named as the communicator sets them, all text)
    /// </summary>
    public class VehicleInfo
    {
        /// <summary>
        /// Every member is an auto-property with a public setter and no default, so any member that
        /// is not set stays null.
        /// </summary>
        public string version { get; set; }
        public string sessionId { get; set; }
        public string crossIndexcode { get; set; }
        public string laneId { get; set; }
        public string plateInfo { get; set; }
        public string plateColor { get; set; }
        public string plateType { get; set; }
        public string passTime { get; set; }
        public string vehicleSpeed { get; set; }
        public string vehicleType { get; set; }
        public string vehColorDepth { get; set; }
        public string vehicleColor { get; set; }
        public string trafficLightColor { get; set; }
        public string picPlate { get; set; }
        public string isPicUrl { get; set; }
        public string picVehicle { get; set; }
        public string picVehicle1 { get; set; }
        public string picVehicle2 { get; set; }
        public string picVehicle3 { get; set; }
        public string picVehicle4 { get; set; }
        public string vehicleState { get; set; }
        public string vehicleLogo { get; set; }
        public string vehicleModel { get; set; }
        public string vehicleSunvisor { get; set; }
        public string pilotSafeBelt { get; set; }
        public string pendant { get; set; }
        public string uphone { get; set; }
        public string gpsEW { get; set; }
        public string longitude { get; set; }
        public string gpsNS { get; set; }
        public string latitude { get; set; }
        public string envprosign { get; set; }
        public string dangmark { get; set; }
        public string reserved1 { get; set; }
        public string reserved2 { get; set; }
    }
}

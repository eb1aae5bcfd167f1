// Written for the build: the self-service station states the kiosk writes to Park_SelfServiceWorkStation.CurrentState
// (held nowhere); the numbers are those the management site (045 SelfService/Service.ashx.cs) names.
namespace TordeNia.Touch.UI
{
    public enum WorkStationState : short
    {
        /// <summary>正常运行</summary>
        Ready = 1,
        /// <summary>纸币找零故障</summary>
        HopperError = 3,
        /// <summary>硬币识别故障</summary>
        CoinsAddError = 4,
        /// <summary>硬币找零故障</summary>
        CoinChangerError = 5,
        /// <summary>打印机故障</summary>
        PrinterError = 7,
        /// <summary>打印机故障 (an exception while the printer starts)</summary>
        PrinterException = 7,
    }
}

/*
 * Wraps one camera's stored detection-device record and gives it its own helper object for opening
 * and writing that camera's transparent serial channel.
 */
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Server.Video485.dh;
using NetSDKCS;

namespace TordeNia.ParkLotSystem.Server.Video485.dh
{
    //* 相机信息*
    public class ParkLotDetectionDevEx485 : Models.ParkLotDetectionDevEx
    {
        public TransComOpetate transHelper = new TransComOpetate();

        /// <param name="entity">该相机的基本属性</param>
        public ParkLotDetectionDevEx485(PLS_ParkLotDetectionDev entity)
            : base(entity)
        {

        }
    }
}

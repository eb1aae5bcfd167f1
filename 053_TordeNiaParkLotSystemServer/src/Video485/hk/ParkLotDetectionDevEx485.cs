/*
 * Adds nothing to ParkLotDetectionDevEx; its only constructor passes the entity to the base copy
 * constructor.
 */
using TordeNia.ParkLotSystem.Server.SDK;
using Newtonsoft.Json;

namespace TordeNia.ParkLotSystem.Server.Video485.hk
{
    public class ParkLotDetectionDevEx485: Models.ParkLotDetectionDevEx
    {
        public ParkLotDetectionDevEx485(Entity.PLS_ParkLotDetectionDev entity)
            : base(entity)
        {
            
        }
    }
}

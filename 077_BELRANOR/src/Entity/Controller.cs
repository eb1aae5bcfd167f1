/*
 * Links a controller number to a device by DeviceId and to a work station by WorkStationNo; Addr
 * and LogicAddr are optional and may be null.
 */
using System.ComponentModel.DataAnnotations;

namespace BELRANOR.Entity
{
    public class Controller : Entity
    {
        public int DeviceId { get; set; }

        public string ControllerNo { get; set; }

        public string WorkStationNo { get; set; }

        public bool IsMutilRead { get; set; }
        
        public short? Addr { get; set; }

        public int? LogicAddr { get; set; }
    }
}

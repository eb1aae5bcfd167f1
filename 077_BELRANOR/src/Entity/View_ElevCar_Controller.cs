/*
 * Extends ElevCar_Controller with village and building fields, each nullable, plus NetIp, NetPort
 * and Status; NetPort and Status are plain ints, so they read zero when unset.
 */
using System.ComponentModel.DataAnnotations;



namespace BELRANOR.Entity
{
    public class View_ElevCar_Controller : ElevCar_Controller
    {
        public int? BuildNo { get; set; }

        public string BuildName { get; set; }

        public int? BuildId { get; set; }

        public string VillageName { get; set; }

        public int? VillageId { get; set; }

        public int? VillageNo { get; set; }


        public string NetIp { get; set; }

        public int NetPort { get; set; }

        public int Status { get; set; }
    }
}

/*
 * Extends the elevator entity with building and village fields and an elevator count, which are
 * filled from DataRows by property name.
 */
using System;
using System.Runtime.Serialization;

namespace BELRANOR.Entity
{
    [System.Serializable]
    [DataContract]
    public class View_ElevCar_Elev : ElevCar_Elev
    {
        /// <summary>
        /// Position starts at 1, and SetFieldsValue overwrites it only when the row has a non-null
        /// Position cell.
        /// </summary>
        public View_ElevCar_Elev()
        {
            this.Position = 1;
        }

        public int? BuildNo { get; set; }

        public string BuildName { get; set; }

        public int? BuildId { get; set; }

        public string VillageName { get; set; }

        public int? VillageId { get; set; }

        public int? VillageNo { get; set; }


        public int? BaseFloor { get; set; }


        public int ElevNumber { get; set; }
    }
}

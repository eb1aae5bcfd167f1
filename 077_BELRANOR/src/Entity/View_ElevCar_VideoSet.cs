/*
 * Extends ElevCar_VideoSet with nullable building and village IDs, numbers and names, plus a
 * non-nullable integer Status.
 */
namespace BELRANOR.Entity
{
    public class View_ElevCar_VideoSet : ElevCar_VideoSet
    {
        public int? BuildNo { get; set; }
        public string BuildName { get; set; }
        public int? BuildId { get; set; }
        public string VillageName { get; set; }
        public int? VillageId { get; set; }
        public int? VillageNo { get; set; }
        public int Status { get; set; }
    }
}

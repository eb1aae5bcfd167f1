/*
 * Carries one row of village, building and floor identifiers and names with a waiting count; it is
 * filled from DataRows by property name.
 */
namespace BELRANOR.Entity
{
    public class View_ElevCar_CallsStatistics:Entity
    {
        public int VillageId { get; set; }

        public string VillageName { get; set; }
        
        public int BuildId { get; set; }

        public string BuildName { get; set; }
        
        public int FloorId { get; set; }

        public int FloorNo { get; set; }

        public int WaitingCount { get; set; }
    }
}

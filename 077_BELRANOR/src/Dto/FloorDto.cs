/*
 * Carries a floor's identifier and display name, both as strings.
 */
namespace BELRANOR.Dto
{
    public class FloorDto
    {
        public string FloorId { get; set; }
        public string FloorName { get; set; }
    }
}

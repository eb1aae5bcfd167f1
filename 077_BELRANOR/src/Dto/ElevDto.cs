/*
 * Holds only an elevator's integer ID and its name.
 */
using BELRANOR.Entity;

namespace BELRANOR.Dto
{
    public class ElevDto
    {
        public int ElevId { get; set; }
        public string ElevName { get; set; }
    }
}

/*
 * Pairs a work station's name with its number string; converting it to a string yields only the
 * name.
 */
namespace BELRANOR.Dto
{
    public class WorkStationDto
    {
        public string Name { get; set; }

        public string No { get; set; }

        public override string ToString()
        {
            return Name;
        }

    }
}

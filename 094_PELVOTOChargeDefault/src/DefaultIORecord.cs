/*
 * Extends the base IO record with a settable free flag.
 */
namespace PELVOTO.Charge.Default
{
    public class DefaultIORecord : IORecord
    {
        public bool IsFree { get; set; }
    }
}

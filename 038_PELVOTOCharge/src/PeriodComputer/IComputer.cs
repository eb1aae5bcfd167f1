/*
 * Declares a fee computation over a time range, area and car type.
 */
namespace PELVOTO.Charge.PeriodComputer
{
    public interface IComputer
    {
        int Compute(System.DateTime start, System.DateTime end, string areaNo, int carType);
    }
}

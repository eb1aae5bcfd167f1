/*
 * Declares data access for pricing: tariff tables by area and car type, the calendar, and the
 * calculate context settings.
 */
using PELVOTO.Charge.PeriodComputer;
using System.Collections.Generic;

namespace PELVOTO.Charge.Services
{
    public interface IComputeDataService
    {
        IEnumerable<TariffTable> Search(string areaNo, int carType);

        Charge.Calendar BuildCalendar();

        CalculateContext BuildCalculateContext();
    }
}

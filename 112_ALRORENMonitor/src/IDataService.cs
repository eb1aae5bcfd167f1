/*
 * Contract for a data source that produces the Controller and Unit model sequences; both return
 * IEnumerable, so callers get no count up front.
 */
using ALROREN.Monitor.TalraViaQRCode;
using System.Collections.Generic;

namespace ALROREN.Monitor {
    public interface IDataService {
        /// <summary>
        /// Loads the controllers
        /// </summary>
        /// <returns></returns>
        IEnumerable<Models.Controller> CreateControllers();

        /// <summary>
        /// Creates the units.
        /// </summary>
        /// <returns></returns>
        IEnumerable<Models.Unit> CreateUnits();
    }
}

/*
 * Data access contract with one member, which returns the controller models as a list.
 */
using System.Collections.Generic;

namespace tordenia.os.Acss.Controller {
    public interface ControllerDao {
        List<ControllerModel> GetControllerList();
    }
}

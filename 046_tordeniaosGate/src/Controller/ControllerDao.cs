/*
 * Data-access contract returning the list of controllers as ControllerModel objects.
 */
using System.Collections.Generic;

namespace tordenia.os.Gate.Controller
{
    public interface ControllerDao
    {
        List<ControllerModel> GetControllerList();
    }
}

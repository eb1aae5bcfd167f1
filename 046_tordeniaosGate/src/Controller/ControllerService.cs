/*
 * WCF service contract that exposes the controller list to remote clients as ControllerModel
 * objects.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Gate.Controller
{
    [ServiceContract]
    public interface ControllerService
    {
        [OperationContract]
        List<ControllerModel> GetControllerList();
    }
}

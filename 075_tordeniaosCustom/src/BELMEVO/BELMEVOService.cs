/*
 * Declares a WCF service contract whose four request/response methods carry no
 * [OperationContract], so none is published as an operation and they are reachable only through
 * the interface in code.
 */
using System.ServiceModel;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;

using tordenia.os.Pub.Device;
using tordenia.os.Util;

namespace tordenia.os.Custom.BELMEVO
{
    [ServiceContract]
    public interface BELMEVOService
    {
        #region proxy
        ResponseAllBaseInfo GetElementsBaseInfo(RequestAllBaseInfo request);
        ResponseUpdatedInfo GetUpdatedElements(RequestUpdatedInfo request);
        ResponsePagingUpdatedInfo GetUpdatedElementsByToken(RequestPagingUpdatedInfo request);
        ResponseAttendance AddAttend(RequestAttendance request);
        #endregion

    }
}

using System.ServiceModel;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using Jayrock.JsonRpc;

using tordenia.os.Dataconn;
using tordenia.os.Dataconn.Account;
using tordenia.os.Dataconn.Car;
using tordenia.os.Dataconn.Config;
using tordenia.os.Pub.Account;
using tordenia.os.Pub.Area;
using tordenia.os.Pub.Car;
using tordenia.os.Pub.Channel;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.Deal;
using tordenia.os.Pub.ExceptionLog;
using tordenia.os.Pub.Log;
using tordenia.os.Pub.ParkIOFlow;
using tordenia.os.Pub.ParkSys;
using tordenia.os.Util;
using tordenia.os.Util.UtilTool;
using tordenia.os.Util.Config;
using tordenia.os.Pub.Picture;
using tordenia.os.Pub.Log.Parse;

namespace tordenia.os.Custom.BELMEVO
{
    /// <summary>
    /// None of these members carries [OperationContract], so the [ServiceContract] exposes no
    /// operations over WCF. They are only callable in-process.
    /// </summary>
    [ServiceContract]
    public interface BELMEVOService
    {
        #region proxy
        /// <summary>
        /// Full base-info pull.
        /// </summary>
        ResponseAllBaseInfo GetElementsBaseInfo(RequestAllBaseInfo request);
        /// <summary>
        /// Incremental pull of changed elements.
        /// </summary>
        ResponseUpdatedInfo GetUpdatedElements(RequestUpdatedInfo request);
        /// <summary>
        /// Paged form of the incremental pull. The request carries the paging token.
        /// </summary>
        ResponsePagingUpdatedInfo GetUpdatedElementsByToken(RequestPagingUpdatedInfo request);
        /// <summary>
        /// Pushes attendance records.
        /// </summary>
        ResponseAttendance AddAttend(RequestAttendance request);
        #endregion

    }
}

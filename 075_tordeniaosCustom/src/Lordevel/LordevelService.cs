using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.Custom.Lordevel
{
    /// <summary>
    /// Token plus entry, exit, vacancy and heartbeat. The same LordevelRequest type carries every
    /// report.
    /// </summary>
    [ServiceContract]
    public interface LordevelService
    {
        /// <summary>
        /// Obtain the token first; the other calls presumably carry it inside LordevelRequest.
        /// </summary>
        [OperationContract]
        LordevelToken GetToken(LordevelTokenRequest request);
        /// <summary>
        /// Entry report.
        /// </summary>
        [OperationContract]
        LordevelResponse Incar(LordevelRequest request);
        /// <summary>
        /// Exit report; it uses the same request type as Incar.
        /// </summary>
        [OperationContract]
        LordevelResponse Outcar(LordevelRequest request);
        /// <summary>
        /// Free-space report.
        /// </summary>
        [OperationContract]
        LordevelResponse VacancyReport(LordevelRequest request);
        /// <summary>
        /// Keep-alive report; it takes the same request type as the others.
        /// </summary>
        [OperationContract]
        LordevelResponse HeartBeat(LordevelRequest request);
    }
}

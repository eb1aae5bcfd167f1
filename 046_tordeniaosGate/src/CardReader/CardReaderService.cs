/*
 * Exposes gate reader entry and exit records through a WCF service contract, returning them
 * wrapped in a ResResult.
 */
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;
#pragma warning disable 1591
namespace tordenia.os.Gate.CardReader
{
    /// <summary>
    /// The known types let a GateReaderModel or CardBindCheckItem travel inside the returned
    /// ResResult during serialization.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(CardBindCheckItem))]
    [ServiceKnownType(typeof(GateReaderModel))]
    public interface CardReaderService
    {
        /// <summary>
        /// 获取进出记录
        /// </summary>
        /// <returns>成功时返回GateReaderModel，失败时返回空</returns>
        [OperationContract]
        ResResult GetGateReaderRecord();
    }
}

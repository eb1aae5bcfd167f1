/*
 * Data-access contract that reads gate reader entry and exit records as a list of GateReaderModel
 * objects.
 */
using System.Collections.Generic;

using tordenia.os.Util;
using tordenia.os.Common;
#pragma warning disable 1591
namespace tordenia.os.Gate.CardReader
{
    public interface GateReaderDao
    {
        /// <summary>
        /// 获取进出记录
        /// </summary>
        /// <returns></returns>
        List<GateReaderModel> GetGateReaderRecord();
    }
}
